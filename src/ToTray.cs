/*
 * Hides the main window into the notification area and brings it back when the tray icon is
 * clicked. Creating a ToTray hides every open mainwindow, sets its docked size to zero and hides
 * its menu and column grids. Clicking the icon reverses this with a docked size of 400 and then
 * disposes the icon. m_storedWindowState records whether the main window is in the tray, and
 * closing the ToTray window disposes the icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Forms;

namespace Noteee
{
    // Minimizes the application to the notification area.

    public class ToTray : Window
    {



       /// <summary>
       /// Minimized while the main window sits in the tray and Normal once the icon click shows it
       /// again; OnStateChanged reads it to decide whether to hide the window.
       /// </summary>
       public  WindowState m_storedWindowState;
       public NotifyIcon m_notifyIcon = new System.Windows.Forms.NotifyIcon();
        public ToTray()
        {
            m_notifyIcon.BalloonTipText = "The app has been minimised. Click the tray icon to show";
            m_notifyIcon.Text = "Noteee";
            m_notifyIcon.Icon = Properties.Resources.logoicon;
            // The click handler is the way back from the tray, since the constructor hides the
            // main window with no other way to show it in this class.
            m_notifyIcon.Click += new EventHandler(m_notifyIcon_Click);
            m_storedWindowState = WindowState.Normal;
            m_notifyIcon.Visible = true;
            Closing += OnClose;
            // Matches on the exact runtime type, so a window derived from mainwindow would not be
            // hidden.
            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.GetType() == typeof(mainwindow))
                {
                  (window as mainwindow).Hide();
                    m_storedWindowState = System.Windows.WindowState.Minimized;
                    (window as mainwindow).DockedWidthOrHeight = 0;

                    (window as mainwindow).menugrid.Visibility = Visibility.Hidden;
                    (window as mainwindow).columngrid.Visibility = Visibility.Hidden;

                }
            }
        }

        void OnClose(object sender, CancelEventArgs args)
        {
            // Disposing and then clearing the field removes the icon from the tray, and
            // ShowTrayIcon checks for the null left here.
            m_notifyIcon.Dispose();
            m_notifyIcon = null;
        }

        void OnStateChanged(object sender, EventArgs args)
        {
            if (m_storedWindowState == WindowState.Minimized)
            {
                foreach (Window window in System.Windows.Application.Current.Windows)
                {
                    if (window.GetType() == typeof(mainwindow))
                    {
                        (window as mainwindow).Hide();
                    }
                }

            }
            else
            m_storedWindowState = WindowState.Normal;
        }



        void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {

            CheckTrayIcon();
        }

        void m_notifyIcon_Click(object sender, EventArgs e)
        {
            {
                foreach (Window window in System.Windows.Application.Current.Windows)
                {

                    if (window.GetType() == typeof(mainwindow))
                    {


                        (window as mainwindow).Show();



                        m_storedWindowState = WindowState.Normal;


                        (window as mainwindow).DockedWidthOrHeight = 400;


                        (window as mainwindow).menugrid.Visibility = Visibility.Visible;
                        (window as mainwindow).columngrid.Visibility = Visibility.Visible;


                    }


                }
                // Hiding and then disposing takes the icon off the tray, so each ToTray instance
                // brings the window back once.
                m_notifyIcon.Visible = false;
                m_notifyIcon.Dispose();


            }

        }

        void CheckTrayIcon()
        {
            foreach (Window window in System.Windows.Application.Current.Windows)
            {

                if (window.GetType() == typeof(mainwindow))
                {


                    // The icon is visible exactly when the main window is not.
                    ShowTrayIcon(!(window as mainwindow).IsVisible);


                }
            }

        }

        void ShowTrayIcon(bool show)
        {
            // Skips the update after OnClose has disposed and cleared the icon.
            if (m_notifyIcon != null)

                m_notifyIcon.Visible = show;

        }


    }
}
