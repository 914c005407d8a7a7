/*
 * Rewrites a SQL Server connection string so that its Data Source points at a given IP address and
 * keeps the original port.
 */
using RalsaLix;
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
            string port = server[1];
            // If the host already matches the IP text, the input is returned unchanged. Otherwise
            // only segments 1 to 4 follow the new Data Source, so the input needs at least five
            // ';'-separated segments, and any segments after the fifth are dropped.
            if (source.CompareTo(cmpIP) != 0)
            {


                string DataSource = "Data Source=" + cmpIP + "," + port + ";";
                RecString = DataSource + DBArr[1].ToString() + ";" + DBArr[2].ToString() + ";" + DBArr[3].ToString() + ";" + DBArr[4].ToString();

            }
            return RecString;
        }
    }
}
