using System;
using System.Collections.Generic;

namespace Noteee
{
    class storeaccount
    {
        
        public storeaccount()
        {

            
        }

        public List<String> ReadAccount()
        {
            Properties.Settings.Default.Reload();
            List<String> usernameandpassword = new List<String>();
            usernameandpassword.Add(Properties.Settings.Default.username);
            usernameandpassword.Add(Properties.Settings.Default.password);

            return usernameandpassword;

        }

        public void WriteAccount (string username, string password)
        {
            Properties.Settings.Default.username = username;
            Properties.Settings.Default.password = password;
            Properties.Settings.Default.Save();
        }

        public bool CheckAccount ()
        {
            if (String.IsNullOrEmpty(Properties.Settings.Default.username) || String.IsNullOrEmpty(Properties.Settings.Default.password))
            {
                return false;
            }
            else
            {
            return true;
            }
        }

        public void DeleteAccount()
        {
            Properties.Settings.Default.Reset();
        }
    }
}
