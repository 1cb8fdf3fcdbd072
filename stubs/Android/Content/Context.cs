// Stand-in for the Android API (Android.Content): the types Common names.
using System;

namespace Android.Content
{
    /// <summary>
    /// Empty here, whereas Android's Context is abstract and has many members.
    /// </summary>
    public class Context
    {
    }

    public class ContentResolver
    {
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public class Intent
    {
        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; private set; }

        public void SetData(Android.Net.Uri data)
        {
            Data = data;
        }
    }
}
