/*
 * Turns text or objects into float values or numeric strings. When frmGiris.clsParseDegeri is a
 * comma, dots are rewritten as commas before parsing with the current culture. Any exception is
 * swallowed, so callers get 0 (or "0") instead of an error.
 */
using System;

namespace Norvelia
{
    class _float
    {
        public static float Parse(string str)
        {
            // An empty string is mapped to "0" explicitly. A null string still ends with 0,
            // because the exception it raises is caught below.
            if (str == "")
                str = "0";
            float result = 0;
            try
            {
                if (frmGiris.clsParseDegeri == ",")
                {
                    // For example, "3.5" becomes "3,5" before float.Parse, which reads it using
                    // the current culture's separators.
                    result = float.Parse(str.Replace(".", ","));
                }
                else
                {
                    result = float.Parse(str);
                }
            }
            catch
            {

            }

            // This is still 0 if parsing threw, so "abc" and "0" give the same result.
            return result;

        }

        /// <summary>
        /// A null obj throws in ToString, and that is caught, giving 0. An empty string has no
        /// shortcut here but fails to parse, which also gives 0.
        /// </summary>
        public static float Parse(object obj)
        {
            float result = 0;
            try
            {
                if (frmGiris.clsParseDegeri == ",")
                {
                    result = float.Parse(obj.ToString().Replace(".", ","));
                }
                else
                {
                    result = float.Parse(obj.ToString());
                }
            }
            catch
            {

            }

            return result;
        }


        /// <summary>
        /// Only swaps dots for commas and returns the text. Nothing is validated, so "abc" comes
        /// back unchanged, and a null obj yields the default "0".
        /// </summary>
        public static string ParseStr(object obj)
        {
            string result = "0";
            try
            {
                if (frmGiris.clsParseDegeri == ",")
                {
                    result = obj.ToString().Replace(".", ",");
                }
                else
                {
                    result = obj.ToString();
                }
            }
            catch
            {

            }

            return result;

        }
    }
}
