/*
 * Converts between DateTime and Julian day numbers by asking SQLite itself, so the results agree
 * with julianday() and strftime() in queries. Each call runs one scalar query on the given
 * connection, which must be open.
 */
using System;
using System.Globalization;
using System.Data.SQLite;

namespace DravoDex.Net.System.Data.SQLite
{
    /// <summary>
    /// Date conversions through SQLite's own julianday() and datetime().
    /// </summary>
    public static class SQLiteConnectionExtensions
    {
        public static double DateTimeToJulianDay(this SQLiteConnection connection, DateTime dateTime)
        {
            using (var cmd = new SQLiteCommand("SELECT julianday(@d)", connection))
            {
                // Invariant culture and millisecond precision; ticks below a millisecond are
                // dropped and DateTime.Kind is ignored.
                cmd.Parameters.AddWithValue("@d", dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                return Convert.ToDouble(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
            }
        }

        public static DateTime JulianDayToDateTime(this SQLiteConnection connection, double julianDay)
        {
            using (var cmd = new SQLiteCommand("SELECT strftime('%Y-%m-%d %H:%M:%f', @j)", connection))
            {
                cmd.Parameters.AddWithValue("@j", julianDay);
                // strftime %f yields seconds with three decimals, which matches this pattern and
                // the one written above, so a round trip keeps milliseconds.
                return DateTime.ParseExact((string)cmd.ExecuteScalar(), "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
        }
    }
}
