/*
 * Prepares printing in two ways. One builds an Android view Intent whose starpassprnt URI carries
 * the HTML and a return callback; the caller must start that Intent. The other hands ZPL text to
 * SendZPLToPrinter for a host. CheckPrinterState only stores "TCP:" plus the host in the shared
 * portName field and returns true; it does not contact the printer.
 */
using Android.Content;
using Android.Net;
using Android.Provider;
using System;
using System.IO;

namespace Common.Resources.Common
{
    public static class SendToPrinterMicroStar
    {
        public static bool CheckPrinterState(string hostName)
        {
            try
            {
                SendToPrinterMicroStar.portName = "TCP:" + hostName;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("-----------------Erreur durant l'impression: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns null for empty HTML or when building fails, so callers must check before
        /// starting the Intent; a null callback makes ToString throw, and the catch turns that into
        /// null.
        /// </summary>
        public static Intent SendTexttoPrinterViaStarPassPrnt(string HTMLString, string portName, Android.Net.Uri callback)
        {
            if (HTMLString == "")
            {
                return null;
            }
            try
            {
                portName = "TCP:" + portName;
                Android.Net.Uri.Builder builder = new Android.Net.Uri.Builder();
                builder.Scheme("starpassprnt");
                builder.Authority("v1");
                builder.Path("/print/nopreview");
                // The builder percent-encodes the HTML as a query value, so markup characters
                // survive inside the URI.
                builder.AppendQueryParameter("html", HTMLString);
                builder.AppendQueryParameter("back", callback.ToString());
                Intent intent = new Intent("android.intent.action.VIEW");
                intent.SetData(builder.Build());
                return intent;
            }
            catch (Exception ex)
            {
                Console.WriteLine("-----------------Erreur durant l'impression: " + ex.ToString());
                return null;
            }
        }

        public static void SendTexttoPrinter(string ZPLString, string hostName)
        {
            SendZPLToPrinter.SendZPLtoPrinter(ZPLString, hostName);
        }

        private static int port = 9100;

        private static string portName = "TCP:192.168.1.6";

        private static string portSetting = "";

        private static byte[] cmd;
    }
}
