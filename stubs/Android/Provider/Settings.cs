// Stand-in for the Android API (Android.Provider.Settings): this machine's name is the device's Android ID.
using System;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? Environment.MachineName : null;
            }
        }
    }
}
