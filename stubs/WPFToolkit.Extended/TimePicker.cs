// Stand-in for the Extended WPF Toolkit's TimePicker (not served by any registry here): a text box whose
// Value follows the time typed into it (such as 10:05), and which shows a Value that code sets.
using System;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class TimePicker : TextBox
    {
        private DateTime? value;

        public DateTime? Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Text = value.HasValue ? value.Value.ToString("HH:mm") : "";
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            TimeSpan time;
            if (TimeSpan.TryParse(Text, out time))
            {
                value = (value.HasValue ? value.Value.Date : DateTime.MinValue.Date) + time;
            }
            else
            {
                value = null;
            }
        }
    }
}
