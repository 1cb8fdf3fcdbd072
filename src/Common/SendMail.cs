/*
 * Caches the debug flag and two HTTP paths from settingMgr, each read once when the class
 * initializes.
 */
using Android.Content;
using Android.OS;
using Common.Resources.Managers;

namespace Common.Resources.Common
{
    public static class SendMail
    {
        private static bool DEBUG = settingMgr.getDebugMode();

        private static string httpPath = settingMgr.getHTTPPath();

        private static string httpPathForCSV = settingMgr.getHTTPPathForCSV();
    }
}
