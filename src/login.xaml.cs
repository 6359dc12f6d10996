/*
 * Login window that checks the user against the database, remembers the credentials locally and
 * opens mainwindow. On construction, a saved login that still matches the database skips the form,
 * and the window hides as soon as it loads. Login needs an '@' in the name, while creating an
 * account needs both '@' and '.'. Both paths save the credentials and open mainwindow only after
 * the database check or write succeeds.
 */
using Microsoft.Win32;
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Noteee
{
    public partial class login : Window
    {
        public login()
        {
          

            InitializeComponent();

            storeaccount localaccount = new storeaccount();
            // CheckAccount only confirms that both settings are non-empty; the database check
            // below confirms they still match a stored login.
            if (localaccount.CheckAccount())
            {
                List<String> login = localaccount.ReadAccount();
                firebase fire = new firebase(login[0], login[1]);
                if (fire.checkaccount())
                {
                    // Hides once the window has loaded, so the form does not stay on screen behind
                    // the main window.
                    Loaded += (sender, e) => this.Hide();
                    mainwindow main = new mainwindow(login[0], login[1]);
                }

            }


            
        }







        private void login_click(object sender, RoutedEventArgs e)
        {
            try
            {
               

                // Only an '@' is required here; checkaccount then compares the full address and
                // password with the stored login.
                if (username.Text.Contains("@") == true)
                {


                    if (checkaccount())
                    {

                        storeaccount account = new storeaccount();
                        // Credentials are saved only after the database accepts them, so a failed
                        // login never replaces the stored ones.
                        account.WriteAccount(username.Text, password.Password);



                        mainwindow main = new mainwindow(username.Text, password.Password);
                        this.Hide();




                    }
                    else
                        MessageBox.Show("Account not found. Check username or password and try again", "Warning");
                }
                else
                    MessageBox.Show("Please enter an email address");
            }
            
            
            catch (Exception ex)
            {
                MessageBox.Show("Login failed: " + ex.Message, "Error");
            }
        }



        private void create_click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Creation also demands a '.', so "a@b" passes the login check but not this one.
                if ((username.Text.Contains("@")== true) && (username.Text.Contains(".") == true))
                {

                    // checkaccount needs both name and password to match. An existing name with a
                    // different password therefore falls through to createaccount, which finds the
                    // login node taken and returns false.
                    if (checkaccount())
                        MessageBox.Show("Username already taken. Please try a different one", "Warning");

                    else if (createaccount() == true)
                    {

                        storeaccount account = new storeaccount();
                        account.WriteAccount(username.Text, password.Password);



                        MessageBox.Show("Account created successfully", "Success");
                        
                        mainwindow main = new mainwindow(username.Text, password.Password);
                        this.Hide();
                    }
                    else
                        MessageBox.Show("Cannot create account, please try again", "Error");



                }

                else
                {
                    MessageBox.Show("Please enter an email address");
                }
            }
            catch
            {
                MessageBox.Show("Cannot create account, please try again", "Error");
            }
        }

        private void close_click(object sender, RoutedEventArgs e)
        {


            this.Close();
            // Shutdown ends the app even if other windows are still open.
            System.Windows.Application.Current.Shutdown();
        }



        /// <summary>
        /// Builds a client from the current form values and writes the record under the login node.
        /// </summary>
        public bool createaccount()
        {
            try
            {
                firebase fire = new firebase(username.Text, password.Password);
                return fire.createaccount("login");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Creating account failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A new client is built on each call, so the check always uses the form's current text.
        /// </summary>
        public bool checkaccount()
        {
            try
            {
                firebase fire = new firebase(username.Text, password.Password);
                if (fire.checkaccount())
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("account not found: " + ex.Message);
                return false;

            }
        }

    }
}
