/*
 * Exit-or-logout dialog: exit ends the app and keeps the saved login, while logout first resets
 * the stored settings, so the next start shows the login form.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace Noteee
{
    public partial class exitlogout : Window
    {
        public string username { get; set; }
        public string password { get; set; }
        public exitlogout(string username, string password)
        {
            this.username = username;
            this.password = password;
            InitializeComponent();
        }

        private void exit_click(object sender, RoutedEventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        private void logout_click(object sender, RoutedEventArgs e)
        {
            storeaccount account = new storeaccount();
            // Resets every user setting to its default, including the saved username and password.
            account.DeleteAccount();
            System.Windows.Application.Current.Shutdown();
        }
    }
}
