// Stand-in for the Android API (Android.Runtime): there are no resource ids to update here.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
