/*
 * Keeps the remembered login in user settings: the username as given and the password encrypted
 * with DPAPI for the current Windows user, then Base64 encoded. ReadAccount returns them as a
 * two-item list with the username first, which login reads as items 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Noteee
{
    class storeaccount
    {
        
        public storeaccount()
        {

            
        }

        public List<String> ReadAccount()
        {
            // Reload rereads the saved values, so changes saved since the settings were loaded are
            // seen.
            Properties.Settings.Default.Reload();
            List<String> usernameandpassword = new List<String>();
            usernameandpassword.Add(Properties.Settings.Default.username);
            usernameandpassword.Add(unprotect(Properties.Settings.Default.password));

            return usernameandpassword;

        }

        public void WriteAccount (string username, string password)
        {
            Properties.Settings.Default.username = username;
            Properties.Settings.Default.password = protect(password);
            Properties.Settings.Default.Save();
        }

        public bool CheckAccount ()
        {
            // Both values must be non-empty, so a username alone counts as no saved account.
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

        // Passwords are kept encrypted for the current Windows user (DPAPI), never in plain text.
        public static string protect(string password)
        {
            // Uses no extra entropy, and decrypting needs the same Windows user context.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        // A password saved in plain text before protect existed is returned as it is.
        public static string unprotect(string stored)
        {
            try
            {
                // Invalid Base64, or data encrypted by another user, throws here and falls to the
                // catch.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch
            {
                return stored;
            }
        }
    }
}
