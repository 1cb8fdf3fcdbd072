
/*
 * Barcode helper part: settings are read once at class load, and the one-argument CRC32 overload
 * forwards 0 as the second argument.
 */
namespace Common.Resources.Common
{
    public static partial class GenerateBarCode
    {
        private static bool DEBUG = settingMgr.getDebugMode();

        private static string httpPath = settingMgr.getHTTPPath();

        public static string getBarCodeCRC32(string myString)
        {
            return GenerateBarCode.getBarCodeCRC32(myString, 0);
        }
    }
}
