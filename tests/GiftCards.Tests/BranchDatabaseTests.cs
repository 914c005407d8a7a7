/*
 * Checks RalsaLix's gift card and branch calls against a database that the tests seed through the
 * DatabaseTest base class's Account, Transaction and Sql helpers, then asserts on what the calls
 * return. GC here is the alias for RalsaLix.GC, not System.GC. The network tests start
 * TcpListeners on the loopback and use Pending to see whether AutoUpdater.SyncALL and NETDNS
 * reached the address and port that stored connection strings point to.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using RalsaLix;
using Xunit;
using GC = RalsaLix.GC;

namespace GiftCards.Tests
{
    public class AccountTests : DatabaseTest
    {
        [Fact]
        public void AccountsAreFoundAndUpdatedInTheBranchDatabase()
        {
            // The lookup below fails for a time only ten milliseconds later, so the stored time
            // keeps its 250 ms and the match must be exact.
            DateTime processed = new DateTime(2026, 2, 1, 8, 30, 15, 250);
            // The second argument is the barcode and the third the branch: barcode 555 leads back
            // to A3.
            Account("A1", "0", "BR1", 100.25m, 20m, 80.25m);
            Account("A2", "0", "BR1");
            Account("A3", "555", "BR1");
            Account("A4", "0", "BR2");
            Transaction("A1", "Load", 100.25m, "BR1", processed);

            Assert.True(GC.IsAccountInDB("A1"));
            Assert.False(GC.IsAccountInDB("A9"));
            Assert.True(GC.IsAccountTransInDB("A1", processed, "Load", 100.25m));
            Assert.False(GC.IsAccountTransInDB("A1", processed.AddMilliseconds(10), "Load", 100.25m));
            Assert.False(GC.IsAccountTransInDB("A1", processed, "Load", 100.26m));
            Assert.Equal(2, GC.AccountsAvailableForLoading("BR1"));
            Assert.True(GC.IsBarcodeInDB("555"));
            Assert.False(GC.IsBarcodeInDB("556"));
            Assert.Equal("A3", GC.GetAccountNumberfromBarcode("555"));

            GC.UpdateAccountLoadValue("A1", 150.5m);
            GC.UpdateAccountDeductValue("A1", 45.75m);
            GC.UpdateAccountBalance("A1", 104.75m);
            Assert.Equal(150.5m, GC.GetAccountLoadValue("A1"));
            Assert.Equal(45.75m, GC.GetAccountDeductValue("A1"));
            Assert.Equal(104.75m, GC.GetAccountBalance("A1"));
            // A missing account is not signalled by a return value: reading throws
            // InvalidOperationException and updating throws NullReferenceException.
            Assert.Throws<InvalidOperationException>(() => GC.GetAccountBalance("A9"));
            Assert.Throws<NullReferenceException>(() => GC.UpdateAccountBalance("A9", 1m));
        }

        [Fact]
        public void BranchIdentityComesFromParametersAndTheDefaultBranch()
        {
            // The code is stored as br1 and read back as BR1, and IsMasterBranch matches hq
            // against HQ, so both ignore case. The master code and the count of three come from
            // rows the base class seeds.
            Sql("UPDATE Parameters SET FBranchCode = 'br1'");

            Assert.Equal("BR1", GC.GetBranchCode());
            Assert.Equal("HQ", GC.GetMasterBranchCode());
            Assert.True(GC.IsMasterBranch("hq"));
            Assert.False(GC.IsMasterBranch("BR1"));
            Assert.Equal(3, GC.BranchCount());

            // Once Parameters is empty and no GCBranches row is flagged DefaultBranch, both codes
            // come back null rather than throwing.
            Sql("DELETE FROM Parameters; UPDATE GCBranches SET DefaultBranch = 0");
            Assert.Null(GC.GetBranchCode());
            Assert.Null(GC.GetMasterBranchCode());
        }
    }

    public class BranchConnectionTests : DatabaseTest
    {
        /// <summary>
        /// Inserts one BranchConnections row built from concatenated text; a null isLocal stores
        /// NULL. Rows get IDs 1, 2 and 3 in insertion order, which the ID assertions rely on, and
        /// every row gets the same fixed LastUpdate.
        /// </summary>
        private static void Connection(string company, string code, bool? isLocal, string connectionString = "Data Source=srv,1433;Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5", string dns = "")
        {
            Sql("INSERT INTO BranchConnections (CompanyName, ConnectionString, DatabaseName, DNSUrl, BranchCode, IsLocal, LastUpdate) VALUES ('" + company + "', '" +
                connectionString + "', 'db', '" + dns + "', '" + code + "', " + (isLocal == null ? "NULL" : isLocal.Value ? "1" : "0") + ", '2026-01-01 00:00:00')");
        }

        [Fact]
        public void BranchListsFilterAndSortTheConnections()
        {
            Connection("south", "BR2", false);
            Connection("Head office", "HQ", true);
            Connection("North", "BR1", null);

            // GetBranchList upper-cases the names and GetBranchConnections keeps them as stored;
            // both sort by name.
            Assert.Equal(new[] { "HEAD OFFICE", "NORTH", "SOUTH" }, Branches.GetBranchList().Select(x => x.CompanyName));
            Assert.Equal(new[] { "Head office", "North", "south" }, Branches.GetBranchConnections().Select(x => x.CompanyName));
            // The default branch is the IsLocal = 1 row and the not-default list holds only the
            // IsLocal = 0 row. North, whose IsLocal is NULL, falls in neither, yet
            // GetLocalBranchConnections still finds it by its code BR1.
            Assert.Equal("HEAD OFFICE", Branches.GetDefaultBranch().Single().CompanyName);
            Assert.Equal(2, Branches.GetDefaultBranchConnections().Single().ID);
            Assert.Equal("south", Branches.GetBranchConnectionsNotDefault().Single().CompanyName);
            Assert.Equal(new[] { "Head office", "south" }, Branches.GetBranchConnectionsOther(3).Select(x => x.CompanyName));
            Assert.Equal("BR1", Branches.GetBranchConnections(3).Single().BranchCode);
            Assert.Empty(Branches.GetBranchConnections(9));
            Assert.Equal(3, Branches.GetLocalBranchConnections("BR1").Single().ID);
        }

        [Fact]
        public void LastUpdateIsReadAndStamped()
        {
            Connection("North", "BR1", false);
            Assert.Equal(new DateTime(2026, 1, 1), Branches.GetLastUpDate(1));

            DateTime before = DateTime.Now;
            Branches.UpdateLastUpdate(1);
            // The stamp is the local current time, checked to lie between one second before the
            // call and now. An unknown ID throws NullReferenceException.
            Assert.InRange(Branches.GetLastUpDate(1), before.AddSeconds(-1), DateTime.Now);
            Assert.Throws<NullReferenceException>(() => Branches.UpdateLastUpdate(7));
        }

        [Fact]
        public void SyncAllProbesEachBranchServerByHostOrByDnsName()
        {
            // byDefault takes port 1433, which the probe must use for a Data Source with no port,
            // so this test needs that port free. closedPort, one above byHost's, is taken to have
            // no listener, and SyncALL must carry on past that row.
            TcpListener byHost = new TcpListener(IPAddress.Loopback, 0), byName = new TcpListener(IPAddress.Loopback, 0), byDefault = new TcpListener(IPAddress.Loopback, 1433);
            byHost.Start();
            byName.Start();
            byDefault.Start();
            int closedPort = ((IPEndPoint)byHost.LocalEndpoint).Port + 1;
            Connection("0 default port", "BR0", false, "Data Source=127.0.0.1;Initial Catalog=db;Integrated Security=True");
            Connection("A by host", "BR1", false, "Data Source=127.0.0.1," + ((IPEndPoint)byHost.LocalEndpoint).Port + ";Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5");
            // This listener is reachable only through the row's DNSUrl, localhost, combined with
            // the port from its connection string.
            Connection("B by name", "BR2", false, "Data Source=branch2," + ((IPEndPoint)byName.LocalEndpoint).Port + ";Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5", "localhost");
            Connection("C closed", "BR3", false, "Data Source=127.0.0.1," + closedPort + ";Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5");

            AutoUpdater.SyncALL();

            // Pending is true once a connection attempt has reached a listener.
            Assert.True(byHost.Pending());
            Assert.True(byName.Pending());
            Assert.True(byDefault.Pending());
            byHost.Stop();
            byName.Stop();
            byDefault.Stop();
        }

        [Fact]
        public void ProbeAndResolveAnswerForRealServers()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // IsServerOpen is true while a listener holds the port and false once it stops.
            Assert.True(NETDNS.IsServerOpen("127.0.0.1", port));
            listener.Stop();
            Assert.False(NETDNS.IsServerOpen("127.0.0.1", port));

            IPAddress address;
            // localhost resolves to the IPv4 loopback. A name under .invalid never resolves, and
            // that gives false rather than an exception.
            Assert.True(NETDNS.GetResolvedConnectionIPAddress("localhost", out address));
            Assert.Equal(IPAddress.Loopback, address);
            Assert.False(NETDNS.GetResolvedConnectionIPAddress("no-such-host.invalid", out address));
        }

        [Fact]
        public void ConnectionStringIsPointedAtTheAddressKeepingPortAndSettings()
        {
            string stored = "Data Source=branch2,1533;Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5;Pooling=false";

            // Only the host in Data Source is replaced: the ,1533 port and every other keyword
            // stay in place and order. Without a port, none is added.
            Assert.Equal("Data Source=127.0.0.5,1533;Initial Catalog=db;User ID=u;Password=p;Connect Timeout=5;Pooling=false",
                BranchConnect.BuildConnectionString(stored, IPAddress.Parse("127.0.0.5")));
            Assert.Equal("Data Source=127.0.0.5;Initial Catalog=db;Integrated Security=True",
                BranchConnect.BuildConnectionString("Data Source=branch2;Initial Catalog=db;Integrated Security=True", IPAddress.Parse("127.0.0.5")));
            string same = "Data Source=127.0.0.5,1533;Initial Catalog=db";
            // A string that already points at the address comes back as the same instance.
            Assert.Same(same, BranchConnect.BuildConnectionString(same, IPAddress.Parse("127.0.0.5")));
        }
    }
}
