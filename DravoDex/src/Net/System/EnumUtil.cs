/*
 * Returns the DescriptionAttribute text of an enum value, or null when its field has none.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace DravoDex.Net.System
{
    static public class EnumUtil
    {
        static public string ToDescription(this Enum value)
        {
            // An undefined number or a combination of flags has no field of that name, so fi is
            // null. The call on fi then throws inside the try and is rethrown as
            // InvalidEnumArgumentException.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            try
            {
                DescriptionAttribute[] attributes =
                    (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                return attributes != null && attributes.Length > 0 ? attributes[0].Description : null;
            }
            catch (Exception e)
            {
                throw new InvalidEnumArgumentException(value.ToString(), e);
            }
        }
    }
}
