using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace RalsaLix
{
    /// <summary>
    /// Walks every stored branch connection, works out the address to use for each and checks that
    /// its server accepts connections on the configured port.
    /// </summary>
    public static class AutoUpdater
    {

        public static void SyncALL()
        {
            // Any failure, including a malformed connection string or an unreachable database,
            // ends the whole pass silently, so later branches are skipped.
            try
            {
                List<BranchConnection> Conns = new List<BranchConnection>();
                Conns = Branches.GetBranchConnections();
                foreach (BranchConnection conn in Conns)
                {
                    string localConnection = conn.ConnectionString;
                    string dbName = conn.DatabaseName;
                    string DNSUrl = conn.DNSUrl;
                    string connString = localConnection;
                    string CompanyName = conn.CompanyName;
                    int BranchId = conn.ID;
                    bool serverOpen = false;

                    // if dns exist - get connection string from dns server
                    if (DNSUrl != "")
                    {
                        // get the server ip address based on the DNS url
                        System.Net.IPAddress ipAddress = null;
                        // When the name cannot be resolved, serverOpen stays false and connString
                        // keeps the stored string, so the branch is passed over.
                        if (NETDNS.GetResolvedConnecionIPAddress(DNSUrl, out ipAddress))
                        {
                            // breakup the connection string, replace the ip address with the
                            // resolved ip address and check if the the server is open
                            string[] split = localConnection.Split(';');
                            // Assumes the string starts with the 12 characters "Data Source="
                            // followed by "host,port"; a string without an explicit port throws on
                            // portAdd[1].
                            string ip = split[0].Substring(12);
                            string[] portAdd = ip.Split(',');
                            ip = portAdd[0];
                            int port = Convert.ToInt32(portAdd[1]);
                            // built in checker for server connection
                            serverOpen = NETDNS.IsServerOpen(ipAddress.ToString(), port);
                            // Only the host is swapped; the port and the remaining settings come
                            // from the stored string.
                            connString = BranchConnect.BuildConnectionString(localConnection, ipAddress);
                        }
                    }
                    // else use the defult connection string and check if it opens
                    else
                    {
                        //split[0] is IP addres and port seperated by a comma
                        string[] split = localConnection.Split(';');
                        string ip = split[0].Substring(12);
                        string[] portAdd = ip.Split(',');
                        ip = portAdd[0];
                        int port = Convert.ToInt32(portAdd[1]);
                        // Without a DNS name the host written in the stored connection string is
                        // probed directly.
                        serverOpen = NETDNS.IsServerOpen(ip, port);
                    }

                    if (serverOpen)
                    {
                    }
                }
            }
            catch (Exception) { }
        }

    }
}
