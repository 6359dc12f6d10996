using System.Windows;

namespace Noteee
{
    public partial class createreminder : Window
    {
        public createreminder()
        {
            InitializeComponent();
        }

        private void Create_click(object sender, RoutedEventArgs e)
        {
            // Every open mainwindow gets the reminder; with none open it is dropped and this
            // window still closes.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(mainwindow))
                {
                    (window as mainwindow).newreminder(titlebox.Text, notebox.Text);
                }
            }
            this.Close();
        }
    }
}
