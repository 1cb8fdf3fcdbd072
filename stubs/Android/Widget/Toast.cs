// Stand-in for the Android API (Android.Widget.Toast): the toast's text is written to the console.
using System;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Console.WriteLine(text);
        }
    }
}
