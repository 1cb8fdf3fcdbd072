using System;
using System.Globalization;

namespace Common.Resources.Common
{
    public static class TranslateDate
    {
        /// <summary>
        /// Parses a date and time as SQLQuery gives it, "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public static DateTime TranslateStringToDateTime(string value)
        {
            return DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses a day as the screens and labels write it, "dd/MM/yyyy".
        /// </summary>
        public static DateTime TranslateStringToDate(string value)
        {
            return DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
