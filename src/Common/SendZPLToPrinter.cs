using System;
using System.Net.Sockets;
using System.Text;

namespace Common.Resources.Common
{
    public static class SendZPLToPrinter
    {
        /// <summary>
        /// Sends the label to a network label printer's raw port, 9100, as UTF-8 (^CI28). Errors
        /// reach the caller. An outlet with no printer of that type gives the host "", which the
        /// name lookup would take for this machine.
        /// </summary>
        public static void SendZPLtoPrinter(string ZPLString, string hostName)
        {
            if (hostName == "")
            {
                throw new ArgumentException("No label printer is mapped for this device.");
            }
            using (TcpClient client = new TcpClient(hostName, 9100))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(ZPLString);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }
    }
}
