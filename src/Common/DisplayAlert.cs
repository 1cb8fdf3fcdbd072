/*
 * Shows an Android alert dialog with the given title and message and a single "Fermer" button.
 */
using Android.App;
using Android.Content;

namespace Common.Resources.Common
{
    public static class DisplayAlert
    {
        public static void DisplayAnAlert(string title, string message, Context context)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            // Like any positive button, this one dismisses the dialog, then a short "Fermer" toast
            // is shown.
            builder.SetPositiveButton("Fermer", delegate( object senderAlert,  DialogClickEventArgs args )
            {
                Android.Widget.Toast.MakeText(context, "Fermer", Android.Widget.ToastLength.Short).Show();
            });
            builder.Create().Show();
        }
    }
}
