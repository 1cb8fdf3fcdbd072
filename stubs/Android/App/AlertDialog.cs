// Stand-in for the Android API (Android.App.AlertDialog): the dialog is written to the console.
using System;
using Android.Content;

namespace Android.App
{
    public class AlertDialog
    {
        private readonly string title;
        private readonly string message;
        private readonly string positiveButton;

        private AlertDialog(string title, string message, string positiveButton)
        {
            this.title = title;
            this.message = message;
            this.positiveButton = positiveButton;
        }

        public void Show()
        {
            Console.WriteLine(title + "\n" + message + "\n[" + positiveButton + "]");
        }

        public class Builder
        {
            private string title;
            private string message;
            private string positiveButton;

            public Builder(Context context)
            {
            }

            public void SetTitle(string title)
            {
                this.title = title;
            }

            public void SetMessage(string message)
            {
                this.message = message;
            }

            /// <summary>
            /// The handler is dropped and never called, whereas on Android it runs when the user
            /// taps the button.
            /// </summary>
            public void SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positiveButton = text;
            }

            public AlertDialog Create()
            {
                return new AlertDialog(title, message, positiveButton);
            }
        }
    }
}
