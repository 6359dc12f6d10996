/*
 * Keeps the app to a single running instance: startup takes a named system mutex and shuts the app
 * down when another process already holds it.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Threading;
using System.Windows;

namespace Noteee
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {

      static Mutex _mutex;

        void Application_Startup(object sender, StartupEventArgs e)
        {
            // Opens another window
            StartupUri = new Uri("login.xaml", UriKind.Relative);
        }


        protected override void OnStartup(StartupEventArgs e)
        {
            bool mutexcreated;
            // The static field keeps the mutex referenced for the life of the process, and a false
            // out flag means another instance created it first.
            _mutex = new Mutex(true, "Noteee", out mutexcreated);
            if (!mutexcreated)
            {
                System.Windows.Application.Current.Shutdown();
            }
            base.OnStartup(e);
        }

    }



    


}
