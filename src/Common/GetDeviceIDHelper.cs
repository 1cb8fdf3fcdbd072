/*
 * Returns the device's hardware serial, or, when the build reports it as "unknown", the Android ID
 * from secure settings instead.
 */
using Android.Content;
using Android.OS;
using Android.Provider;

namespace Common.Resources.Common
{
    public static class GetDeviceIDHelper
    { 
        public static string GetDeviceID(ContentResolver myContentResolver)
        {
            string deviceID = Build.Serial;
            if (deviceID == "unknown")
            {
                deviceID = Settings.Secure.GetString(myContentResolver, Settings.Secure.AndroidId);
            }
            return deviceID;
        }
    }
}
