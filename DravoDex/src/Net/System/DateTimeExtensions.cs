/*
 * Formats a DateTime using fixed display and compact patterns; the "/" follows the current
 * culture's date separator.
 */
using System;

namespace DravoDex.Net.System
{
    static public class DateTimeExtensions
    {

        static public string ToStringY4mdhmsDisplay(this DateTime value)
        {
            return value.ToString("yyyy/MM/dd HH:mm:ss");
        }

        static public string ToStringY4mdhms(this DateTime value)
        {
            return value.ToString("yyyyMMddHHmmss");
        }
    }
}
