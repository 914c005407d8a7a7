/*
 * Name resolution and a reachability probe for branch database servers, used by
 * AutoUpdater.SyncALL.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace RalsaLix
{
    public static class NETDNS
    {
        /// <summary>
        /// Resolves the name, preferring an IPv4 address. Returns false when it does not resolve.
        /// </summary>
        public static bool GetResolvedConnectionIPAddress(string name, out IPAddress ipAddress)
        {
            ipAddress = null;
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(name);
                ipAddress = addresses.FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork) ?? addresses.FirstOrDefault();
            }
            catch (Exception)
            {
            }
            return ipAddress != null;
        }

        /// <summary>
        /// True when a TCP connection to host:port succeeds within two seconds.
        /// </summary>
        public static bool IsServerOpen(string host, int port)
        {
            using (TcpClient client = new TcpClient())
            {
                try
                {
                    return client.ConnectAsync(host, port).Wait(2000) && client.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
