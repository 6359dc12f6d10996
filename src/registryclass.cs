/*
 * Keeps one username and password pair under a per-user registry key given by path, and adds or
 * removes named entries in the current user's Run key. setaccount calls checkaccount first, so an
 * existing entry is never overwritten. The password is passed through storeaccount.protect on the
 * way in and through storeaccount.unprotect on the way out.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Noteee
{
    internal class registryclass
    {
        public string path { get; set; }
        public string username { get; set; }
        public string password { get; set; }

        
        public registryclass(string path, string username, string password)
        {
            this.path = path;
            this.username = username;
            this.password = password;
            
        }

        /// <summary>
        /// Leaves path null, so path must be assigned before any account method runs.
        /// </summary>
        public registryclass() { }

        /// <summary>
        /// Returns true both when an account already exists and when a new one was written. Any
        /// exception is swallowed and becomes false.
        /// </summary>
        public bool  setaccount()
        {
            try
            {
               
                if (checkaccount())
                {
                    return true;
                }
                Console.WriteLine("setting account");
                RegistryKey edit = Registry.CurrentUser.CreateSubKey(path);
                edit.SetValue("username", username);

                edit.SetValue("password", storeaccount.protect(password));
                return true;
            }
            catch
                {
                    return false;
                }
                
        }

        /// <summary>
        /// CreateSubKey opens the key, or creates it if missing. A missing value comes back from
        /// GetValue as null. The list always holds the user first and the password second.
        /// </summary>
        public List<string> getaccount()
        {
            RegistryKey edit = Registry.CurrentUser.CreateSubKey(path);
            string user = (string)edit.GetValue("username");
            string pass = storeaccount.unprotect((string)edit.GetValue("password"));
            return new List<string>() {user,pass};
        }

        /// <summary>
        /// DeleteValue without a flag throws when the value is absent. If only the username exists,
        /// it is deleted and the method still returns false.
        /// </summary>
        public bool removeaccount()
        {
            try
            {
                RegistryKey edit = Registry.CurrentUser.CreateSubKey(path);
                edit.DeleteValue("username");
                edit.DeleteValue("password");
                return true;
            }
            catch
            {
                return false;
            }

        }

        public bool checkaccount()
        {
            try
            {
                RegistryKey edit = Registry.CurrentUser;
                edit = edit.CreateSubKey(path);
                
                // Both values must be absent for false, so a lone username or password counts as
                // an existing account.
                if (edit.GetValue("username") == null &&
                    edit.GetValue("password") == null)
                {

                    return false;
                }
               
                return true;
            }
            catch
            {
                return false;
            }
        }
        public  bool addstartup(string appname, string exe)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            Console.WriteLine(appname);
            Console.WriteLine(exe);
            key.SetValue(appname, exe);
            return true;
        }

        public bool deletestartup(string appname)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            // Passing false makes a missing entry a no-op instead of an exception.
            key.DeleteValue(appname, false);
            return true;
        }
        
    }
}
