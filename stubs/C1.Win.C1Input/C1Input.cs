// Stand-in for the enums of ComponentOne's C1.Win.C1Input that the date boxes are set with.
namespace C1.Win.C1Input
{
    public enum FormatTypeEnum { CustomFormat, LongDate }

    public enum CalendarType { Calendar, WesternCalendar }
}
