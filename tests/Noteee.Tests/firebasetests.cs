using System.Linq;
using Xunit;

namespace Noteee.Tests
{
    // Each test goes through the firebase class as the windows call it, with a user of its own.
    public class firebasetests : IClassFixture<databasefixture>
    {
        [Fact]
        public void creates_an_account_and_logs_in()
        {
            Assert.True(new firebase("creator@example.com", "secret").createaccount("login"));

            Assert.True(new firebase("creator@example.com", "secret").checkaccount());
            Assert.False(new firebase("creator@example.com", "wrong").checkaccount());
            Assert.False(new firebase("stranger@example.com", "secret").checkaccount());

            // Another address with the same local part maps to the same node and must not take it over.
            Assert.False(new firebase("creator@example.org", "other").createaccount("login"));
            Assert.True(new firebase("creator@example.com", "secret").checkaccount());
        }

        [Fact]
        public void creates_renames_and_deletes_a_column()
        {
            firebase fire = new firebase("columns@example.com", "secret");

            Assert.True(fire.updatecolumns("Work", "RENAME"));
            Assert.Equal(new[] { "RENAME" }, fire.getcolumnnames());
            // No non-WPF method reads controlname back (initcolumns does), so it is read straight from the database.
            var client = new FireSharp.FirebaseClient(new FireSharp.Config.FirebaseConfig { BasePath = Properties.Settings.Default.firebasepath });
            Assert.Equal("Work", client.Get("columns/columns/RENAME/controlname").ResultAs<string>());

            Assert.True(fire.deletecolumn("RENAME"));
            Assert.Empty(fire.getcolumnnames());
        }

        [Fact]
        public void creates_edits_and_deletes_a_reminder()
        {
            firebase fire = new firebase("reminders@example.com", "secret");
            fire.updatecolumns("RENAME", "RENAME");

            Assert.True(fire.addtodatabase("Milk", "two litres", "control1", "RENAME", "", false));
            var data = fire.getcolumndata("RENAME");
            Assert.Equal(new[] { "control1" }, data.Keys);
            Assert.Equal("Milk", data["control1"].title);

            Assert.True(fire.addtodatabase("Bread", "one loaf", "control1", "RENAME", "", false));
            data = fire.getcolumndata("RENAME");
            Assert.Equal("Bread", data["control1"].title);
            Assert.Equal("one loaf", data["control1"].note);

            Assert.True(fire.deletefromdatabase("control1", "RENAME"));
            Assert.Empty(fire.getcolumndata("RENAME"));
        }

        [Fact]
        public void gives_a_reminder_an_alarm()
        {
            firebase fire = new firebase("alarms@example.com", "secret");

            fire.addtodatabase("Call", "the dentist", "control7", "RENAME", "10:05:00 12/13/2026", true);

            reminderclass reminder = fire.getallnotes()["RENAME"].Single();
            Assert.Equal("10:05:00 12/13/2026", reminder.notification);
            Assert.True(reminder.snoozecheck);
        }

        // A new account has no columns yet: the bar and the alarm timer read empty collections.
        [Fact]
        public void a_user_without_columns_reads_nothing()
        {
            firebase fire = new firebase("newcomer@example.com", "secret");
            fire.createaccount("login");

            Assert.Empty(fire.getcolumndata("RENAME"));
            Assert.Empty(fire.getallnotes());
        }
    }
}
