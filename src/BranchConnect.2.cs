using System.Net;

namespace RalsaLix
{
    public static class BranchConnect
    {

        /// <summary>
        /// Returns the connection string pointed at the given address, or the input unchanged when
        /// its host already matches.
        /// </summary>
        public static string BuildConnectionString(string ConnString, IPAddress ip)
        {
            string ConnStringBase = ConnString;
            string ipAdds = ip.ToString();
            string[] data = ConnString.Split(';');
            string ip2 = data[0].Substring(12);
            string[] portAdd = ip2.Split(',');
            ip2 = portAdd[0];
            string port = portAdd[1];
            // Plain string comparison, so a host name that resolves to this same address still
            // counts as different and the string is rebuilt.
            int pos = ip2.CompareTo(ipAdds);
            if (pos != 0)
            {
                //new server conn string
                string ipPort = "Data Source=" + ipAdds + "," + port + ";";
                // Keeps exactly the four segments after the data source and drops any further
                // ones; fewer than five segments throws.
                string FullString = ipPort + data[1].ToString() + ";" + data[2].ToString() + ";" + data[3].ToString() + ";" + data[4].ToString();
                ConnStringBase = FullString;
            }
            return ConnStringBase;
        }


    }
}
