/*
 * Wraps a FireSharp client for one user's data in the Firebase realtime database. Every path
 * starts from the part of the username before '@'. The login record sits under login, and each
 * column sits under columns/<name>, holding a controlname entry plus reminders keyed by table
 * number. Methods make synchronous Get, Set or Delete calls. Most of them report failure as false
 * or as an empty collection after writing the exception to the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;
using System.Windows;
using FireSharp;
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;

namespace Noteee


{
    class firebase
    {
        //firebase
        private IFirebaseClient firebaseclient;
        /// <summary>
        /// Only the text before the first '@' is used as the root node; a name with no '@' uses the
        /// whole string.
        /// </summary>
        public string username { get; set; }
        public string password { get; set; }
      
        public firebase(string username, string password)
        {
            try
            {
                this.username = username;
                this.password = password;
                // The base path comes from application settings; a failure here is only logged and
                // leaves firebaseclient null.
                IFirebaseConfig config = new FireSharp.Config.FirebaseConfig { AuthSecret = "YOUR_FIREBASE_AUTH_SECRET", BasePath = Properties.Settings.Default.firebasepath }; 
                firebaseclient = new FireSharp.FirebaseClient(config);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot connect to database: " + ex.Message);
            }

        }

        /// <summary>
        /// Reads the whole user node and decides on the first key only: if that key is columns, it
        /// asks the main window to create one column per child and returns true, and any other
        /// first key returns false. With no keys the loop is skipped and the result is true.
        /// </summary>
        public bool initcolumns(mainwindow maincontext)
        {
            FirebaseResponse response = firebaseclient.Get(username.Split('@')[0]);
            Dictionary<string, reminderclass> reminderlist = response.ResultAs<Dictionary<string, reminderclass>>();

            foreach (string tname in reminderlist.Keys)
            {
                if (tname == "columns")
                {

                    FirebaseResponse response2 = firebaseclient.Get(username.Split('@')[0] + "/columns");
                    JObject tb = JObject.Parse(response2.Body);


           

                            foreach (JProperty attributes in tb.Properties())
                            {
                                // Each child key is a column's control name, and its controlname
                                // field holds the text written by createcolumn or updatecolumns.
                                maincontext.createcolumn(true, attributes.Name, (string)attributes.Value["controlname"]);





                            }



              
                    return true;
                }
                else
                    return false;
            }
            return true;
        }

        public bool createcolumn(Button column)
        {
            // Creates the column node by writing a controlname equal to the button's name;
            // updatecolumns later replaces it with the user's title.
            firebaseclient.Set(username.Split('@')[0] + "/columns/" + column.Name + "/" + "controlname", column.Name);

            return true;
        }

        public bool deletecolumn (string columnname)
        {
           
           // Deleting the column node removes every reminder stored under it as well.
           firebaseclient.Delete(username.Split('@')[0] + "/columns/" +   columnname);
            return true;

        }

        //for adding reminders to the database
        public bool addtodatabase(string title, string note, string tablenumber, string columnname, string notification, bool snoozecheck)
        {
            try
            {
                reminderclass reminder = new reminderclass { tablenumber = tablenumber, title = title, note = note , notification = notification, snoozecheck = snoozecheck};
                // Reminders sit beside controlname in the column node, keyed by table number, so
                // reusing a number overwrites the earlier reminder.
                SetResponse addreminderresponse = firebaseclient.Set(username.Split('@')[0] + "/columns/" + columnname + "/"+ tablenumber, reminder);

                if (addreminderresponse.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot add to database: " + ex.Message);
                return false;
            }

        }


        public bool createaccount(string tablename)
        {
            try
            {
                accountclass account = new accountclass { username = username, password = password };
                // The node is the address's local part, so an existing login there is never overwritten.
                if (firebaseclient.Get(username.Split('@')[0] + "/" + tablename).Body != "null")
                    return false;
                // Reached only when no login record exists; username and password are written as
                // fields of that record.
                SetResponse createresponse = firebaseclient.Set(username.Split('@')[0] + "/" + tablename, account);
                if (createresponse.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("cannot add account to database " + ex.Message);
                return false;
            }

        }

        //deletes from the database based on the table name
        public bool deletefromdatabase(string tablenumber, string columnname)
        {
            try
            {
                Console.WriteLine(tablenumber);
                // Uses the same columns/<column>/<table number> path that addtodatabase writes.
                FirebaseResponse deleteresponse = firebaseclient.Delete(username.Split('@')[0] + "/columns/" + columnname + "/" + tablenumber);

                if (deleteresponse.StatusCode == System.Net.HttpStatusCode.OK)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("cannot delete from database: " + ex.Message);
                return false;
            }

        }


        public Dictionary<string, reminderclass> getcolumndata(string columnname)
        {
            try
            {

            FirebaseResponse response = firebaseclient.Get(username.Split('@')[0] + "/columns/" + columnname);

                    JObject tb = JObject.Parse(response.Body);

                    // Drops the non-reminder entries before conversion so that every remaining key
                    // maps to a reminder.
                    tb.Remove("controlname");
                    tb.Remove("position");

                    Dictionary<string, reminderclass> tbclass = tb.ToObject< Dictionary<string, reminderclass>>();

                    return tbclass;
                

            }
            catch (Exception ex)
            {
                // An empty column returns the body "null", which JObject.Parse rejects, so it also
                // ends here with an empty dictionary.
                Console.WriteLine("Retrieving information failed: " + ex.Message);
                Dictionary<string, reminderclass> returndict = new Dictionary<string, reminderclass>();
                return returndict;
            }
        }

        public bool updatecolumns (string newname, string controlname)
        {
            try
            {
                // Changes only the title field; the column's key and its reminders stay as they
                // are.
                firebaseclient.Set(username.Split('@')[0] + "/columns/" + controlname + "/controlname", newname);

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Cannot add to database: " + ex.Message);
                return false;
            }

        }


        /// <summary>
        /// Loads the user node as records by key and requires the login record to match both
        /// username and password. A missing node gives null and returns false, and a node without
        /// login throws, so the catch returns false.
        /// </summary>
        public bool checkaccount()
        {
            try
            {
                FirebaseResponse response = firebaseclient.Get(username.Split('@')[0]);
                Dictionary<string, accountclass> accountresponse = response.ResultAs<Dictionary<string, accountclass>>();

                  if (accountresponse != null)
                    {
                        if ((accountresponse["login"].username == username) && (accountresponse["login"].password == password))
                        return true;
                        else
                        return false;

                    }
                  else

                  return false;


            }
            catch (Exception ex)
            {
                Console.WriteLine("Checking for account failed: " + ex.Message);
                return false;
            }
        }

        public List<string> getcolumnnames ()
        {
            List<string> columnnames = new List<string>();
            try
            {

                FirebaseResponse response = firebaseclient.Get(username.Split('@')[0] + "/columns");
            // A missing columns node makes ResultAs yield null, the loop then throws, and the
            // catch returns the empty list.
            if (response.Body != null)
            {
               Dictionary<string, reminderclass> reminderlist = response.ResultAs<Dictionary<string, reminderclass>>();


                foreach (string column in reminderlist.Keys)
                {
                    columnnames.Add(column);
                }

                return columnnames;
            }

            return columnnames;
            }
            catch
            {

                return columnnames;
            }
            

            
        }






        /// <summary>
        /// Lists the column names, then fetches each column separately and maps its name to its
        /// reminders, dropping controlname first. Any failure returns the columns collected so far.
        /// </summary>
        public Dictionary<string,  List<reminderclass>> getallnotes()
        {
            Dictionary<string, List<reminderclass>> returndict = new Dictionary<string, List<reminderclass>>();





            try
            {
               
                List<string> columns = this.getcolumnnames();
                if (columns.Count > 0)
                {

                    foreach (string column in columns)
                    {
                      
                        FirebaseResponse response = firebaseclient.Get(username.Split('@')[0] + "/columns/" + column);
                        if (response.Body != null)
                        {
                            JObject tb = JObject.Parse(response.Body);
                            tb.Remove("controlname");
                            Dictionary<string, reminderclass> tbclass = tb.ToObject<Dictionary<string, reminderclass>>();
                            // Add would throw on a duplicate name, but the names come from
                            // dictionary keys, so each appears once.
                            returndict.Add(column, tbclass.Values.ToList<reminderclass>());
                                
                            

                        }

                    }

                    return returndict;

                }

                return returndict;






            }
            catch (Exception ex)
            {
                Console.WriteLine("Retrieving information failed: " + ex.Message);
                return returndict;
            }
        }

    }

}
