/*
 * Dialog that collects an alarm time, a date and a snooze choice for the given button. It passes
 * them to each open mainwindow's setalarmtodb and then closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Noteee
{
    public partial class createalarm : Window
    {
        private Button alarmbutton;
        public createalarm(Button button)
        {
            InitializeComponent();
            // Starts the time picker at midnight, so Value is non-null even when the user never
            // touches it.
            thistimepicker.Value = DateTime.MinValue.Date;
            alarmbutton = button;
             
        }

        private void Alarm_click(object sender, RoutedEventArgs e)
        {

            if (thistimepicker.Value != null)
            {
                try
                {
                    var time = thistimepicker.Value.Value;
                    // SelectedDate.Value throws when no date is picked, and the catch turns that
                    // into a message and closes the dialog.
                    var date = thisdatepicker.SelectedDate.Value;
                    // The result is the time of day, a space, then the culture's short date; a
                    // 14:30 pick, for example, gives "14:30:00 " followed by the date.
                    string alarm = time.TimeOfDay.ToString() + " " + date.Date.ToShortDateString();
                    bool snoozer = snoozecheck.IsChecked.GetValueOrDefault();

                    foreach (Window window in Application.Current.Windows)
                    {
                        if (window.GetType() == typeof(mainwindow))
                        {
                            (window as mainwindow).setalarmtodb(alarmbutton, alarm, snoozer);
                        }
                    }
                    this.Close();
                }
                catch
                {
                    MessageBox.Show("Please pick a time and a date for the alarm");
                    this.Close();
                }
               
            }
        }
    }
}
