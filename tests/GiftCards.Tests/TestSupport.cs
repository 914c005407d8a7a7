using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using RalsaLix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GiftCards.Tests
{
    /// <summary>
    /// Every test starts on a fresh stand-in database, made from the schema files that ship with the
    /// program and its stand-ins.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        protected DatabaseTest()
        {
            string file = Path.Combine(Folder, "branch.sdf");
            File.Delete(file);
            Sql(File.ReadAllText(Path.Combine(Folder, "schema.sql")) + File.ReadAllText(Path.Combine(Folder, "stubs-schema.sql")));
        }

        protected static void Sql(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "branch.sdf")))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        protected static void Account(string number, string barcode, string issueBranch, decimal load = 0, decimal deduct = 0, decimal balance = 0,
                                      string lastBranch = null, string lastType = "1", DateTime? lastDate = null)
        {
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                db.GCAccounts.InsertOnSubmit(new GCAccount
                {
                    AccountNumber = number, Currency = "ZAR", Barcode = barcode, IssueBranch = issueBranch, LoadValue = load, DeductValue = deduct,
                    Balance = balance, LastBranchActivity = lastBranch ?? issueBranch, LastTransType = lastType, LastTransactionDate = lastDate ?? DateTime.Now
                });
                db.SubmitChanges();
            }
        }

        protected static void Transaction(string account, string type, decimal amount, string branch, DateTime date, string customer = "Ann Lee")
        {
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                db.GCTransactions.InsertOnSubmit(new GCTransaction
                {
                    AccountNumber = account, TransTypeDesc = type, CurrencyCode = "ZAR", Amount = amount, TransactionBranch = branch,
                    DateProcessed = date, TransactionDate = date, CustomerName = customer, CustomerContact = "0821234567"
                });
                db.SubmitChanges();
            }
        }
    }

    /// <summary>
    /// Runs the gift card service stand-in for the length of one test, on a port of its own that
    /// the database's WSUrls row is pointed at.
    /// </summary>
    public abstract class ServiceTest : DatabaseTest, IDisposable
    {
        private readonly Process service;

        protected ServiceTest()
        {
            Sql("UPDATE WSUrls SET GiftcardURL = 'http://127.0.0.1:5178/GiftCard/'");
            service = Process.Start(new ProcessStartInfo("mono", "GiftCardService.exe 5178")
            {
                WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true
            });
            service.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            service.Kill();
            service.WaitForExit();
        }

        /// <summary>
        /// Runs an async call of the program off the test's thread and waits for it.
        /// </summary>
        protected static T Run<T>(Func<Task<T>> call)
        {
            return Task.Run(call).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Creates new accounts for the branch through the program's own client, puts a barcode on
        /// each and loads the given amount onto it; returns the barcodes.
        /// </summary>
        protected static string[] Cards(string branch, params double[] loads)
        {
            Assert.True(Run(() => WebServiceClass.CreateNewAccounts(loads.Length, branch)));
            var accounts = Run(() => WebServiceClass.GetAvailableAccountsList(branch));
            string[] barcodes = accounts.Select(x => "9" + x.AccountNumber).ToArray();
            Assert.True(Run(() => WebServiceClass.LoadBarcodesToAcc(accounts.Select(x => new RestClassesGC.CardsLoadList { Branchcode = branch, accountNumber = x.AccountNumber, Barcode = "9" + x.AccountNumber }).ToList())));
            for (int i = 0; i < loads.Length; i++)
            {
                var load = new RestClassesGC.LoadDeductTransaction { AccountNumber = accounts[i].AccountNumber, Barcode = barcodes[i], Amount = loads[i], TransactionBranch = branch, TransTypeDesc = "Load" };
                Assert.True(Run(() => WebServiceClass.LoadDeductCard(load)));
            }
            return barcodes;
        }
    }

    /// <summary>
    /// Drives a screen on the test's thread: pumps its messages and answers its message boxes.
    /// </summary>
    internal static class Ui
    {
        public static void Start()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public static void Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(10))
            {
                Assert.True(DateTime.Now < end, "the screen did not get there in time");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Answers the next message box that opens over the screen; returns its caption.
        /// </summary>
        public static Func<string> Answer(Form screen, DialogResult answer)
        {
            string caption = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != screen && x.Modal);
                if (box == null) return;
                timer.Stop();
                caption = box.Text;
                box.DialogResult = answer;
            };
            timer.Start();
            return () => caption;
        }

        public static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(screen);
        }
    }
}
