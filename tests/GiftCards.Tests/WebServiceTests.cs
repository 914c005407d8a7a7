/*
 * Calls each WebServiceClass method of the program against the gift card service that ServiceTest
 * runs. Each test checks both what a request changes on the service and what the client hands
 * back. Cards sets up loaded cards through the same client, so the cards come from the calls being
 * checked. Move builds the load and deduct requests.
 */
using System.Linq;
using RalsaLix;
using Xunit;

namespace GiftCards.Tests
{
    public class WebServiceTests : ServiceTest
    {
        /// <summary>
        /// Only the barcode names the card; the account number is left unset. The customer fields
        /// hold &amp; and #, so they must be encoded to arrive whole.
        /// </summary>
        private static RestClassesGC.LoadDeductTransaction Move(string barcode, double amount, string type)
        {
            return new RestClassesGC.LoadDeductTransaction { Barcode = barcode, Amount = amount, TransactionBranch = "BR2", TransTypeDesc = type, CustomerName = "Ann & Bob", CustomerContact = "#12" };
        }

        [Fact]
        public void CardBalanceGivesTheCardOrTheServiceMessage()
        {
            string barcode = Cards("BR1", 120)[0];

            RestClassesGC.CardBalance card = Run(() => WebServiceClass.GetCardBalance(barcode));
            // A found card reports Success. An unknown barcode gives no account number and a
            // message that names the barcode.
            Assert.Equal("Success", card.ErrorMessage);
            Assert.Equal(120, card.Balance);
            Assert.Equal("BR1", card.IssueBranch);

            RestClassesGC.CardBalance unknown = Run(() => WebServiceClass.GetCardBalance("nope"));
            Assert.Null(unknown.AccountNumber);
            Assert.Contains("nope", unknown.ErrorMessage);
        }

        [Fact]
        public void LoadAndDeductChangeTheCardAndARefusalLeavesItsMessage()
        {
            string barcode = Cards("BR1", 50)[0];

            // 50 + 25 = 75, and less 60 leaves 15. A successful call clears the last message. The
            // refused deduct of 16 leaves the card unchanged, with a message naming the balance,
            // 15.00.
            Assert.True(Run(() => WebServiceClass.LoadDeductCard(Move(barcode, 25, "Load"))));
            Assert.True(Run(() => WebServiceClass.LoadDeductCard(Move(barcode, 60, "Deduct"))));
            Assert.Equal("", WebServiceClass.LastLoadDeductMessage);
            Assert.False(Run(() => WebServiceClass.LoadDeductCard(Move(barcode, 16, "Deduct"))));
            Assert.Contains("15.00", WebServiceClass.LastLoadDeductMessage);

            RestClassesGC.CardBalance card = Run(() => WebServiceClass.GetCardBalance(barcode));
            Assert.Equal(new[] { 75.0, 60, 15 }, new[] { card.Load, card.Deduct, card.Balance });
            Assert.Equal("BR2", card.LastBranch);
        }

        [Fact]
        public void LoadDeductWithoutAnAnswerSaysSo()
        {
            // Nothing listens on port 5179, so the call fails with the client's own message.
            Sql("UPDATE WSUrls SET GiftcardURL = 'http://127.0.0.1:5179/GiftCard/'");

            Assert.False(Run(() => WebServiceClass.LoadDeductCard(Move("1", 5, "Load"))));
            Assert.Equal("No answer from the gift card service.", WebServiceClass.LastLoadDeductMessage);
        }

        [Fact]
        public void TransactionsAndClearingBalancesWithHistory()
        {
            string barcode = Cards("BR1", 40)[0];
            string account = Run(() => WebServiceClass.GetCardBalance(barcode)).AccountNumber;
            Run(() => WebServiceClass.LoadDeductCard(Move(barcode, 10, "Deduct")));

            // Rows come in order, Load then Deduct. After a clear that keeps history, the balance
            // is 0 and the rows show only when history is asked for.
            var transactions = Run(() => WebServiceClass.GetCardTransactions(account, false));
            Assert.Equal(new[] { "Load", "Deduct" }, transactions.Select(x => x.TransactionType));
            Assert.Equal("Ann & Bob", transactions[1].Customer);

            var cleared = Run(() => WebServiceClass.GetClearCardBalancesResp(WebServiceClass.CreateClearCardBalancesRequest(barcode, true)));
            Assert.Equal(RestClassesGC.CallStatusFlag.Success, cleared.CallStatusFlag);
            Assert.Equal(0, Run(() => WebServiceClass.GetCardBalance(barcode)).Balance);
            Assert.Empty(Run(() => WebServiceClass.GetCardTransactions(account, false)));
            Assert.Equal(2, Run(() => WebServiceClass.GetCardTransactions(account, true)).Count);
        }

        [Fact]
        public void RequestTextReachesTheServiceAsWritten()
        {
            // The branch and barcode hold & and +, which a query string would change unless
            // encoded. Each call finding the same card shows the text arrived as written.
            Assert.True(Run(() => WebServiceClass.CreateNewAccounts(1, "S&W")));
            string account = Run(() => WebServiceClass.GetAvailableAccountsList("S&W")).Single().AccountNumber;
            var load = new[] { new RestClassesGC.CardsLoadList { Branchcode = "S&W", accountNumber = account, Barcode = "GC+7" } }.ToList();
            Assert.True(Run(() => WebServiceClass.LoadBarcodesToAcc(load)));
            Assert.True(Run(() => WebServiceClass.CheckBarcodeUsed("GC+7")));
            Assert.Equal("GC+7", Run(() => WebServiceClass.GetCardBalance("GC+7")).Barcode);
            Assert.True(Run(() => WebServiceClass.LoadDeductCard(Move("GC+7", 10, "Load"))));
            Assert.Single(Run(() => WebServiceClass.GetCardTransactions(account, false)));
            var cleared = Run(() => WebServiceClass.GetClearCardBalancesResp(WebServiceClass.CreateClearCardBalancesRequest("GC+7", false)));
            Assert.Equal(RestClassesGC.CallStatusFlag.Success, cleared.CallStatusFlag);
        }

        [Fact]
        public void BranchListComesFromTheService()
        {
            var branches = Run(() => WebServiceClass.GetBranchList());
            // The branches come in the service's own order.
            Assert.Equal(new[] { "HQ", "BR1", "BR2" }, branches.Select(x => x.BranchCode));
        }

        [Fact]
        public void NewAccountsAreAvailableUntilTheyHoldABarcode()
        {
            Assert.True(Run(() => WebServiceClass.CreateNewAccounts(3, "BR2")));
            // Asking for zero accounts is refused.
            Assert.False(Run(() => WebServiceClass.CreateNewAccounts(0, "BR2")));
            var available = Run(() => WebServiceClass.GetAvailableAccountsList("BR2"));
            Assert.Equal(3, available.Count);

            var load = new[] { new RestClassesGC.CardsLoadList { Branchcode = "BR2", accountNumber = available[0].AccountNumber, Barcode = "777" } }.ToList();
            Assert.False(Run(() => WebServiceClass.CheckBarcodeUsed("777")));
            // Putting a barcode on an account takes it off the available list, from 3 to 2. The
            // same barcode cannot then be put on a second account.
            Assert.True(Run(() => WebServiceClass.LoadBarcodesToAcc(load)));
            Assert.True(Run(() => WebServiceClass.CheckBarcodeUsed("777")));
            Assert.Equal(2, Run(() => WebServiceClass.GetAvailableAccountsList("BR2")).Count);

            load[0].accountNumber = available[1].AccountNumber;
            Assert.False(Run(() => WebServiceClass.LoadBarcodesToAcc(load)));
        }
    }
}
