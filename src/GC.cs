/*
 * Gift-card account data access over LINQ to SQL. Each lookup or update opens its own
 * GCLINQDataContext, queries GCAccounts, GCTransactions, GCBranches or Parameters, and disposes
 * it, so each update commits on its own with no shared transaction. The reconciliation methods
 * read transactions made at a branch other than the card's issue branch and sign them so deducts
 * are negative. They then build running balances or settlement totals and return report rows. The
 * Update methods set BranchRecon on chosen TransIDs, which drops those rows from later reads that
 * filter on BranchRecon being false. GetGCAccountSales links gift-card lines to headers and writes
 * missing payment and journal records through the financial and number-pool helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvinixDataLib;
using System.Data;
namespace RalsaLix
{
    /// <summary>
    /// Static, with no state except the two public static lists near the end; no method here
    /// depends on an earlier call leaving state behind.
    /// </summary>
    public static class GC
    {

        #region Proper Methods
        /// <summary>
        /// True when at least one GCAccounts row has exactly this AccountNumber; several matching
        /// rows still give true.
        /// </summary>
        public static bool IsAccountInDB(string _ID)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                GCAccount _GCAccount = a.GCAccounts.Where(acc => acc.AccountNumber == _ID).FirstOrDefault();
                return (_GCAccount != null);
            }
        }

        /// <summary>
        /// All four values must match exactly, DateProcessed included with its time part, so the
        /// same amount and type on the same day at another time counts as a different transaction.
        /// </summary>
        public static bool IsAccountTransInDB(string _ID, DateTime _DateProcessed, string _TransTypeDesc, decimal Amount)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                GCTransaction _GCAccountTrans = a.GCTransactions.Where(accTrans => accTrans.AccountNumber == _ID &&
                                                                                  accTrans.DateProcessed == _DateProcessed &&
                                                                                  accTrans.TransTypeDesc == _TransTypeDesc &&
                                                                                  accTrans.Amount == Amount).FirstOrDefault();
                return (_GCAccountTrans != null);
            }
        }

        /// <summary>
        /// Counts the accounts issued by SelectedBranch whose Barcode is the string "0" and returns
        /// the count as a double; an unknown branch gives 0.
        /// </summary>
        public static double AccountsAvailableForLoading(string SelectedBranch)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var _TotalAcc =
                            (from acc in a.GCAccounts
                             where acc.Barcode == "0" &&
                                acc.IssueBranch == SelectedBranch
                             select acc).Count();
                return (double)_TotalAcc;
            }
        }

        /// <summary>
        /// True when any account carries this barcode; GetAccountNumberfromBarcode needs exactly
        /// one such account.
        /// </summary>
        public static bool IsBarcodeInDB(string _Barcode)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                GCAccount _GCAccount = a.GCAccounts.Where(acc => acc.Barcode == _Barcode).FirstOrDefault();
                return (_GCAccount != null);
            }
        }

        /// <summary>
        /// Single throws when no account, or more than one, has the number, so callers must pass a
        /// number that exists once, for example one confirmed by IsAccountInDB.
        /// </summary>
        public static decimal GetAccountLoadValue(string _AccountNumber)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var _LoadValue =
                                (from acc in a.GCAccounts
                                 where acc.AccountNumber == _AccountNumber
                                 select acc.LoadValue).Single();
                return _LoadValue;
            }
        }

        /// <summary>
        /// Fetches the first matching tracked account, replaces LoadValue and commits at once. The
        /// account must exist: with no match upd is null and the assignment throws before
        /// SubmitChanges, so nothing is saved.
        /// </summary>
        public static void UpdateAccountLoadValue(string _AccountNumber, decimal NewLoadValue)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var upd = a.GCAccounts.Where(x => x.AccountNumber == _AccountNumber).FirstOrDefault();
                upd.LoadValue = NewLoadValue;
                a.SubmitChanges();
            }
        }

        /// <summary>
        /// Same Single rule as GetAccountLoadValue: a missing or repeated account number throws.
        /// </summary>
        public static decimal GetAccountDeductValue(string _AccountNumber)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var _DeductValue =
                                (from acc in a.GCAccounts
                                 where acc.AccountNumber == _AccountNumber
                                 select acc.DeductValue).Single();
                return _DeductValue;
            }
        }

        /// <summary>
        /// Same pattern as UpdateAccountLoadValue: the account must exist, and the change commits
        /// immediately in its own context.
        /// </summary>
        public static void UpdateAccountDeductValue(string _AccountNumber, decimal NewDeductValue)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var upd = a.GCAccounts.Where(x => x.AccountNumber == _AccountNumber).FirstOrDefault();
                upd.DeductValue = NewDeductValue;
                a.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns the stored Balance column, not a sum of transactions; Single throws on a missing
        /// or repeated account.
        /// </summary>
        public static decimal GetAccountBalance(string _AccountNumber)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var _Balance =
                                (from acc in a.GCAccounts
                                 where acc.AccountNumber == _AccountNumber
                                 select acc.Balance).Single();
                return _Balance;
            }
        }

        /// <summary>
        /// Single throws when the barcode is absent or shared by several accounts; IsBarcodeInDB
        /// can check for presence first.
        /// </summary>
        public static string GetAccountNumberfromBarcode(string _Barcode)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var _Number =
                                (from acc in a.GCAccounts
                                 where acc.Barcode == _Barcode
                                 select acc.AccountNumber).Single();
                return _Number;
            }
        }

        /// <summary>
        /// Overwrites the stored balance with NewBalance rather than adding to it; the account must
        /// exist or the assignment throws.
        /// </summary>
        public static void UpdateAccountBalance(string _AccountNumber, decimal NewBalance)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                var upd = a.GCAccounts.Where(x => x.AccountNumber == _AccountNumber).FirstOrDefault();
                upd.Balance = NewBalance;
                a.SubmitChanges();
            }
        }

        /// <summary>
        /// Takes FBranchCode from the first Parameters row, upper-cased. With an empty table
        /// FirstOrDefault returns null, which replaces the empty starting value.
        /// </summary>
        public static string GetBranchCode()
        {
            string Branch = "";
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                Branch =
                        (from Para in a.Parameters
                         select Para.FBranchCode.ToUpper()).FirstOrDefault();
                return Branch;
            }
        }

        /// <summary>
        /// The comparison upper-cases both sides, so the match ignores case. A branch only counts
        /// when its row is flagged DefaultBranch.
        /// </summary>
        public static bool IsMasterBranch(string BranchCode)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                GCBranch _GCBranch = a.GCBranches.Where(acc => acc.GCBranchCode.ToUpper() == BranchCode.ToUpper() && acc.DefaultBranch == true).FirstOrDefault();
                return (_GCBranch != null);
            }
        }

        /// <summary>
        /// FirstOrDefault replaces the "NA" start value in every case, so with no default branch
        /// the result is null, not "NA".
        /// </summary>
        public static string GetMasterBranchCode()
        {
            string DC = "NA";
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                DC = (from x in a.GCBranches where x.DefaultBranch == true select x.GCBranchCode).FirstOrDefault();
                return DC;
            }
        }

        /// <summary>
        /// Counts every GCBranches row and returns it as a double; the starting 1 is overwritten,
        /// so an empty table gives 0.
        /// </summary>
        public static double BranchCount()
        {
            double _GCBranch = 1;
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
               _GCBranch = a.GCBranches.Select(acc => acc).Count();
                return _GCBranch;
            }
        }

        /// <summary>
        /// Builds a running-balance report per account over a DateProcessed range for rows whose
        /// BranchRecon equals IsRecon. Accounts are chosen by having at least one such row made
        /// away from the issue branch; then all their in-range rows are walked in order and
        /// filtered. GetReconListBranch repeats this logic for a single issue branch.
        /// </summary>
        public static List<GCRecon> GetReconListALL(DateTime FromDate, DateTime ToDate, bool IsRecon)
        {
            List<GCRecon> ReconItems = new List<GCRecon>();
            // Any exception ends processing and reaches the caller, so a failure never passes for
            // a complete report.
            try
            {
                using (GCLINQDataContext a = new GCLINQDataContext())
                {
                    // Candidate accounts: distinct numbers with at least one in-range transaction,
                    // carrying the requested BranchRecon flag, made at a branch other than the
                    // account's IssueBranch. Distinct keeps each account to one pass of the loop
                    // below.
                    var items = (from GCTrans in a.GCTransactions 
                                 join GCAcc in a.GCAccounts on GCTrans.AccountNumber equals GCAcc.AccountNumber
                                 where GCTrans.DateProcessed >= FromDate &&
                                 GCTrans.DateProcessed <= ToDate &&
                                 GCTrans.BranchRecon == IsRecon &&
                                 GCTrans.TransactionBranch != GCAcc.IssueBranch
                                 select GCTrans.AccountNumber).Distinct().ToList();

                    // One query per candidate account. The context stays open for the whole loop,
                    // so every query runs against the same connection scope.
                    foreach (var ccode in items)
                    {
                        List<GCRecon> ReconBIG;

                        // All in-range rows of this account with the flag, home-branch ones
                        // included, ordered by barcode then DateProcessed. The running balance
                        // below depends on this date order.
                        ReconBIG = (from GCTrans in a.GCTransactions
                                 join GCAcc in a.GCAccounts on GCTrans.AccountNumber equals GCAcc.AccountNumber
                                 where GCTrans.DateProcessed >= FromDate &&
                                 GCTrans.DateProcessed <= ToDate &&
                                 GCTrans.BranchRecon == IsRecon &&
                                 GCTrans.AccountNumber == ccode
                                 select new GCRecon
                                 {
                                     AccountNumber = GCTrans.AccountNumber,
                                     TransTypeDesc = GCTrans.TransTypeDesc,
                                     DateProcessed = Convert.ToDateTime(GCTrans.DateProcessed),
                                     TransactionDate = Convert.ToDateTime(GCTrans.TransactionDate),
                                     Amount = (GCTrans.TransTypeDesc == "Deduct" ? (double)GCTrans.Amount > 0 ? ((double)GCTrans.Amount * -1) : (double)GCTrans.Amount : (double)GCTrans.Amount),
                                     TransactionBranch = GCTrans.TransactionBranch,
                                     BranchRecon = (bool)GCTrans.BranchRecon,
                                     IssueBranch = GCAcc.IssueBranch,
                                     Barcode = GCAcc.Barcode,
                                     Balance = (double)GCAcc.Balance,
                                     TransID = GCTrans.TransID
                                 }).OrderBy(x => x.Barcode).ThenBy(x => x.DateProcessed).ToList();

                        // FnlAmt carries the running balance between rows. NCnt counts rows from
                        // 1, NCount2 is the current index into ReconBIG, and NCountF counts
                        // foreign-branch rows already judged.
                        double FnlAmt = 0.00;
                        int NCnt = 1; int NCount2 = 0;
                        int NCountF = 1;
                        foreach (GCRecon item in ReconBIG)
                        {

                            // NRecon is a fresh copy, so the report rows stay separate from
                            // ReconBIG; only its Balance differs, being set below.
                            GCRecon NRecon = new GCRecon();
                            NRecon.AccountNumber = item.AccountNumber;
                            NRecon.TransTypeDesc = item.TransTypeDesc;
                            NRecon.DateProcessed = item.DateProcessed;
                            NRecon.TransactionDate = item.TransactionDate;
                            NRecon.Amount = item.Amount;
                            NRecon.TransactionBranch = item.TransactionBranch;
                            NRecon.BranchRecon = item.BranchRecon;
                            NRecon.IssueBranch = item.IssueBranch;
                            NRecon.Barcode = item.Barcode;
                            NRecon.TransID = item.TransID;

                            // Running balance of signed amounts. Since FnlAmt starts at 0, both
                            // branches give the same result. Example: Load 100, Deduct 30, Deduct
                            // 70 give balances 100, 70, 0.
                            if (NCnt == 1)
                            {
                                NRecon.Balance = item.Amount;
                                // Writing the running balance back into item replaces the account
                                // Balance read by the query. The ReconBIG[NCount2 - 1].Balance
                                // checks below therefore see the previous row's running balance.
                                item.Balance = NRecon.Balance;
                                FnlAmt = NRecon.Balance;
                            }
                            else
                            {
                                NRecon.Balance = FnlAmt + item.Amount;
                                item.Balance = NRecon.Balance;
                                FnlAmt = NRecon.Balance;
                            }

                        // Every row except the last can look ahead to the next row.
                        if (NCount2 < ReconBIG.Count - 1)
                        {
                           // When the next row was made at the issue branch, this row is left out
                           // of the report whether it is home or foreign, and NCountF is not
                           // advanced. Example: a deduct at branch B followed by a load at issue
                           // branch A is omitted.
                           if (NRecon.IssueBranch == ReconBIG[NCount2 + 1].TransactionBranch)
                           {
                           }
                           else
                           {
                          // Foreign rows are filtered; home-branch rows fall to the else and are
                          // always added.
                          if (NRecon.IssueBranch != NRecon.TransactionBranch)
                                {   
                            // The first foreign row judged is always added. Later ones are added
                            // only while the previous row's running balance, rounded to cents, is
                            // not zero.
                            if (NCountF == 1)
                            {
                                ReconItems.Add(NRecon);
                            }
                            else if (NCountF != 1)
                            {
                                // NCountF above 1 means an earlier row was handled, so NCount2 is
                                // at least 1 and the index is in range. Example: balances 100, 70
                                // then a foreign deduct of 70: the previous balance is 70, so the
                                // row is added.
                                if (Math.Round(ReconBIG[NCount2 - 1].Balance, 2) != 0)
                                {
                                    ReconItems.Add(NRecon);
                                }
                                else
                                {
                                    // Ends only this account's loop. Its remaining rows are
                                    // dropped, and the outer loop carries on with the next
                                    // account.
                                    break;
                                }
                            }
                            NCountF++;
                                }
                                else { ReconItems.Add(NRecon); };
                            }
                        }
                        else
                        {
                            // Last row: the same foreign-row rule, without the look-ahead, so a
                            // final row is never skipped for its successor.
                            if (NRecon.IssueBranch != NRecon.TransactionBranch)
                            {
                                if (NCountF == 1)
                                {
                                    ReconItems.Add(NRecon);
                                }
                                else if (NCountF != 1)
                                {
                                    if (Math.Round(ReconBIG[NCount2 - 1].Balance, 2) != 0)
                                    {
                                        ReconItems.Add(NRecon);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                NCountF++;
                            }
                            else {  ReconItems.Add(NRecon); };
                        }

                            // Both counters advance only when the row is not cut off by break.
                            NCnt++;
                        NCount2++;
                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Accounts whose rows were all filtered out add nothing, so an empty list can mean no
            // matching activity.
            return ReconItems;
        }

        /// <summary>
        /// Same report as GetReconListALL, restricted to accounts whose IssueBranch equals Branch.
        /// The row filtering and running-balance rules are identical, so any change must be made in
        /// both methods.
        /// </summary>
        public static List<GCRecon> GetReconListBranch(DateTime FromDate, DateTime ToDate, bool IsRecon, string Branch)
        {
            List<GCRecon> ReconItems = new List<GCRecon>();
            try
            {
                using (GCLINQDataContext a = new GCLINQDataContext())
                {
                    // Differs from GetReconListALL only by the IssueBranch == Branch filter; the
                    // candidate accounts still need a row made at another branch.
                    var items = (from GCTrans in a.GCTransactions
                                 join GCAcc in a.GCAccounts on GCTrans.AccountNumber equals GCAcc.AccountNumber
                                 where GCTrans.DateProcessed >= FromDate &&
                                 GCTrans.DateProcessed <= ToDate &&
                                 GCTrans.BranchRecon == IsRecon &&
                                 GCAcc.IssueBranch == Branch &&
                                 GCTrans.TransactionBranch != GCAcc.IssueBranch
                                 select GCTrans.AccountNumber).Distinct().ToList();

                    foreach (var ccode in items)
                    {
                        List<GCRecon> ReconBIG;

                        // The extra IssueBranch filter is repeated here, but each account is
                        // joined to one issue branch, so it only confirms the candidate.
                        ReconBIG = (from GCTrans in a.GCTransactions
                                    join GCAcc in a.GCAccounts on GCTrans.AccountNumber equals GCAcc.AccountNumber
                                    where GCTrans.DateProcessed >= FromDate &&
                                    GCTrans.DateProcessed <= ToDate &&
                                    GCTrans.BranchRecon == IsRecon &&
                                    GCTrans.AccountNumber == ccode &&
                                    GCAcc.IssueBranch == Branch
                                    select new GCRecon
                                    {
                                        AccountNumber = GCTrans.AccountNumber,
                                        TransTypeDesc = GCTrans.TransTypeDesc,
                                        DateProcessed = Convert.ToDateTime(GCTrans.DateProcessed),
                                        TransactionDate = Convert.ToDateTime(GCTrans.TransactionDate),
                                        Amount = (GCTrans.TransTypeDesc == "Deduct" ? (double)GCTrans.Amount > 0 ? ((double)GCTrans.Amount * -1) : (double)GCTrans.Amount : (double)GCTrans.Amount),
                                        TransactionBranch = GCTrans.TransactionBranch,
                                        BranchRecon = (bool)GCTrans.BranchRecon,
                                        IssueBranch = GCAcc.IssueBranch,
                                        Barcode = GCAcc.Barcode,
                                        Balance = (double)GCAcc.Balance,
                                        TransID = GCTrans.TransID
                                    }).OrderBy(x => x.Barcode).ThenBy(x => x.DateProcessed).ToList();

                        double FnlAmt = 0.00;
                        int NCnt = 1; int NCount2 = 0;
                        int NCountF = 1;
                        foreach (GCRecon item in ReconBIG)
                        {

                            GCRecon NRecon = new GCRecon();
                            NRecon.AccountNumber = item.AccountNumber;
                            NRecon.TransTypeDesc = item.TransTypeDesc;
                            NRecon.DateProcessed = item.DateProcessed;
                            NRecon.TransactionDate = item.TransactionDate;
                            NRecon.Amount = item.Amount;
                            NRecon.TransactionBranch = item.TransactionBranch;
                            NRecon.BranchRecon = item.BranchRecon;
                            NRecon.IssueBranch = item.IssueBranch;
                            NRecon.Barcode = item.Barcode;
                            NRecon.TransID = item.TransID;

                            // Running balance as in GetReconListALL: Load 100 then Deduct 30 gives
                            // 100, then 70.
                            if (NCnt == 1)
                            {
                                NRecon.Balance = item.Amount;
                                item.Balance = NRecon.Balance;
                                FnlAmt = NRecon.Balance;
                            }
                            else
                            {
                                NRecon.Balance = FnlAmt + item.Amount;
                                item.Balance = NRecon.Balance;
                                FnlAmt = NRecon.Balance;
                            }

                            if (NCount2 < ReconBIG.Count - 1)
                            {
                                // A row followed by one made at the issue branch is skipped,
                                // exactly as in GetReconListALL.
                                if (NRecon.IssueBranch == ReconBIG[NCount2 + 1].TransactionBranch)
                                {
                                }
                                else
                                {
                                    if (NRecon.IssueBranch != NRecon.TransactionBranch)
                                    {
                                        if (NCountF == 1)
                                        {
                                            ReconItems.Add(NRecon);
                                        }
                                        else if (NCountF != 1)
                                        {
                                            // Reads the previous row's running balance, which
                                            // item.Balance was overwritten with above; a
                                            // cent-rounded zero ends this account's rows.
                                            if (Math.Round(ReconBIG[NCount2 - 1].Balance, 2) != 0)
                                            {
                                                ReconItems.Add(NRecon);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        NCountF++;
                                    }
                                    else { ReconItems.Add(NRecon); };
                                }
                            }
                            else
                            {
                                if (NRecon.IssueBranch != NRecon.TransactionBranch)
                                {
                                    if (NCountF == 1)
                                    {
                                        ReconItems.Add(NRecon);
                                    }
                                    else if (NCountF != 1)
                                    {
                                        if (Math.Round(ReconBIG[NCount2 - 1].Balance, 2) != 0)
                                        {
                                            ReconItems.Add(NRecon);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    NCountF++;
                                }
                                else { ReconItems.Add(NRecon); };
                            }

                            NCnt++;
                            NCount2++;
                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return ReconItems;
        }

        /// <summary>
        /// Builds one settlement row per account whose foreign-branch deducts are matched against
        /// its home-branch amounts. It also collects in IDList the TransIDs covered, which
        /// UpdateTransactionReconIDList accepts as is. Accounts with no activity away from their
        /// issue branch are marked reconciled directly, as a side effect of this read.
        /// </summary>
        public static List<GCReconFin> GetReconList(out List<int> IDList)
        {
            IDList = new List<int>();
            List<GCReconFin> reconItems = new List<GCReconFin>();
            try
            {
                using (GCLINQDataContext a = new GCLINQDataContext())
                {
                    // Reads all transactions with no date or flag filter. The grouping key
                    // includes TransID, so only rows sharing every key value are summed together.
                    var items = (from GCTrans in a.GCTransactions
                                 join GCAcc in a.GCAccounts on GCTrans.AccountNumber equals GCAcc.AccountNumber
                                 group GCTrans by new
                                 {
                                     GCTrans.TransID,
                                     GCTrans.AccountNumber,
                                     GCAcc.Barcode,
                                     GCTrans.TransTypeDesc,
                                     GCTrans.DateProcessed,
                                     GCAcc.IssueBranch,
                                     GCTrans.TransactionBranch,
                                     GCTrans.BranchRecon,
                                     GCAcc.Balance,
                                     GCAcc.LastBranchActivity
                                 } into GCG
                                 select new GCReconA
                                 {
                                     TransID = GCG.Key.TransID,
                                     AccountNumber = GCG.Key.AccountNumber,
                                     Barcode = GCG.Key.Barcode,
                                     TransTypeDesc = GCG.Key.TransTypeDesc,
                                     DateProcessed = Convert.ToDateTime(GCG.Key.DateProcessed),
                                     Amount = (GCG.Key.TransTypeDesc == "Deduct" ? (double)GCG.Sum(x => x.Amount) > 0 ? ((double)GCG.Sum(x => x.Amount) * -1) : (double)GCG.Sum(x => x.Amount) : (double)GCG.Sum(x => x.Amount)),
                                     IssueBranch = GCG.Key.IssueBranch,
                                     TransactionBranch = GCG.Key.TransactionBranch,
                                     BranchRecon = (bool)GCG.Key.BranchRecon,
                                     Balance = (double)GCG.Key.Balance,
                                     LastBranchActivity = GCG.Key.LastBranchActivity

                                 }).OrderBy(x => x.IssueBranch).ThenBy(x => x.AccountNumber).ThenBy(x => x.DateProcessed).ToList();

                    List<string> IssueBranchList = items.Select(x => x.IssueBranch).Distinct().ToList();

                    foreach (string IssueBranch in IssueBranchList)
                    {
                        // Accounts of this issue branch with at least one row not yet reconciled;
                        // fully reconciled accounts are skipped.
                        List<string> NccList = items.Where(x=> x.IssueBranch == IssueBranch && x.BranchRecon == false).Select(x => x.AccountNumber).Distinct().ToList();

                        foreach (string AccN in NccList)
                        {
                            // Every row of the account, reconciled ones included, in the
                            // DateProcessed order set by the query.
                            List<GCReconA> ReconBIG = items.Where(x => x.AccountNumber == AccN).ToList();

                            // Counts rows whose account LastBranchActivity, upper-cased, differs
                            // from IssueBranch. IssueBranch is compared as stored, without
                            // upper-casing.
                            int NCountF = ReconBIG.Count(Items => Items.LastBranchActivity.ToUpper() != IssueBranch );
                            bool HasAdded = false;

                            // Zero means the last activity was at the issue branch, so the else
                            // marks every row of the account reconciled with no settlement row.
                            if (NCountF > 0)
                            {
                                int Nct = 0;
                                double OAmt = 0.00;
                                double DVal = 0.00;
                                double OAmt2 = 0.00;
                                double OAmt3 = 0.00;
                                // One result per account. HasAdded guarantees rA is added at most
                                // once.
                                GCReconFin rA = new GCReconFin();

                                rA.AccountNumber = ReconBIG[0].AccountNumber;
                                rA.Barcode = ReconBIG[0].Barcode;
                                rA.IssueBranch = ReconBIG[0].IssueBranch;

                                foreach (var item in ReconBIG)
                                {
                                    // A home-branch first row seeds OAmt3 and OAmt. A foreign
                                    // first row is neither summed nor listed in IDList.
                                    if (Nct == 0)
                                    {
                                        if (item.IssueBranch == item.TransactionBranch)
                                        {
                                            OAmt3 = item.Amount;
                                            OAmt = OAmt3;
                                            IDList.Add(item.TransID);
                                        }
                                    }
                                    else
                                    {
                                        if (item.IssueBranch == item.TransactionBranch)
                                        {
                                            // The first row's amount reaches OAmt2 only when row 1
                                            // is itself a home row. Example: home Load 200 then
                                            // home Load 50 give OAmt2 250; further home rows add
                                            // their own amounts.
                                            if(Nct == 1) { OAmt2 += OAmt3 + item.Amount; } else { OAmt2 += item.Amount; }
                                            OAmt = OAmt2;
                                            IDList.Add(item.TransID);
                                        }
                                        else
                                        {
                                            // Foreign-branch deducts accumulate in DVal, and their
                                            // IDs in IDList, until one settlement row has been
                                            // produced for the account.
                                            // HasAdded then stops any further output for it.
                                            if (HasAdded == false)
                                            {
                                                DVal += item.Amount;
                                                IDList.Add(item.TransID);

                                                // The row is closed when the foreign deducts use up
                                                // the home balance, to the cent. Example: OAmt 150
                                                // and DVal -150 give 150 - 150 = 0.
                                                if (Math.Round(OAmt - (DVal * -1), 2) == 0)
                                                {
                                                    HasAdded = true;
                                                    rA.TransBalance = OAmt;
                                                    rA.DeductValue = DVal;
                                                    rA.TransactionBranch = item.TransactionBranch;
                                                    rA.LastDateProcessed = item.DateProcessed;
                                                    reconItems.Add(rA);
                                                }
                                                else
                                                {
                                                    // Without an exact match the row still closes at the
                                                    // account's last row, or when the next row is a
                                                    // Load. Example: OAmt 250 and DVal -100 followed by
                                                    // a Load close the row with 250 against -100.
                                                    if (Nct == ReconBIG.Count - 1)
                                                    {
                                                        HasAdded = true;
                                                        rA.TransBalance = OAmt;
                                                        rA.DeductValue = DVal;
                                                        rA.TransactionBranch = item.TransactionBranch;
                                                        rA.LastDateProcessed = item.DateProcessed;
                                                        reconItems.Add(rA);
                                                    }
                                                    else if(ReconBIG[Nct + 1].TransTypeDesc == "Load")
                                                    {
                                                        HasAdded = true;
                                                        rA.TransBalance = OAmt;
                                                        rA.DeductValue = DVal;
                                                        rA.TransactionBranch = item.TransactionBranch;
                                                        rA.LastDateProcessed = item.DateProcessed;
                                                        reconItems.Add(rA);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Nct is the index of the next item, used for the last-row and
                                    // next-Load checks.
                                    Nct++;
                                }
                            }
                            else
                            {
                                UpdateTransactionReconA(ReconBIG);
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
            // IDList is filled even for accounts that produced no settlement row, because home
            // rows are listed as they are read.
            return reconItems;
        }

        /// <summary>
        /// Regroups report rows by transaction branch in order of first appearance, keeping only
        /// rows made away from their issue branch. Home-branch rows are dropped, and Balance is
        /// copied as it stands, which is the running balance when the list comes from
        /// GetReconListALL or GetReconListBranch.
        /// </summary>
        public static List<GCReconSummary> ProcessReconSummary(List<GCRecon> ReconList)
        {
            List<GCReconSummary> reconItems = new List<GCReconSummary>();

            string[] BranchList = ReconList.Select(x => x.TransactionBranch).Distinct().ToArray();

            foreach (string item in BranchList)
            {
                // A row is included under its own TransactionBranch only, so each foreign row
                // appears once in the summary.
                List<GCRecon> ReconListA = ReconList.Where(x => x.TransactionBranch == item && x.IssueBranch != item).ToList();

                foreach (GCRecon NReconItem in ReconListA)
                {
                    GCReconSummary rI = new GCReconSummary();
                    rI.Amount = NReconItem.Amount;
                    rI.Balance = NReconItem.Balance;
                    rI.Barcode = NReconItem.Barcode;
                    rI.DateProcessed = NReconItem.DateProcessed;
                    rI.IssueBranch = NReconItem.IssueBranch;
                    rI.TransactionBranch = NReconItem.TransactionBranch;
                    rI.TransTypeDesc = NReconItem.TransTypeDesc;
                    reconItems.Add(rI);
                }
            }
            return reconItems;
        }

        /// <summary>
        /// Sets BranchRecon on each listed TransID. Each TransID must exist: a missing one leaves
        /// GCTrans null and the assignment throws.
        /// </summary>
        public static void UpdateTransactionRecon(List<GCRecon> ReconList)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                foreach (GCRecon item in ReconList)
                {
                    int NTransID = item.TransID;
                    var GCTrans = a.GCTransactions.Where(x => x.TransID == NTransID).FirstOrDefault();
                    GCTrans.BranchRecon = true;
                    // Commits after every row, so a failure part-way keeps the earlier rows marked
                    // and leaves the rest unchanged.
                    a.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Same as UpdateTransactionRecon but for GetReconList rows, and it also stamps
        /// DateReconned.
        /// </summary>
        public static void UpdateTransactionReconA(List<GCReconA> ReconList)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                foreach (GCReconA item in ReconList)
                {
                    int NTransID = item.TransID;
                    var GCTrans = a.GCTransactions.Where(x => x.TransID == NTransID).FirstOrDefault();
                    GCTrans.BranchRecon = true;
                    // Local DateTime.Now is read per row, so the rows of one call can carry
                    // slightly different timestamps.
                    GCTrans.DateReconned = DateTime.Now;
                    a.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Takes the IDList produced by GetReconList. Each row commits on its own, and a duplicated
        /// ID is simply marked again.
        /// </summary>
        public static void UpdateTransactionReconIDList(List<int> ReconList)
        {
            using (GCLINQDataContext a = new GCLINQDataContext())
            {
                foreach (int item in ReconList)
                {
                    int NTransID = item;
                    var GCTrans = a.GCTransactions.Where(x => x.TransID == NTransID).FirstOrDefault();
                    GCTrans.BranchRecon = true;
                    GCTrans.DateReconned = DateTime.Now;
                    a.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Returns accounts whose last activity was at either branch with LastTransType "1", oldest
        /// first. Along the way it repairs gift-card lines: lines without a header get a new cash
        /// header matched to a Load transaction. Lines with a header get payment and journal
        /// records when no matching payment exists.
        /// </summary>
        public static List<GCAccount> GetGCAccountSales(string Branch, string Branch2)
        {
            GCPaymentType PMT = GCPaymentType.Cash;
            List<GCAccount> NList;

            // Two separate contexts: a reads payments and audit rows, while g reads and writes the
            // gift-card tables.
            MelvinixDataContext a = new MelvinixDataContext();

            GCLINQDataContext g = new GCLINQDataContext();

            // NList is read before any repair work, so the returned accounts do not reflect
            // headers or payments created below.
            NList = g.GCAccounts.Where(x => (x.LastBranchActivity == Branch || x.LastBranchActivity == Branch2) && x.LastTransType == "1").OrderBy(x => x.LastTransactionDate).ToList();

            List<GCLine> GCLines;
            List<GCTransaction> GCTransaxs;

            // All gift-card lines are walked, not only those of the two branches; the branch limit
            // applies through GCTransaxs when matching transactions.
            GCLines = g.GCLines.OrderBy(x => x.GCLineID).ToList();
            GCTransaxs = g.GCTransactions.Where(x => (x.TransactionBranch == Branch || x.TransactionBranch == Branch2) && x.TransTypeDesc == "Load").OrderBy(x => x.TransactionDate).ToList();

            foreach (GCLine item in GCLines)
            {
                // A line with no linked header needs one created from a matching Load transaction.
                if(item.GCHeader == null)
                {
                    DateTime SelectedTransactionDate = DateTime.Now;

                    // Earlier lines for the same account and amount that already have headers;
                    // their latest GCDate marks transactions already used.
                    var HeaderLink = 
                        (
                        from x in g.GCLines
                        join y in g.GCHeaders on x.GCNumber equals y.GCNumber 
                        select new
                        {
                            x.LoadAmout,
                            x.AccountNumber,
                            y.GCDate
                        }
                    ).Where(x=> x.AccountNumber == item.AccountNumber && x.LoadAmout == item.LoadAmout).ToList();

                    GCTransaction GCTrans;
                    List<GCTransaction> GCTrans2;

                    // The matching Load must be more than five minutes after the latest existing
                    // header date. Example: a header dated 10:00 only accepts loads from after
                    // 10:05, earliest first.
                    if(HeaderLink.Count > 0)
                    {
                        SelectedTransactionDate = HeaderLink.Max(x => x.GCDate).Value;
                        GCTrans2 = GCTransaxs.Where(x => x.AccountNumber == item.AccountNumber && x.Amount == (decimal)item.LoadAmout && x.TransactionDate > SelectedTransactionDate.AddMinutes(5)).OrderBy(x => x.TransactionDate).ToList();
                        GCTrans = GCTrans2.FirstOrDefault();
                    }
                    else
                    {
                        // With no prior header, the earliest Load of the same account and amount
                        // at either branch is taken.
                        GCTrans = GCTransaxs.Where(x => x.AccountNumber == item.AccountNumber && x.Amount == (decimal)item.LoadAmout).FirstOrDefault();
                    }

                    if (GCTrans != null)
                    {
                        GCHeader NGCH = new GCHeader();

                        DateTime Tdate = GCTrans.TransactionDate.Value;
                        int PoolField;
                        // Reserves a pool number first; it is marked used only after the header
                        // insert and the line update succeed.
                        string getGCNum = GetGCNumber(out PoolField);

                        NGCH.AccountType = "Cash";
                        NGCH.Address = "";
                        NGCH.Branch = Branch;
                        NGCH.CustCell = GCTrans.CustomerContact;
                        NGCH.CustomerName = GCTrans.CustomerName;
                        NGCH.CustomerNumber = Customers.GetCashAccountCust();
                        NGCH.EMail = "";
                        NGCH.GCDate = GCTrans.TransactionDate.Value;
                        NGCH.GCNumber = getGCNum;
                        NGCH.Notes = "";
                        NGCH.Posted = false;
                        NGCH.Salesman = "ADMIN";
                        NGCH.Total = item.LoadAmout;

                        // The header is committed before the line is pointed at its number, so the
                        // line never refers to a header that has not been saved.
                        g.GCHeaders.InsertOnSubmit(NGCH);
                        g.SubmitChanges();

                        // ExecuteCommand turns {0} and {1} into SQL parameters. The line is
                        // updated by direct SQL, outside g's change tracking.
                        g.ExecuteCommand("UPDATE GCLine set GCNumber = {0} WHERE GCLineID = {1}", getGCNum, item.GCLineID); 
                        SetGCNumberUsed(PoolField);
                    }
                }
                else
                {
                    // A payment counts as present when its amount due equals the header total, its
                    // type is "GiftCard Sale" and it falls on the same calendar date as the
                    // header.
                    bool PaymentExists = a.Payments.Any(x => x.AmountDue == item.GCHeader.Total && x.Payment_Type == "GiftCard Sale" && x.PaymentDate.Value.Date == item.GCHeader.GCDate.Value.Date);

                    if (!PaymentExists)
                    {
                        List<AuditTrailTA> AuditRows;

                        // Any exception here is caught and ignored: the line is skipped, and
                        // records already written by the calls below remain.
                        try
                        {
                            AuditRows = a.AuditTrailTAs.Where(x => x.DateAndTime.Value.Date == item.GCHeader.GCDate.Value.Date && x.ObjectID.StartsWith("GC") && Convert.ToDouble(x.NewValue.Trim().Replace(',', ' ').Remove(32)) == item.GCHeader.Total && (x.ObjectType == "Payment" || x.ObjectType == "Journal")).ToList();

                            if (AuditRows.Count > 0)
                            {
                                double AmountDue = AuditRows.Where(x => x.ActionType == "PaymentAmountDue").Select(x => Convert.ToDouble(x.NewValue)).FirstOrDefault();
                                string UserName = AuditRows.Where(x => x.ActionType == "PaymentAmountDue").Select(x => x.UserName).FirstOrDefault();
                                string PMType = AuditRows.Where(x => x.ActionType.StartsWith("Take")).Select(x => x.ActionType).FirstOrDefault();
                                // Only an audit action starting with "Take" and containing
                                // "CreditC" selects CreditC; anything else, including no such
                                // action, gives Cash.
                                PMT = PMType != null && PMType.Contains("CreditC") ? GCPaymentType.CreditC : GCPaymentType.Cash;
                                CreateGCPaymentRecord(item.GCHeader, PMT, UserName);
                                CreateGCJournalRecord(item.GCHeader);
                            }
                            else
                            {
                                // PMT is declared once before the loop, so this path uses whatever
                                // value an earlier line's audit rows last set, Cash until then.
                                CreateGCPaymentRecord(item.GCHeader, PMT, item.GCHeader.Salesman);
                                CreateGCJournalRecord(item.GCHeader);
                            }
                        }
                        catch (Exception) { }
                    }

                }

            }

            // NList is the account list read at the start; the repair work above adds nothing to
            // it.
            return NList;

        }

        /// <summary>
        /// The two cases differ only in which amount argument after the first carries the header
        /// total; the remaining arguments are the same. Any other PMT writes nothing.
        /// </summary>
        public static void CreateGCPaymentRecord(GCHeader NGCH, GCPaymentType PMT, string UserName)
        {
            switch (PMT)
            {
                case GCPaymentType.Cash:
                    FinancialDLLinq.InsertCustPayment(NGCH.GCNumber, NGCH.GCDate.Value, NGCH.CustomerNumber, NGCH.CustomerName, "", "", UserName,
                                      Convert.ToDouble(NGCH.Total), 0, 0, Convert.ToDouble(NGCH.Total), 0, 0, 0, NGCH.GCNumber, 1, "GiftCard Sale",
                                      Convert.ToDouble(NGCH.Total), "ADMIN", "ADMIN", "", 0, "", "NA", null);
                    break;
                case GCPaymentType.CreditC:
                    FinancialDLLinq.InsertCustPayment(NGCH.GCNumber, NGCH.GCDate.Value, NGCH.CustomerNumber, NGCH.CustomerName, "", "", UserName,
                                      Convert.ToDouble(NGCH.Total), Convert.ToDouble(NGCH.Total), 0, 0, 0, 0, 0, NGCH.GCNumber, 1, "GiftCard Sale",
                                      Convert.ToDouble(NGCH.Total), "ADMIN", "ADMIN", "", 0, "", "NA", null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes one "GiftCard Sale" journal entry for the header total, using the GC number as
        /// both reference arguments.
        /// </summary>
        public static void CreateGCJournalRecord(GCHeader NGCH)
        {
            FinancialDLLinq.InsertCustJournal(NGCH.CustomerNumber, NGCH.GCDate.Value,
                                                  "GiftCard Sale", NGCH.GCNumber,
                                                  Convert.ToDouble(NGCH.Total), NGCH.GCNumber, "", 0, "ADMIN", false, null);
            
        }

        /// <summary>
        /// The pool returns a "number,field" string. Example: "A100,7" gives GC number "A100" and
        /// PoolField 7. A string without a comma makes PoolItem[1] throw.
        /// </summary>
        private static string GetGCNumber(out int PoolField)
        {
            string GCNumber = "NA";
            PoolField = 0;
            NumberPool.CheckPool(NumberPool.PrefixField.GC, NumberPool.NumberField.GCNum, NumberPool.NumberType.GC);
            GCNumber = NumberpoolDLLinq.GetNextItemNumber(NumberpoolDLLinq.NumberType.GC);

            string[] PoolItem = GCNumber.Split(',');
            GCNumber = PoolItem[0];
            PoolField = Convert.ToInt32(PoolItem[1]);
            return GCNumber;
        }

        /// <summary>
        /// Marks the reserved number used, then runs CheckPool again, as GetGCNumber does before
        /// drawing a number.
        /// </summary>
        private static void SetGCNumberUsed(int PoolField)
        {
            NumberPool.SetAsUsedPoolNumber(PoolField, NumberPool.NumberType.GC);
            NumberPool.CheckPool(NumberPool.PrefixField.GC, NumberPool.NumberField.GCNum, NumberPool.NumberType.GC);
        }

        #endregion Proper Methods

        /// <summary>
        /// Static, so one instance of each list is shared by every caller in the process and keeps
        /// its contents between calls.
        /// </summary>
        public static List<GCLists> GCList = new List<GCLists>();
        public static List<GCRecon> GCReconList = new List<GCRecon>();

        public enum TransactionType { Load, Deduct };

        public enum GCPaymentType { Cash, CreditC }


        /// <summary>
        /// Plain property bag: a selling price with customer contact details.
        /// </summary>
        public class GCLists
        {
            public double Selling { get; set; }
            public string PartNumber { get; set; }
            public string CustName { get; set; }
            public string CustContact { get; set; }
            public string CustMail { get; set; }
        }

        /// <summary>
        /// One grouped transaction row from GetReconList. Amount is signed with deducts negative,
        /// and Balance is the stored account balance.
        /// </summary>
        public class GCReconA
        {
            public int TransID { get; set; }
            public string AccountNumber { get; set; }
            public string Barcode { get; set; }
            public string TransTypeDesc { get; set; }
            public DateTime DateProcessed { get; set; }
            public double Amount { get; set; }
            public string IssueBranch { get; set; }
            public string TransactionBranch { get; set; }
            public bool BranchRecon { get; set; }
            public string LastBranchActivity { get; set; }
            public double Balance { get; set; }
        }

        /// <summary>
        /// Settlement row: TransBalance is the home-branch total, DeductValue the negative sum of
        /// the foreign deducts, and the branch and date come from the row that closed the
        /// settlement.
        /// </summary>
        public class GCReconFin
        {
            public string AccountNumber { get; set; }
            public string Barcode { get; set; }
            public string IssueBranch { get; set; }
            public string TransactionBranch { get; set; }
            public double TransBalance { get; set; }
            public double DeductValue { get; set; }
            public DateTime LastDateProcessed { get; set; } 
        }

        /// <summary>
        /// Summary row from ProcessReconSummary; Balance is whatever the source report row held.
        /// </summary>
        public class GCReconSummary
        {
            public string TransTypeDesc { get; set; }
            public DateTime DateProcessed { get; set; }
            public double Amount { get; set; }
            public string TransactionBranch { get; set; }
            public string IssueBranch { get; set; }
            public string Barcode { get; set; }
            public double Balance { get; set; }
        }

        /// <summary>
        /// Report row for GetReconListALL and GetReconListBranch. Balance starts as the stored
        /// account balance and is replaced by the running balance during the walk.
        /// </summary>
        public class GCRecon
        {
            public string AccountNumber { get; set; }
            public string TransTypeDesc { get; set; }
            public DateTime DateProcessed { get; set; }
            public DateTime TransactionDate { get; set; }
            public double Amount { get; set; }
            public string TransactionBranch { get; set; }
            public bool BranchRecon { get; set; }
            public string IssueBranch { get; set; }
            public string Barcode { get; set; }
            public double Balance { get; set; }
            public int TransID { get; set; }
        }

        /// <summary>
        /// Pairs a barcode with a balance.
        /// </summary>
        public class GCBarcode
        {
            public string Barcode { get; set; }
            public double Balance { get; set; }
        }


    }
}
