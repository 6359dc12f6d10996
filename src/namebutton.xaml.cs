/*
 * Rename dialog for a column button. Confirming sets the button's content to the entered text,
 * tells the main window which column changed and writes the new title to that column's controlname
 * in the database.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Noteee
{
    public partial class namebutton : Window
    {
        private Button clickedbutton { get; set; }
        private UIElementCollection elementcol { get; set; }
        private mainwindow mainwindowcontext { get; set; }
        public string username { get; set; }
        public string password { get; set; }

        public namebutton(Button clickedbutton, UIElementCollection elementcol, string username, string password, mainwindow mainwindowcontext)
        {
            this.clickedbutton = clickedbutton;
            this.elementcol = elementcol;
            this.username = username;
            this.password = password;
            this.mainwindowcontext = mainwindowcontext;
            InitializeComponent();
        }
        private void name_click(object sender, RoutedEventArgs e)
        {
            // Looks up the button by IndexOf and reads its Name, which is the column's database
            // key; a button missing from the collection gives -1 and the indexer throws.
            string currentcolumn = (elementcol[elementcol.IndexOf(clickedbutton)] as Button).Name;
            ((elementcol[elementcol.IndexOf(clickedbutton)] as Button)).Content = textboxname.Text;
            this.mainwindowcontext.currentcolumn = currentcolumn;
            firebase fire = new firebase(username, password);
            // Only the title is stored; the column keeps its key, so existing reminders stay under
            // it.
            fire.updatecolumns(textboxname.Text, currentcolumn ); 
            this.Close();
        }

        private void decline_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
