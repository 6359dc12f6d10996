using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Media;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using FireSharp;
using Newtonsoft.Json;
using WpfAppBar;
using Microsoft.Toolkit.Uwp.Notifications;
namespace Noteee
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class mainwindow : WpfAppBar.AppBarWindow4
    {
        public mainwindow(string username, string password)
        {
            this.username = username;
            this.password = password;
            // Fires every 20 seconds, so each clock minute gets about three ticks, and an alarm
            // matched on hour and minute alone is still caught. Elapsed runs on a thread-pool
            // thread, not the UI thread.
            alarmtimer = new System.Timers.Timer(20000);
            alarmtimer.Elapsed += checknotification;
            alarmtimer.Start();

            // Must run before drawwindows, which fills columngrid and mainwingrid declared in the
            // XAML.
            InitializeComponent();
            drawwindows();
        }
        private System.Timers.Timer ClickTimer;
        private int ClickCounter;

        private object senderobj;
        private System.Timers.Timer alarmtimer;
        private String username { get; set; }
        private String password { get; set; }

        public String currentcolumn { get; set; }
        private Dictionary<string, List<reminderclass>> initreminders { get; set; }

        #region Column Functions

        /**
         * This function creates new firebase columns on the remote database and updates the UI accordingly.
         * this function is called from: initcolumns(), createcolumnbutton_PreviewMouseDown()
         */
        public void createcolumn(bool updatefromdb = false, String buttonname = "", String buttontext = null)
        {
            // The count includes createcolumnbutton while it is shown. With five columns plus the
            // "+" button there are 6 children, so a sixth column is allowed. After that
            // repositionbuttons drops the "+" button, which caps the bar at six columns.
            if (columngrid.Children.Count < 7)
            {
                if (updatefromdb == true)
                {
                    // Loaded from the database, so nothing is written back; only the else branch
                    // creates the column remotely.
                    var btn = creategridbutton(true, buttonname, buttontext);
                    // Placed temporarily at the end; repositionbuttons renumbers every child
                    // straight after.
                    Grid.SetColumn(btn, columngrid.Children.Count);
                    columngrid.Children.Add(btn);
                    repositionbuttons();
                    // Each created column becomes the selected one, so while initcolumns loads
                    // stored columns the last one ends up selected.
                    viewcolumn(btn);
                }
                else
                {
                    // Every new column gets a Name of its own and starts with the text "RENAME".
                    // Column calls to firebase and viewcolumn identify a column by the button's Name.
                    var btn = creategridbutton();
                    Grid.SetColumn(btn, columngrid.Children.Count);
                    columngrid.Children.Add(btn);

                    firebase firebase = new firebase(username, password);
                    firebase.createcolumn(btn);
                    repositionbuttons();
                    viewcolumn(btn);
                }
            }

        }

        /**
         * This function readjusts the position of the column buttons on the grid and makes sure the create column button is shown at the correct position.
         * is called from: createcolumn(), MenuItem_Click()
         */
        private void repositionbuttons()
        {
            // The "+" button is taken out first so the column buttons are numbered 0..n-1 without
            // it, then re-added so it always sits rightmost.
            if (columngrid.Children.Contains(createcolumnbutton)) { columngrid.Children.Remove(createcolumnbutton); }
            for (int i=0; i<=columngrid.Children.Count-1; i++)
            {
                Grid.SetColumn(columngrid.Children[i], i);
            }
            // Once six column buttons exist, the "+" button stays removed and no further column
            // can be created from the UI.
            if (columngrid.Children.Count < 6)
            {
                columngrid.Children.Add(createcolumnbutton);
                Grid.SetColumn(createcolumnbutton, columngrid.Children.Count - 1);

            }
        }

        private Button creategridbutton(bool updatefromdb = false, String buttonname = "", String buttontext = null)
        {
            Button gridbutton = new Button();
            gridbutton.Margin = new Thickness(5, 0, 0, 0);
            if (updatefromdb)
            {
                // WPF only accepts a Name that is a valid identifier (letters, digits, underscore,
                // not starting with a digit). Any other stored column name makes this setter
                // throw.
                gridbutton.Name = buttonname;
                // The text is the stored controlname (the name given by rename), else the key.
                gridbutton.Content = buttontext ?? buttonname;
            }
            else
            {
                gridbutton.Name = "column" + Guid.NewGuid().ToString("N");
                gridbutton.Content = "RENAME";
            }

            gridbutton.HorizontalContentAlignment = HorizontalAlignment.Center;
            gridbutton.VerticalContentAlignment = VerticalAlignment.Center;
            gridbutton.BorderThickness = new Thickness(1, 1, 1, 1);
            gridbutton.BorderBrush = Brushes.White;
            gridbutton.Foreground = Brushes.White;
            gridbutton.Background = (Brush)new BrushConverter().ConvertFrom("#303030");
            gridbutton.Width = 60;
            gridbutton.Height = 20;
            gridbutton.ToolTip = "Right click to rename/delete";
            gridbutton.FontSize = 12;
            gridbutton.Click += column_click;
            gridbutton.MouseRightButtonDown += column_menu;
            gridbutton.FontFamily = new FontFamily("Segoe UI Black");

            // The menu item headers "Rename" and "Delete" are the strings MenuItem_Click compares
            // against, so they must change together.
            gridbutton.ContextMenu = new ContextMenu();

            MenuItem renameitem = new MenuItem
            {
                Header = "Rename"
            };
            renameitem.Click += MenuItem_Click;
            gridbutton.ContextMenu.Items.Add(renameitem);

            MenuItem deleteitem = new MenuItem
            {
                Header = "Delete"
            };
            deleteitem.Click += MenuItem_Click;
            gridbutton.ContextMenu.Items.Add(deleteitem);
            
            return gridbutton;
        }

        //Gets all reminders in remote database and put them in objects.
        private Dictionary<string, List<reminderclass>> getallreminders()
        {
            firebase firebase = new firebase(username, password);
            return firebase.getallnotes();
        }

        #endregion

        #region UI Functions

        /**
         * This function create the UI.
         * this function is called from: mainwindow()
         */
        private void drawwindows()
        {
            try
            {
                // Monitor is set before initcolumns so the bar is docked before the column buttons
                // are created. Show comes last, after the columns exist.
                Topmost = false;
                var allMonitors = MonitorInfo4.GetAllMonitors();
                Monitor = allMonitors.First();
                firebase firebase = new firebase(username, password);
                firebase.initcolumns(this);                
                initreminders = getallreminders();
                Show();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                initreminders = getallreminders();
                Show();
            }
        }

        /**
         * This function updateds the main UI grid when a column is changed. Load reminder in new column.
         */
        public bool updategrid(String columnname)
        {
            // Clears every reminder control before the chosen column is loaded, so no rows from
            // the previous column remain.
            mainwingrid.Children.RemoveRange(0, mainwingrid.Children.Count);
            firebase firebase = new firebase(username, password);
            var response = firebase.getcolumndata(columnname);
            // The row index follows the dictionary's enumeration order. An entry that throws is
            // skipped but still uses up its row, so that row stays empty.
            for (int row = 0; row < response.Count;row++)
            {
                try
                {
                    reminderclass obj = response.Values.ElementAt(row);
                    Control control = createcontrol(obj.title, obj.note, obj.tablenumber, obj.notification);
                    mainwingrid.Children.Add(control);
                    Grid.SetRow(control, row);
                }
                catch
                {

                }     
            }
            return true;
        }

        //This function creates a new reminder in the selected column. Then sends it to the remote database.
        public void newreminder(String title, String reminder)
        {
            try
            {
                if (currentcolumn == null)
                {
                    MessageBox.Show("Please create or choose a column first");
                    return;
                }
                firebase firebase = new firebase(username, password);
                Random rnd = new Random();
                // Next(1, 10000000) gives 1 to 9999999. The "control" prefix keeps the Name from
                // starting with a digit, which WPF would reject.
                string randomNumber = rnd.Next(1, 10000000).ToString();
                // The grid has six 120-pixel rows, so at most six reminders fit in a column.
                if (mainwingrid.Children.Count < mainwingrid.RowDefinitions.Count)
                {
                    // The database write comes first; if it throws, the catch skips adding the
                    // control, so the UI does not show a note that was never stored.
                    firebase.addtodatabase(title, reminder, "control" + randomNumber, currentcolumn, "", false);
                    Control control = createcontrol(title, reminder, "control" + randomNumber);
                    Grid.SetRow(control, mainwingrid.Children.Count);
                    mainwingrid.Children.Add(control);
                }
                else
                {
                    MessageBox.Show("Reminder window is full!");
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("Cannot create reminder: " + e.Message);
            }
        }

        //Creates the entire control we use to show reminders in the main UI grid.
        public Control createcontrol(String title, String reminder, String controlname, String notification = null)
        {
            UserControl reminderwindow = new UserControl();
            BrushConverter bc = new BrushConverter();
            reminderwindow.Background = (Brush)bc.ConvertFrom("#383838");
            reminderwindow.Margin = new Thickness(10, 10, 10, 10);
            // The same controlname goes on the UserControl, both text boxes, the X button and the
            // alarm button. It is the tablenumber that links every part to its database entry.
            reminderwindow.Name = controlname;
            Grid controlgrid = creategrid();
            var mygrid = addtextblocks(title, reminder, controlgrid, controlname);
            var mygridbtn = addbutton(mygrid, controlname);
            var finishedgrid = addalarm(mygridbtn, notification, controlname);
            reminderwindow.Content = finishedgrid;
            return reminderwindow;
        }

        //Creates the grid that holds the parts of a reminder control.
        public Grid creategrid()
        {
            Grid mygrid = new Grid();
            mygrid.Name = "controlgrid";
            return mygrid;
        }

        //Add a button to the control -  e.g. X button.
        public Grid addbutton(Grid mygrid, String controlname)
        {
            Button btn = new Button();
            btn.Content = "X";
            btn.Background = (Brush)new BrushConverter().ConvertFrom("#383838");
            btn.Foreground = Brushes.White;
            btn.HorizontalAlignment = HorizontalAlignment.Left;
            // The X button and the alarm button share one grid cell and are placed by left margin:
            // alarm at 330, X at 355, inside the 400-pixel window.
            btn.Margin = new Thickness(355, 5, 0, 0);
            btn.Width = 20;
            btn.ToolTip = "Close";
            btn.Height = 20;
            btn.FontSize = 12;
            btn.FontWeight = FontWeights.Bold;
            btn.VerticalContentAlignment = VerticalAlignment.Top;
            btn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#017bcd");
            btn.BorderThickness = new Thickness(2);
            btn.VerticalAlignment = VerticalAlignment.Top;
            btn.Name = controlname;
            btn.Click += btn_click;
            mygrid.Children.Add(btn);
            return mygrid;
        }

        /* This functions add an alarm button to the control.
         * The tooltip of the button shows the alarm date. */

        public Grid addalarm(Grid mygrid, String date, String controlname)
        {
            Button btn = new Button();
            var image = new Image
            {
                Source = new BitmapImage(new Uri("/Resources/alarmicon.png", UriKind.Relative)),
                Margin = new Thickness(0, 2, 0, 0),
                Stretch = Stretch.Fill,
                Height = 12,
                Width = 12
            };
            btn.Content = image;
            btn.Background = (Brush)new BrushConverter().ConvertFrom("#383838");
            btn.Foreground = Brushes.White;
            btn.HorizontalAlignment = HorizontalAlignment.Left;
            btn.Margin = new Thickness(330, 5, 0, 0);
            btn.ToolTip = date;
            btn.Width = 20;
            btn.Height = 20;
            btn.FontWeight = FontWeights.Bold;
            btn.VerticalContentAlignment = VerticalAlignment.Top;
            btn.BorderBrush = (Brush)new BrushConverter().ConvertFrom("#017bcd");
            btn.BorderThickness = new Thickness(2);
            btn.VerticalAlignment = VerticalAlignment.Top;
            btn.Name = controlname;
            btn.Click += alarm_click;
            mygrid.Children.Add(btn);
            return mygrid;
        }

        //Text blocks - The little text boxes where you write the reminded and the text.
        public Grid addtextblocks(String title, String note, Grid mygrid, String controlname)
        {
            TextBox titlebox = new TextBox();
            titlebox.Name = controlname ?? "";
            titlebox.HorizontalAlignment = HorizontalAlignment.Left;
            titlebox.VerticalAlignment = VerticalAlignment.Top;
            titlebox.Margin = new Thickness(15, 15, 0, 0);
            titlebox.TextWrapping = TextWrapping.Wrap;
            // Editing stays read-only until a double click (textclicked) unlocks the box.
            titlebox.IsReadOnly = true;
            titlebox.BorderBrush = Brushes.Transparent;
            titlebox.Text = title;
            titlebox.Background = (Brush)new BrushConverter().ConvertFrom("#383838");
            titlebox.Foreground = Brushes.White;
            titlebox.FontWeight = FontWeights.Bold;
            titlebox.MouseDoubleClick += textclicked;
            // The handler is attached after Text is set, so filling the box while loading does not
            // write back. "title" and "note" are the identifiers textchanged compares against.
            titlebox.TextChanged += (sender, e) => textchanged(sender, e, "title");

            TextBox notebox = new TextBox();
            notebox.Name = controlname ?? "";
            notebox.HorizontalAlignment = HorizontalAlignment.Left;
            notebox.VerticalAlignment = VerticalAlignment.Top;
            notebox.Margin = new Thickness(17, 60, 0, 0);
            notebox.TextWrapping = TextWrapping.Wrap;
            notebox.IsReadOnly = true;
            notebox.BorderBrush = Brushes.Transparent;
            notebox.Text = note;
            notebox.FontSize = 12;
            notebox.Background = (Brush)new BrushConverter().ConvertFrom("#383838");
            notebox.Foreground = (Brush)new BrushConverter().ConvertFrom("#FF9B9B9B");
            notebox.FontWeight = FontWeights.Bold;
            notebox.MouseDoubleClick += textclicked;
            notebox.TextChanged += (sender, e) => textchanged(sender, e, "note");
            mygrid.Children.Add(titlebox);
            mygrid.Children.Add(notebox);
            return mygrid;
        }

        #endregion

        #region updatecontrols
        //This function walks the visual tree and returns all children of the requested type.
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        // Depth-first with each parent yielded before its children. Lazy, so
                        // callers must not change the tree while still enumerating.
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        /**
         * This function adds the alarm date to the remote database. When the alarm date is reached it's removed from the database.
        */
        public void setalarmtodb(Button sender, String datetime, Boolean snoozecheck)
        {
            try
            {
                // The tooltip shows the new alarm even if the database write below fails.
                sender.ToolTip = datetime;
                firebase firebase = new firebase(username, password);
                // Only the visible column is searched, so the alarm button must belong to
                // currentcolumn.
                var notes = firebase.getcolumndata(this.currentcolumn);
                for (var row = 0; row < notes.Count; row++)
                {
                    reminderclass note = notes.Values.ElementAt(row);
                    if (sender.Name == note.tablenumber)
                    {
                        firebase.addtodatabase(note.title, note.note, note.tablenumber, currentcolumn, datetime, snoozecheck);
                        // Reloaded so checknotification sees the new alarm; initreminders is also
                        // filled in drawwindows and in the snooze branch.
                        initreminders = getallreminders();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

        }

        /**
         * This function looks through all reminders in the remote database to see if they have an alarm. If they have an alarm check if the alarm time is now.
         * With snooze on, the alarm is moved five minutes forward; otherwise it is cleared.
         */
        private void checknotification(Object source, ElapsedEventArgs e)
        {
            try
            {
                // Seconds are ignored: a notification matches during the whole minute given by its
                // hour and minute.
                var timenow = DateTime.Now.TimeOfDay;
                foreach (var column in initreminders)
                {
                    foreach (var reminder in column.Value)
                    {

                        if (reminder.notification != "" && reminder.notification != null)
                        {
                            // notification is "<time> <date>", split on whitespace. The time is
                            // parsed as a TimeSpan and the date with DateTime.Parse under the
                            // current culture. An entry that throws ends this tick for all
                            // remaining reminders.
                            var notifobj = reminder.notification.Split();
                            var notiftime = TimeSpan.Parse(notifobj[0]);
                            var notifdate = DateTime.Parse(notifobj[1]);

                            if (timenow.Hours == notiftime.Hours && timenow.Minutes == notiftime.Minutes)
                            {
                                // Both sides are compared as ToShortDateString text in the current
                                // culture, the same format used when snoozing.
                                if (notifdate.Date.ToShortDateString() == DateTime.Now.Date.ToShortDateString())
                                {
                                    if (reminder.snoozecheck == true)
                                    {
                                        // For example, 10:05:00 becomes 10:10:00; 23:58:00 becomes
                                        // 00:03:00 on the next day.
                                        var newtime = notifdate.Date.Add(notiftime).AddMinutes(5);
                                        String newdatetime = newtime.TimeOfDay.ToString() + " " + newtime.ToShortDateString();
                                        firebase firebase = new firebase(username, password);
                                        SoundPlayer player = new SoundPlayer();
                                        player.Stream = Properties.Resources.alarm;
                                        player.Play();
                                        new ToastContentBuilder()
                                            .AddArgument("conversationId", 9813)
                                            .AddText(reminder.title)
                                            .AddText(reminder.note)
                                            .AddButton(new ToastButton()
                                                .SetContent("OK")
                                                .AddArgument("action", "archive")
                                                .SetBackgroundActivation())
                                            .Show();
                                        // Writing the moved time, then reloading, stops the
                                        // remaining ticks of this minute from firing again. The
                                        // outer foreach keeps walking the old dictionary, since
                                        // reassigning the field does not affect its enumerator.
                                        firebase.addtodatabase(reminder.title, reminder.note, reminder.tablenumber, column.Key, newdatetime, reminder.snoozecheck);
                                        initreminders = getallreminders();
                                    }
                                    else
                                    {
                                        // initreminders is not reloaded in this branch, so
                                        // clearing the in-memory object is what stops the next
                                        // ticks in the same minute from repeating the alarm.
                                        reminder.notification = "";
                                        reminder.snoozecheck = false;
                                        firebase firebase = new firebase(username, password);
                                        firebase.addtodatabase(reminder.title, reminder.note, reminder.tablenumber, column.Key, reminder.notification, reminder.snoozecheck);
                                        SoundPlayer player = new SoundPlayer();
                                        player.Stream = Properties.Resources.alarm;
                                        player.Play();
                                        new ToastContentBuilder()
                                            .AddArgument("conversationId", 9813)
                                            .AddText(reminder.title)
                                            .AddText(reminder.note)
                                            .AddButton(new ToastButton()
                                                .SetContent("OK")
                                                .AddArgument("action", "archive")
                                                .SetBackgroundActivation())
                                            .Show();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
            }
        }

        /**
         * This function moves every control below the removed row one row up.
         * This function is called from: btn_click()
        */

        private void repositionelements(int removedrow)
        {
            // Only reminder UserControls sit in a row above 0; buttons and text boxes inside them
            // report the default row 0 and are left alone.
            foreach (Control control in FindVisualChildren<Control>(this))
            {
                if (Grid.GetRow(control) > removedrow)
                {
                    Grid.SetRow(control, Grid.GetRow(control) - 1);
                }
            }
        }
        #endregion

        #region Dispatching functions
        /**Dispatcher functions to make sure we use the correct thread */

        /*
         * This function shows the right column that the user selected.
         * this function is called from: column_click()
         * The function is called by a dispatcher as it has to be run on the MainUI thread.
        */
        private void viewcolumn(Object senderobj) 
        {
            // Invoke is synchronous, so currentcolumn is updated before the caller continues, from
            // any thread.
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    var btn = senderobj as Button;
                    // columngrid also holds createcolumnbutton, which is a Button, so it is reset
                    // to #303030, the same as its XAML background.
                    foreach(Button column in columngrid.Children)
                    {
                        if (column.Name != btn.Name)
                        {
                            column.Background = (Brush)new BrushConverter().ConvertFromString("#303030");
                        }
                        else
                        {
                            btn.Background = Brushes.Red;
                        }
                    }
                    // currentcolumn decides which column every later database call reads and
                    // writes.
                    currentcolumn = btn.Name;
                    updategrid(currentcolumn);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }));
        }

        /* This function opens the pop-up window to rename the column
       *  this function is called from: MenuItem_Click()
       *  this function is called via. dispatcher to place it on the correct thread.
       */
        private void renamecolumn(Object senderobj)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // namebutton is given the column collection and this window so it can apply
                    // the new name to the button and the view.
                    namebutton renamebtn = new namebutton(senderobj as Button, columngrid.Children, username, password, this);
                    renamebtn.Show();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }));
        }
        #endregion
        #region Background helper functions
        /**
         * These %_click() functions are called from the platform when functions are executed inside the UI application, e.g. pressing a button or creating a column.
         * _click() functions should only be used to call helper functions to execute a task and not much contain the actual implementation.
        */
        //Make textblock writable when double-clicking.
        protected void textclicked(object sender, EventArgs e)
        {
            (sender as TextBox).IsReadOnly = false;
        }

        //Removes the reminder from the grid and from the remote database.
        protected void btn_click(object sender, EventArgs e)
        {
            try
            {
                int deletedrow = 0;
                // The UserControl is visited before the X button inside it that has the same Name,
                // so the first match is the control that carries the grid row.
                foreach (Control control in FindVisualChildren<Control>(this))
                {
                    if (control.Name == (sender as Button).Name)
                    {
                        deletedrow = Grid.GetRow(control);
                        firebase firebase = new firebase(username, password);
                        firebase.deletefromdatabase(control.Name, currentcolumn);
                        mainwingrid.Children.Remove(control);
                        // Stops the lazy visual-tree walk right after the tree has been changed.
                        break;
                    }
                }
                // Runs after the removal so the rows below close the gap; deletedrow stays 0 when
                // nothing matched.
                repositionelements(deletedrow);
            }
            catch(Exception ex)
            {
                System.Console.WriteLine("Cannot remove row: " + ex.Message);
            }

        }

        //Sends program to tray.
        private void hide_click(object sender, RoutedEventArgs e)
        {
            var minimizetray = new ToTray();
        }

        //Opens the new window where you choose time and date of the alarm, after open setalarmtodb() is called to set alarm time on the reminder object. 
        protected void alarm_click(object sender, EventArgs e)
        {
            try
            {
                createalarm newalarm = new createalarm(sender as Button);
                newalarm.Show();
            } catch(Exception ex)
            {
                Console.WriteLine("Cannot set alarm: " + ex.Message);
            }
        }

        //Text changed on textblock - send changed content back to database to be updated.
        protected void textchanged(object sender, EventArgs e, string identifier)
        {
            try
            {
                firebase firebase = new firebase(username, password);
                // Every keystroke re-reads the column and rewrites the matching note, keeping its
                // alarm and snooze values.
                var notes = firebase.getcolumndata(currentcolumn);
                if (identifier == "note")
                {
                    for (var row = 0; row < notes.Count; row++)
                    {
                        reminderclass note = notes.Values.ElementAt(row);
                        if ((sender as TextBox).Name == note.tablenumber)
                        {
                            firebase.addtodatabase(note.title, (sender as TextBox).Text, note.tablenumber, currentcolumn, note.notification, note.snoozecheck);
                        }
                    }
                }
                else if (identifier == "title")
                {
                    for (var row = 0; row < notes.Count; row++)
                    {
                        reminderclass note = notes.Values.ElementAt(row);
                        if ((sender as TextBox).Name == note.tablenumber)
                        {
                            firebase.addtodatabase((sender as TextBox).Text, note.note, note.tablenumber, currentcolumn, note.notification, note.snoozecheck);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //Opens the create new reminder window.
        private void reminderwindow_click(object sender, RoutedEventArgs e)
        {
            // Only one create-reminder window may be open at a time.
            foreach(var window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(Noteee.createreminder))
                {
                    return;
                }
            }
            createreminder new_reminder = new createreminder();       
            new_reminder.Show();
        }

        //Opens the close application window.
        private void Close_click(object sender, RoutedEventArgs e)
        {
            exitlogout exitlogout = new exitlogout(username, password);
            exitlogout.Show();
        }

        //Opens UI window of clicked column.
        private void column_click(object sender,RoutedEventArgs e)
        {
            viewcolumn(sender);
        }

        //When create-column button is pressed.
        private void createcolumnbutton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            createcolumn();
        }

        //Rightclick menu on a column button.
        private void column_menu(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button?.ContextMenu != null)
            {
                // MenuItem_Click finds the column through PlacementTarget, so it has to be set
                // before the menu opens.
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.IsOpen = true;
            }
        }

        //Clicked on rename/delete button in the menu.
        private void MenuItem_Click(Object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var header = menuItem.Header.ToString();
                ContextMenu parent = (ContextMenu)menuItem.Parent;
                var button = parent.PlacementTarget as Button;
                
                if (header == "Rename")
                {
                    renamecolumn(button);
                }
                else if (header == "Delete")
                {
                    // The remote column is deleted before the button is removed, because its Name
                    // is the key. repositionbuttons then brings the "+" button back once fewer
                    // than six columns remain.
                    firebase firebase = new firebase(username, password);
                    firebase.deletecolumn(button.Name);
                    columngrid.Children.Remove(button);
                    repositionbuttons();
                    // A deleted column that is shown is cleared, so nothing more is written to it.
                    if (button.Name == currentcolumn) { currentcolumn = null; mainwingrid.Children.Clear(); }
                }

            }
        }
        #endregion  
    }
}
