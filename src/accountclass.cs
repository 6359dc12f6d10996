/*
 * Login record that firebase.createaccount writes and checkaccount reads back for comparison.
 */
using FireSharp.Config;
using FireSharp.Interfaces;
using FireSharp.Response;
using Newtonsoft.Json.Linq;

namespace Noteee
{
    class accountclass
    {
        public string username { get; set; }
        public string password { get; set; }
    }
}
