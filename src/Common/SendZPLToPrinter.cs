using System.Net.Sockets;
using System.Text;

namespace Common.Resources.Common
{
    public static class SendZPLToPrinter
    {
        /// <summary>
        /// Sends the label to a network label printer's raw port, 9100, as UTF-8 (^CI28). Errors
        /// reach the caller.
        /// </summary>
        public static void SendZPLtoPrinter(string ZPLString, string hostName)
        {
            using (TcpClient client = new TcpClient(hostName, 9100))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(ZPLString);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }
    }
}
