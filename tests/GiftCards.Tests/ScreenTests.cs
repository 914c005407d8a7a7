/*
 * Drives two screens on the test's own thread through the Ui helpers. The card sales screen
 * deducts one amount from a row of cards, one card after another, against the gift card service
 * that ServiceTest runs. The GC sales analysis screen and GetGCAccountSales give loaded cards
 * numbered GC lines with headers, payments and journals. Any click that opens a modal box needs
 * Ui.Answer armed before it and Ui.Pump after it. Results are checked through WebServiceClass, the
 * database, and the sms.log file in the working directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixDataLib;
using RalsaLix;
using Xunit;
using GC = RalsaLix.GC;

namespace GiftCards.Tests
{
    public class CardSalesScreenTests : ServiceTest
    {
        /// <summary>
        /// Ui.Start comes first, so the form is built under a WinForms synchronization context and
        /// its async work resumes on this thread while Ui.Pump runs messages. The cards are added
        /// before Show, and the screen offers the first of them.
        /// </summary>
        private static frmCardSales Open(decimal amount, params GC.GCBarcode[] cards)
        {
            Ui.Start();
            frmCardSales screen = new frmCardSales { Amount = amount, CustName = "Ann Lee", CustCell = "0821234567", CustMail = "ann@example.com" };
            screen.Barcodes.AddRange(cards);
            screen.Show();
            return screen;
        }

        private static void Deduct(frmCardSales screen, Func<bool> done)
        {
            // Answer is armed before the click so the box is caught even if the click only returns
            // once the box is closed. The wait needs both the Deduct Account caption and the
            // caller's own end state.
            Func<string> caption = Ui.Answer(screen, DialogResult.Yes);
            Ui.Field<SimpleButton>(screen, "btnDeduct").PerformClick();
            Ui.Pump(() => caption() == "Deduct Account" && done());
        }

        [Fact]
        public void DeductsTheAmountCardByCardWithAnSmsForEach()
        {
            // The log is deleted first, so the line count below covers only this test's deducts.
            string sms = Path.Combine(Environment.CurrentDirectory, "sms.log");
            File.Delete(sms);
            string[] barcodes = Cards("BR1", 100.5, 80);
            // The screen is asked for 150 over cards of 100.5 and 80. The first card offers its
            // whole balance, 100.5, as the amount.
            frmCardSales screen = Open(150m, new GC.GCBarcode { Barcode = barcodes[0], Balance = 100.5 }, new GC.GCBarcode { Barcode = barcodes[1], Balance = 80 });
            CalcEdit amount = Ui.Field<CalcEdit>(screen, "ceAmount");
            Ui.Pump(() => Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
            Assert.Equal("BR1", Ui.Field<TextEdit>(screen, "txtCurrentBranch").Text);
            Assert.Equal(barcodes[0], Ui.Field<TextEdit>(screen, "txtBarcode").Text);
            Assert.Equal(100.5m, amount.Value);

            // After the first deduct, the second card comes up with the rest, 150 - 100.5 = 49.5,
            // and the first card is empty.
            Deduct(screen, () => Ui.Field<TextEdit>(screen, "txtBarcode").Text == barcodes[1]);
            Assert.Equal(49.5m, amount.Value);
            Assert.Equal(0, Run(() => WebServiceClass.GetCardBalance(barcodes[0])).Balance);

            // The second deduct leaves 80 - 49.5 = 30.5 on the second card, and only Close stays
            // enabled. Each deduct wrote one SMS line; the second holds the cell number, GC and
            // the customer name, separated by tabs.
            Deduct(screen, () => Ui.Field<SimpleButton>(screen, "btnClose").Enabled);
            Assert.False(Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
            Assert.Equal(30.5, Run(() => WebServiceClass.GetCardBalance(barcodes[1])).Balance);
            string[] messages = File.ReadAllLines(sms);
            Assert.Equal(2, messages.Length);
            Assert.Contains(barcodes[0], messages[0]);
            Assert.Contains("0821234567\tGC\tAnn Lee", messages[1]);
            screen.Close();
        }

        /// <summary>
        /// Clicks Deduct, answers Yes, then waits for the Failure box that has to follow and answers it.
        /// </summary>
        private static void DeductToFailure(frmCardSales screen)
        {
            // The confirm box must be answered before the second Answer is armed. Answer takes the
            // first modal form other than the screen, so armed earlier it would catch the confirm
            // box again.
            Func<string> confirm = Ui.Answer(screen, DialogResult.Yes);
            Ui.Field<SimpleButton>(screen, "btnDeduct").PerformClick();
            Ui.Pump(() => confirm() != null);
            Func<string> failure = Ui.Answer(screen, DialogResult.OK);
            Ui.Pump(() => failure() != null);
            Assert.Equal("Failure", failure());
        }

        [Fact]
        public void RefusedDeductStaysOnTheCardAndAnUnreadableNextCardLeavesOnlyClose()
        {
            string sms = Path.Combine(Environment.CurrentDirectory, "sms.log");
            File.Delete(sms);
            // The card holds 60 but the screen was told 100, so the first deduct is refused. The
            // service message names the real balance as 60.00, the card stays offered, and no SMS
            // is written.
            string barcode = Cards("BR1", 60)[0];
            frmCardSales screen = Open(100m, new GC.GCBarcode { Barcode = barcode, Balance = 100 }, new GC.GCBarcode { Barcode = "12345", Balance = 40 });
            CalcEdit amount = Ui.Field<CalcEdit>(screen, "ceAmount");
            Ui.Pump(() => Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);

            DeductToFailure(screen);
            Assert.Contains("60.00", WebServiceClass.LastLoadDeductMessage);
            Assert.Equal(barcode, Ui.Field<TextEdit>(screen, "txtBarcode").Text);
            Assert.True(Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
            Assert.True(Ui.Field<SimpleButton>(screen, "btnClose").Enabled);
            Assert.False(File.Exists(sms));

            // With the amount cut to 60, the deduct goes through and empties the card. The Failure
            // box that follows comes from reading the next card, which the service does not know,
            // so only Close is left.
            amount.Value = 60m;
            DeductToFailure(screen);
            Assert.Equal(0, Run(() => WebServiceClass.GetCardBalance(barcode)).Balance);
            Assert.Single(File.ReadAllLines(sms));
            Assert.False(Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
            Assert.True(Ui.Field<SimpleButton>(screen, "btnClose").Enabled);
            screen.Dispose();
        }

        /// <summary>
        /// Stands between the program and the service stand-in and passes every call on, until a
        /// deduct has gone through; after that it answers balance reads with the given status and body.
        /// </summary>
        private static HttpListener Relay(HttpStatusCode status, string body)
        {
            // The program is pointed at the relay's port 5180; forwarded calls go on to port 5178,
            // where ServiceTest started the service.
            Sql("UPDATE WSUrls SET GiftcardURL = 'http://127.0.0.1:5180/GiftCard/'");
            HttpListener relay = new HttpListener();
            relay.Prefixes.Add("http://127.0.0.1:5180/");
            relay.Start();
            bool deducted = false;
            Task.Run(() =>
            {
                while (relay.IsListening)
                {
                    HttpListenerContext context = relay.GetContext();
                    string url = context.Request.RawUrl;
                    byte[] reply = Encoding.UTF8.GetBytes(body);
                    // After a deduct, a balance read gets the given status with the given body,
                    // and with OK that body goes out as a 200 reply. Every other call is fetched
                    // from the service and passed back as it came.
                    if (deducted && url.Contains("CardBalanceRequest"))
                        context.Response.StatusCode = (int)status;
                    else
                        reply = new WebClient().DownloadData("http://127.0.0.1:5178" + url);
                    // The flag is set after the reply is chosen, so the deduct request itself
                    // still reaches the service. Once true, it stays true.
                    deducted |= url.Contains("LoadDeductCardRequest");
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            });
            return relay;
        }

        [Fact]
        public void DeductedCardIsNotOfferedAgainWhenItsBalanceCannotBeReadBack()
        {
            string[] barcodes = Cards("BR1", 100, 100);
            // Two cases, each on a card of its own: the balance read after the deduct gets either
            // a 200 reply with the body or a 503.
            foreach (var answer in new[] { Tuple.Create(barcodes[0], HttpStatusCode.OK), Tuple.Create(barcodes[1], HttpStatusCode.ServiceUnavailable) })
            {
                using (HttpListener relay = Relay(answer.Item2, "{\"CallStatusFlag\":1,\"Message\":\"Busy\"}"))
                {
                    frmCardSales screen = Open(30m, new GC.GCBarcode { Barcode = answer.Item1, Balance = 100 });
                    Ui.Pump(() => Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);

                    DeductToFailure(screen);
                    // Either way the card cannot be read back, so the screen offers no second
                    // deduct and leaves only Close.
                    Assert.False(Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
                    Assert.True(Ui.Field<SimpleButton>(screen, "btnClose").Enabled);
                    screen.Dispose();
                }
                // With the relay closed, the program is pointed back at the service, where the
                // card shows exactly one deduct: 100 - 30 = 70.
                Sql("UPDATE WSUrls SET GiftcardURL = 'http://127.0.0.1:5178/GiftCard/'");
                Assert.Equal(70, Run(() => WebServiceClass.GetCardBalance(answer.Item1)).Balance);
            }
        }

        [Fact]
        public void UnknownCardShowsTheServiceMessageAndLeavesOnlyClose()
        {
            // The service does not know this barcode, so the Failure box opens as soon as the
            // screen reads the card. The stored balance reply keeps a message that names the
            // barcode.
            frmCardSales screen = Open(20m, new GC.GCBarcode { Barcode = "12345", Balance = 50 });
            Func<string> caption = Ui.Answer(screen, DialogResult.OK);
            Ui.Pump(() => caption() != null);
            Assert.Equal("Failure", caption());
            Assert.Contains("12345", Ui.Field<RestClassesGC.CardBalance>(screen, "cardBalance").ErrorMessage);
            Assert.False(Ui.Field<SimpleButton>(screen, "btnDeduct").Enabled);
            Assert.True(Ui.Field<SimpleButton>(screen, "btnClose").Enabled);
            screen.Dispose();
        }
    }

    public class GCSalesTests : DatabaseTest
    {
        private static readonly DateTime SaleDate = new DateTime(2026, 3, 2, 10, 0, 0);

        /// <summary>
        /// A card sold at the user's branch: its account, its Load transaction and its GC line.
        /// </summary>
        private static void Sale(string account, decimal amount, string branch = "BR1")
        {
            // The account is issued, last used and loaded at one branch, with last type 1. The GC
            // line holds only the account and amount; GetGCAccountSales fills in its number and
            // header.
            Account(account, "9" + account, branch, amount, 0, amount, branch, "1", SaleDate);
            Transaction(account, "Load", amount, branch, SaleDate);
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                db.GCLines.InsertOnSubmit(new GCLine { AccountNumber = account, LoadAmout = (double)amount });
                db.SubmitChanges();
            }
        }

        [Fact]
        public void LoadAccountsListsSalesOfTheUsersAndMasterBranchAndGivesLinesAHeader()
        {
            Sale("A1", 100m);
            // A2 was last active at HQ and A3 at BR2. A4 is at BR1 but has last type 2 and nothing
            // left. Only A1 and A2 are listed.
            Account("A2", "9A2", "BR2", 50, 0, 50, "HQ");
            Account("A3", "9A3", "BR2", 70, 0, 70, "BR2");
            Account("A4", "9A4", "BR1", 70, 70, 0, "BR1", "2");
            Ui.Start();
            frmAnalizeGCSales screen = new frmAnalizeGCSales();
            screen.Show();

            Ui.Field<SimpleButton>(screen, "btnLoad").PerformClick();

            var listed = (List<GCAccount>)Ui.Field<BindingSource>(screen, "bsGCAccount").DataSource;
            Assert.Equal(new[] { "A1", "A2" }, listed.Select(x => x.AccountNumber).OrderBy(x => x));
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                // Loading also numbered the open line GC000001 from the number pool. It gave the
                // line a header dated at the load, totalled from the line, and named after the
                // load's customer.
                GCLine line = db.GCLines.Single();
                Assert.Equal("GC000001", line.GCNumber);
                Assert.Equal(SaleDate, line.GCHeader.GCDate);
                Assert.Equal(100, line.GCHeader.Total);
                Assert.Equal("Ann Lee", line.GCHeader.CustomerName);
            }
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                Assert.True(db.NumberPoolItems.Single(x => x.Number == "GC000001").Used);
            }
            screen.Dispose();
        }

        [Fact]
        public void HeaderWithoutPaymentGetsOnePaymentAndJournalAcrossRuns()
        {
            Sale("A1", 100m);
            // Three runs over the same sale still leave one cash payment of 100 by ADMIN and one
            // journal entry.
            GC.GetGCAccountSales("BR1", "HQ");
            GC.GetGCAccountSales("BR1", "HQ");
            GC.GetGCAccountSales("BR1", "HQ");

            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                Payment payment = db.Payments.Single();
                Assert.Equal("GC000001", payment.DocNumber);
                Assert.Equal(100, payment.Cash);
                Assert.Equal(0, payment.CreditCard);
                Assert.Equal("ADMIN", payment.UserName);
                Assert.Equal(100, db.CustJournals.Single().Amount);
            }
        }

        [Fact]
        public void AuditRowsGiveThePaymentMethodAndUser()
        {
            Sale("A1", 100m);
            Sale("A2", 50m);
            // This first run numbers the sales GC000001 and GC000002, which the audit rows below
            // must name. The payments checked come from the run after the rows are inserted.
            GC.GetGCAccountSales("BR1", "HQ");
            // SQL Server's STUFF gives NULL for a start past the text, so the audit query's Remove(32)
            // finds only values longer than 32 characters.
            string amount = "100.000000000000000000000000000000", amount2 = "50.000000000000000000000000000000";
            Sql("INSERT INTO AuditTrailTA (DateAndTime, UserName, ObjectType, ObjectID, ActionType, NewValue) VALUES " +
                "('2026-03-02 09:58:00', 'MARY', 'Payment', 'GC000001', 'PaymentAmountDue', '" + amount + "'), " +
                "('2026-03-02 09:58:00', 'MARY', 'Payment', 'GC000001', 'TakeCreditCard', '" + amount + "'), " +
                "('2026-03-02 09:59:00', 'JOE', 'Payment', 'GC000002', 'PaymentAmountDue', '" + amount2 + "')");

            GC.GetGCAccountSales("BR1", "HQ");

            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                // GC000001 has a TakeCreditCard row, so it is paid by card; GC000002 has only
                // PaymentAmountDue and is paid in cash. Each payment carries the user of its audit
                // rows.
                Payment payment = db.Payments.Single(x => x.DocNumber == "GC000001");
                Assert.Equal(100, payment.CreditCard);
                Assert.Equal(0, payment.Cash);
                Assert.Equal("MARY", payment.UserName);
                Payment withoutTake = db.Payments.Single(x => x.DocNumber == "GC000002");
                Assert.Equal(50, withoutTake.Cash);
                Assert.Equal("JOE", withoutTake.UserName);
            }
        }

        [Fact]
        public void LaterLoadOfTheSameAmountIsMatchedOnlyPastTheLastHeader()
        {
            Sale("A1", 100m);
            GC.GetGCAccountSales("BR1", "HQ");
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                db.GCLines.InsertOnSubmit(new GCLine { AccountNumber = "A1", LoadAmout = 100 });
                db.SubmitChanges();
            }

            // The only load of 100 is already matched by the first header, so the new line gets no
            // header yet.
            GC.GetGCAccountSales("BR1", "HQ");
            Assert.Equal(1, new GCLINQDataContext().GCHeaders.Count());

            // Two new loads of 100 come after the header. The second line is numbered GC000002 and
            // takes the customer of the later load, the one at ten minutes.
            Transaction("A1", "Load", 100m, "BR1", SaleDate.AddMinutes(3));
            Transaction("A1", "Load", 100m, "BR1", SaleDate.AddMinutes(10), customer: "Bob");
            GC.GetGCAccountSales("BR1", "HQ");
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                GCLine second = db.GCLines.OrderBy(x => x.GCLineID).ToList()[1];
                Assert.Equal("GC000002", second.GCNumber);
                Assert.Equal("Bob", second.GCHeader.CustomerName);
            }
        }
    }
}
