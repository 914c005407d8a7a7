/*
 * Rewrites a SQL Server connection string so that its Data Source points at a given IP address and
 * keeps the original port.
 */
using System.Net;

namespace RalsaLix
{
    public static class BranchConnect
    {
        public static string BuildConnectionString(string ConnString, IPAddress ip)
        {

            string RecString = ConnString;
            string cmpIP = ip.ToString();
            string[] DBArr = ConnString.Split(';');
            string source = DBArr[0].Substring(12);
            string[] server = source.Split(',');
            source = server[0];
            // A Data Source without a port gives the address without one.
            string port = server.Length > 1 ? "," + server[1] : "";
            // If the host already matches the IP text, the input is returned unchanged. Otherwise
            // every segment after the first follows the new Data Source, as it was.
            if (source.CompareTo(cmpIP) != 0)
            {


                string DataSource = "Data Source=" + cmpIP + port + ";";
                RecString = DataSource + string.Join(";", DBArr, 1, DBArr.Length - 1);

            }
            return RecString;
        }
    }
}
