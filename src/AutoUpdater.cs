/*
 * Goes through every branch connection record, finds the SQL Server host and port that each one
 * names, and checks whether that port can be reached. If a branch has a DNS name, NETDNS resolves
 * it first, the port is checked at the resolved IP, and BranchConnect.BuildConnectionString
 * rebuilds the connection string around that IP. Otherwise the host named in the connection string
 * is checked directly. Branches.GetBranchConnections supplies the records, sorted by company name.
 */
using System;
using System.Net;
namespace RalsaLix
{
    public static class AutoUpdater
    {
        public static void SyncALL()
        {
            try
            {
                foreach (BranchConnection bc in Branches.GetBranchConnections())
                {
                    // The stored connection string goes through MelvinixDataLib.BranchSecret.Reveal
                    // before it is parsed, and the parsing below expects a first segment of the
                    // form "Data Source=host,port".
                    string ConnectionString = MelvinixDataLib.BranchSecret.Reveal(bc.ConnectionString);
                    string dns = bc.DNSUrl;
                    bool blnIsOnline = false;
                    // Only an empty DNSUrl selects the direct-host branch; a null DNSUrl is not
                    // equal to "" and so takes the resolve path.
                    if (dns != "")
                    {
                        IPAddress ipAddress = null;
                        bool network = NETDNS.GetResolvedConnectionIPAddress(dns, out ipAddress);
                        if (network == true)
                        {
                            // Substring(12) removes the 12-character "Data Source=" prefix. For
                            // example, "Data Source=SRV01,1433;..." gives "SRV01,1433", which
                            // splits into host SRV01 and port 1433. A segment with no comma names
                            // SQL Server's default port, 1433; a non-numeric port throws here.
                            string srv = ConnectionString.Split(';')[0].Substring(12);
                            string[] server = srv.Split(',');
                            srv = server[0];
                            int prt = server.Length > 1 ? Convert.ToInt32(server[1]) : 1433;

                            blnIsOnline = NETDNS.IsServerOpen(ipAddress.ToString(), prt);

                            ConnectionString = BranchConnect.BuildConnectionString(ConnectionString, ipAddress);
                        }
                    }
                    else
                    {
                        string srv = ConnectionString.Split(';')[0].Substring(12);
                        string[] server = srv.Split(',');
                        srv = server[0];
                        int prt = server.Length > 1 ? Convert.ToInt32(server[1]) : 1433;

                        blnIsOnline = NETDNS.IsServerOpen(srv, prt);
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

    }
}
