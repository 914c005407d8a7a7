/*
 * Checks how gift cards spent away from their issue branch are reconciled, using transactions
 * written straight to the database. GetReconListALL and GetReconListBranch list unreconciled rows
 * in a date window, each with a running balance per account. ProcessReconSummary keeps the away
 * rows of such a list, and UpdateTransactionRecon marks a list as reconciled. GetReconList builds
 * one settlement per account spent away and hands back the ids of the transactions it covers.
 * UpdateTransactionReconIDList marks those ids, so the next call finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalsaLix;
using Xunit;
using GC = RalsaLix.GC;

namespace GiftCards.Tests
{
    public class ReconciliationTests : DatabaseTest
    {
        private static readonly DateTime Day = new DateTime(2026, 4, 1, 9, 0, 0);

        /// <summary>
        /// Turns each row into "account branch amount balance" so a whole list, order included, can
        /// be checked with one Assert.Equal; the object cast lets it match the object[]
        /// expectations.
        /// </summary>
        private static IEnumerable<object> Rows(IEnumerable<GC.GCRecon> rows)
        {
            return rows.Select(x => (object)(x.AccountNumber + " " + x.TransactionBranch + " " + x.Amount + " " + x.Balance));
        }

        [Fact]
        public void ReconListWalksRunningBalancesOfCardsUsedAwayFromHome()
        {
            Account("A1", "9A1", "BR1");
            Transaction("A1", "Load", 100m, "BR1", Day);
            Transaction("A1", "Deduct", 30m, "BR2", Day.AddHours(1));
            Transaction("A1", "Deduct", 70m, "BR2", Day.AddHours(2));
            Account("A2", "9A2", "BR2");
            Transaction("A2", "Load", 50m, "BR2", Day);
            Transaction("A2", "Deduct", 50m, "BR2", Day.AddHours(1));

            List<GC.GCRecon> all = GC.GetReconListALL(Day, Day.AddDays(1), false);

            // A2 never leaves BR2 and is not listed. A1's running balance goes 100, then 100 - 30
            // = 70, then 70 - 70 = 0, and its home load is listed too.
            Assert.Equal(new object[] { "A1 BR1 100 100", "A1 BR2 -30 70", "A1 BR2 -70 0" }, Rows(all));
            // The summary keeps only the away rows. Its items are copied into GCRecon with the
            // account fixed to A1, so Rows can format them.
            Assert.Equal(new object[] { "A1 BR2 -30 70", "A1 BR2 -70 0" }, Rows(GC.ProcessReconSummary(all).Select(x => new GC.GCRecon { AccountNumber = "A1", TransactionBranch = x.TransactionBranch, Amount = x.Amount, Balance = x.Balance })));
            // The branch filter follows the issue branch: A1 is listed under BR1, where it was
            // issued, not under BR2, where it was spent.
            Assert.Empty(GC.GetReconListBranch(Day, Day.AddDays(1), false, "BR2"));
            Assert.Equal(3, GC.GetReconListBranch(Day, Day.AddDays(1), false, "BR1").Count);
            Assert.Empty(GC.GetReconListALL(Day.AddHours(3), Day.AddDays(1), false));

            // Once marked, the rows drop out of the unreconciled list (false) and show only when
            // reconciled rows are asked for (true).
            GC.UpdateTransactionRecon(all);
            Assert.Empty(GC.GetReconListALL(Day, Day.AddDays(1), false));
            Assert.Equal(3, GC.GetReconListALL(Day, Day.AddDays(1), true).Count);
        }

        [Fact]
        public void ReconListLeavesOutRowsBeforeAReturnHomeAndStopsOnASpentCard()
        {
            // A1 goes to BR2 and then comes home. The BR2 row is dropped, but its 30 still counts
            // in the balance: 100 - 30 - 20 = 50.
            Account("A1", "9A1", "BR1");
            Transaction("A1", "Load", 100m, "BR1", Day);
            Transaction("A1", "Deduct", 30m, "BR2", Day.AddHours(1));
            Transaction("A1", "Deduct", 20m, "BR1", Day.AddHours(2));
            Account("A2", "9A2", "BR1");
            // A2 is spent down to 0 at BR2, so its later BR3 deduct is not listed.
            Transaction("A2", "Load", 50m, "BR1", Day);
            Transaction("A2", "Deduct", 50m, "BR2", Day.AddHours(1));
            Transaction("A2", "Deduct", 10m, "BR3", Day.AddHours(2));

            Assert.Equal(new object[] { "A1 BR1 100 100", "A1 BR1 -20 50", "A2 BR1 50 50", "A2 BR2 -50 0" },
                Rows(GC.GetReconListALL(Day, Day.AddDays(1), false).OrderBy(x => x.AccountNumber)));
        }

        [Fact]
        public void SettlementCoversTheAwayDeductsAndMarksThemReconciled()
        {
            // Two home loads make 150, and deducts of 100 at BR2 and 50 at BR3 spend it. The
            // settlement carries balance 150, deducts -150, and the branch and time of the last
            // deduct; the ids cover all four rows.
            Account("A1", "9A1", "BR1", lastBranch: "BR2");
            Transaction("A1", "Load", 100m, "BR1", Day);
            Transaction("A1", "Load", 50m, "BR1", Day.AddHours(1));
            Transaction("A1", "Deduct", 100m, "BR2", Day.AddHours(2));
            Transaction("A1", "Deduct", 50m, "BR3", Day.AddHours(3));
            // A2 is only used at home. GetReconList marks its load reconciled itself, with a date,
            // and makes no settlement for it.
            Account("A2", "9A2", "BR2", lastBranch: "BR2");
            Transaction("A2", "Load", 80m, "BR2", Day);

            List<int> ids;
            GC.GCReconFin settlement = GC.GetReconList(out ids).Single();

            Assert.Equal("A1", settlement.AccountNumber);
            Assert.Equal(150, settlement.TransBalance);
            Assert.Equal(-150, settlement.DeductValue);
            Assert.Equal("BR3", settlement.TransactionBranch);
            Assert.Equal(Day.AddHours(3), settlement.LastDateProcessed);
            Assert.Equal(4, ids.Count);
            using (GCLINQDataContext db = new GCLINQDataContext())
            {
                GCTransaction homeOnly = db.GCTransactions.Single(x => x.AccountNumber == "A2");
                Assert.True(homeOnly.BranchRecon);
                Assert.NotNull(homeOnly.DateReconned);
            }

            // Marking the handed-back ids leaves nothing to settle, and the out list comes back
            // empty as well.
            GC.UpdateTransactionReconIDList(ids);
            Assert.Empty(GC.GetReconList(out ids));
            Assert.Empty(ids);
        }

        [Fact]
        public void ListsRaiseTheFailureInsteadOfReturningWhatTheyHad()
        {
            Account("A1", "9A1", "BR1", lastBranch: "BR2");
            Transaction("A1", "Load", 100m, "BR1", Day);
            Transaction("A1", "Deduct", 100m, "BR2", Day.AddHours(1));
            Account("A2", "9A2", "BR1");
            Transaction("A2", "Load", 50m, "BR1", Day);
            // An account with no last branch makes GetReconList throw NullReferenceException
            // instead of skipping the account.
            Sql("UPDATE GCAccounts SET LastBranchActivity = NULL WHERE AccountNumber = 'A2'");

            List<int> ids;
            Assert.Throws<NullReferenceException>(() => GC.GetReconList(out ids));

            // Without the transactions table, both listing methods pass on the database error
            // instead of returning a partial list.
            Sql("DROP TABLE GCTransactions");
            Assert.ThrowsAny<Exception>(() => GC.GetReconListALL(Day, Day.AddDays(1), false));
            Assert.ThrowsAny<Exception>(() => GC.GetReconListBranch(Day, Day.AddDays(1), false, "BR1"));
        }

        [Fact]
        public void SettlementClosesBeforeAReload()
        {
            Account("A1", "9A1", "BR1", lastBranch: "BR2");
            Transaction("A1", "Load", 100m, "BR1", Day);
            Transaction("A1", "Deduct", 40m, "BR2", Day.AddHours(1));
            // The settlement ends at the away deduct: balance 100 and deduct -40, dated at that
            // deduct. The later reload of 20 is left out.
            Transaction("A1", "Load", 20m, "BR1", Day.AddHours(2));

            List<int> ids;
            GC.GCReconFin settlement = GC.GetReconList(out ids).Single();

            Assert.Equal(100, settlement.TransBalance);
            Assert.Equal(-40, settlement.DeductValue);
            Assert.Equal(Day.AddHours(1), settlement.LastDateProcessed);
        }
    }
}
