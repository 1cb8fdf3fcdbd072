/*
 * Shared constants: day and label size codes as "0"/"1"/"2" strings, point-of-sale IDs returned by
 * GeoLocalizationHelper, and holiday status codes. They are static fields rather than const, so
 * any code that can reach them can reassign them.
 */
namespace Common.Resources.Common
{
    public static class SolConst
    {
        public static string _BIG_JOURNEE = "1";

        public static string _SMALL_JOURNEE = "0";

        public static string _SMALL_ETIQ = "0";

        public static string _BIG_ETIQ = "1";

        public static string _ROULEAU_ETIQ = "2";

        /// <summary>
        /// Point-of-sale IDs run from 0 to 25 with no gaps; the test outlet at the end uses 99
        /// instead.
        /// </summary>
        public static int _ID_POS_INCOURT = 0;

        public static int _ID_POS_BURGERONE = 1;

        public static int _ID_POS_FRITESANDCO = 2;

        public static int _ID_POS_TRAITEUR = 3;

        public static int _ID_POS_DINANT = 4;

        public static int _ID_POS_MARCINELLE = 5;

        public static int _ID_POS_LODELINSART = 6;

        public static int _ID_POS_HENSIES = 7;

        public static int _ID_POS_AIRPORT = 8;

        public static int _ID_POS_GERPINNES = 9;

        public static int _ID_POS_BINCHES = 10;

        public static int _ID_POS_ANDENNE = 11;

        public static int _ID_POS_CHATELET = 12;

        public static int _ID_POS_STREPY = 13;

        public static int _ID_POS_WATERLOO = 14;

        public static int _ID_POS_WIERDE = 15;

        public static int _ID_POS_NAMUR = 16;

        public static int _ID_POS_MANAGE = 17;

        public static int _ID_POS_MONTY = 18;

        public static int _ID_POS_CAS = 19;

        public static int _ID_POS_AIP = 20;

        public static int _ID_POS_AIB = 21;

        public static int _ID_POS_CANTINE = 22;

        /// <summary>
        /// These three are internal, so only code in the same assembly can read them.
        /// </summary>
        internal static int _ID_POS_FICTIF = 23;

        internal static int _ID_POS_BROCHETTE = 24;

        internal static int _ID_POS_WAVRE = 25;

        public static int _HOLIDAY_DEFAULT = 0;

        public static int _HOLIDAY_ACCEPTED = 1;

        public static int _HOLIDAY_REFUSED = 2;

        /// <summary>
        /// 99 lies outside the 0–25 run, so it cannot collide with the other IDs here.
        /// </summary>
        public static int _ID_POS_SNACKTESTING = 99;
    }
}
