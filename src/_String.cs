/*
 * Formats one value with string.Format and, when frmGiris.clsParseDegeri is a comma, turns every
 * comma in the result into a dot. The DateTime overload decides by the current culture's LCID
 * instead. The float, string and DateTime overloads repeat the object overload's body, so a change
 * to the rule has to be made in each one.
 */
using System;

namespace Norvelia
{
    class _String
    {
        public static string Format(string format, object obj)
        {
            string result = "";
            if (frmGiris.clsParseDegeri == ",")
            {
                // Replace acts on the whole formatted text, so each comma becomes a dot: a decimal
                // or group separator, or literal text in the format. For example, "{0}" with 1.5
                // formatted as "1,5" comes back as "1.5".
                result = string.Format(format, obj).Replace(",", ".");
            }
            else
            {
                result = string.Format(format, obj);
            }
            return result;
        }

        public static string Format(string format, float obj) 
        {
            string result = "";
            if (frmGiris.clsParseDegeri == ",")
            {
                result = string.Format(format, obj).Replace(",", ".");
            }
            else
            {
                result = string.Format(format, obj);
            }
            return result;
        }
        public static string Format(string format, string obj) 
        {
            string result = "";
            if (frmGiris.clsParseDegeri == ",")
            {
                result = string.Format(format, obj).Replace(",", ".");
            }
            else
            {
                result = string.Format(format, obj);
            }
            return result;
        }
        /// <summary>
        /// This overload ignores clsParseDegeri and swaps commas only when the current culture's
        /// LCID is 1055.
        /// </summary>
        public static string Format(string format, DateTime obj)
        {
            string result = "";
            if (System.Globalization.CultureInfo.CurrentCulture.LCID == 1055)
                result = string.Format(format, obj).Replace(",", ".");
            else
                result = string.Format(format, obj);

            return result;
        }
    }
    /// <summary>
    /// The class adds nothing of its own; the inherited static Format overloads can also be called
    /// through this lowercase name.
    /// </summary>
    class _string : _String
    {
    }
}
