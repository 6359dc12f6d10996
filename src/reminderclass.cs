/*
 * One reminder as stored under a column, keyed there by its tablenumber.
 */
namespace Noteee
{
    class reminderclass
    {
        public string tablenumber { get; set; }
        public string title { get; set; }
        public string note { get; set; }

        public string notification { get; set; }

        public bool snoozecheck { get; set; }

    }
}
