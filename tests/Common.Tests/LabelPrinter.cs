using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Common.Tests
{
    /// <summary>
    /// The outlet's network label printer for the tests: a listener on this machine's port 9100.
    /// </summary>
    internal static class LabelPrinter
    {
        private static TcpListener listener;

        /// <summary>
        /// Starts listening, and forgets the labels not taken yet.
        /// </summary>
        internal static void Start()
        {
            if (listener == null)
            {
                listener = new TcpListener(IPAddress.Loopback, 9100);
                listener.Start();
            }
            while (Take() != null)
            {
            }
        }

        /// <summary>
        /// The next label received, or null when none came.
        /// </summary>
        internal static string Take()
        {
            if (!listener.Pending())
            {
                return null;
            }
            using (TcpClient client = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
