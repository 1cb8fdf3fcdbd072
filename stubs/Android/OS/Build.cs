// Stand-in for the Android API (Android.OS.Build): Android 8 and later tell apps "unknown" as the serial.
namespace Android.OS
{
    public static class Build
    {
        public static string Serial
        {
            get { return "unknown"; }
        }
    }
}
