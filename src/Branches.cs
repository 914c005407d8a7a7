/*
 * Reads the BranchConnections table through GCLINQDataContext and returns branches in several
 * filtered forms: all branches, local ones (IsLocal true), non-local ones, all but one ID, one ID,
 * or one branch code. It also reads and stamps each branch's LastUpdate time. Every method opens
 * its own new data context, so results are never shared or cached between calls. Query failures
 * are rethrown to the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace RalsaLix
{
    public static class Branches
    {
        /// <summary>
        /// Light projection of a branch, with only its ID and upper-cased CompanyName, for lists
        /// where the full connection record is not needed.
        /// </summary>
        public class BranchList
        {
            public int ID { get; set; }
            public string CompanyName { get; set; }
        }
        /// <summary>
        /// Orders BranchList items by the culture-sensitive String.CompareTo on CompanyName. A null
        /// CompanyName on the left-hand item throws NullReferenceException.
        /// </summary>
        public class BranchListSort : System.Collections.Generic.IComparer<BranchList>
        {
            public int Compare(BranchList x, BranchList y)
            {
                return x.CompanyName.CompareTo(y.CompanyName);
            }
        }

        /// <summary>
        /// Applies the same CompanyName ordering to full BranchConnection rows.
        /// GetBranchConnections, GetBranchConnectionsNotDefault and GetBranchConnectionsOther use
        /// it.
        /// </summary>
        public class BranchConnListSort : System.Collections.Generic.IComparer<BranchConnection>
        {
            public int Compare(BranchConnection x, BranchConnection y)
            {
                return x.CompanyName.CompareTo(y.CompanyName);
            }
        }

        /// <summary>
        /// Projects only ID and CompanyName in the query, then upper-cases each name before
        /// sorting. The order therefore follows the upper-cased names, and a null CompanyName
        /// throws in ToUpper.
        /// </summary>
        public static List<BranchList> GetBranchList()
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchList> branches = new List<BranchList>();

                foreach (var Branch in (from Branch in gc.BranchConnections
                                        select new
                                        {
                                            Branch.ID,
                                            Branch.CompanyName
                                        }).ToList())
                {
                    branches.Add(new BranchList { ID = Branch.ID, CompanyName = Branch.CompanyName.ToUpper() });

                }
                // Sorting happens in memory after ToList, so the database returns rows in its own
                // order and this comparer sets the final order.
                branches.Sort(new Branches.BranchListSort());
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the IsLocal branches in the same upper-cased form, but in database order. The
        /// result can be empty or can hold more than one row; nothing here enforces a single local
        /// branch.
        /// </summary>
        public static List<BranchList> GetDefaultBranch()
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchList> branches = new List<BranchList>();

                foreach (var Branch in (from Branch in gc.BranchConnections
                                        where Branch.IsLocal == true
                                        select new
                                        {
                                            Branch.ID,
                                            Branch.CompanyName
                                        }).ToList())
                {
                    branches.Add(new BranchList { ID = Branch.ID, CompanyName = Branch.CompanyName.ToUpper() });
                }
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Full connection rows for every branch, sorted by CompanyName. AutoUpdater.SyncALL walks
        /// this list.
        /// </summary>
        public static List<BranchConnection> GetBranchConnections()
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   select Branch).ToList();
                branches.Sort(new Branches.BranchConnListSort());
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Full rows where IsLocal is true, unsorted. The result is empty if no row is flagged.
        /// </summary>
        public static List<BranchConnection> GetDefaultBranchConnections()
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   where Branch.IsLocal == true
                                                   select Branch).ToList();
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Matches BranchCode exactly as the database compares it. No trimming or case change is
        /// applied here.
        /// </summary>
        public static List<BranchConnection> GetLocalBranchConnections(string BranchCode)
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   where Branch.BranchCode == BranchCode
                                                   select Branch).ToList();
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// IsLocal == false translates to SQL that leaves out rows where IsLocal is NULL as well as
        /// rows where it is true.
        /// </summary>
        public static List<BranchConnection> GetBranchConnectionsNotDefault()
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   where Branch.IsLocal == false
                                                   select Branch).ToList();
                branches.Sort(new Branches.BranchConnListSort());
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Every branch except the one with the given ID, sorted by CompanyName. An ID that matches
        /// nothing returns all branches.
        /// </summary>
        public static List<BranchConnection> GetBranchConnectionsOther(int BranchID)
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   where Branch.ID != BranchID
                                                   select Branch).ToList();
                branches.Sort(new Branches.BranchConnListSort());
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a list rather than a single row, so a missing ID gives an empty list instead of
        /// throwing.
        /// </summary>
        public static List<BranchConnection> GetBranchConnections(int ID)
        {
            try
            {
                GCLINQDataContext gc = new GCLINQDataContext();
                List<BranchConnection> branches = (from Branch in gc.BranchConnections
                                                   where Branch.ID == ID
                                                   select Branch).ToList();
                return branches;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Single throws unless exactly one row has this ID. The (DateTime) cast also throws if
        /// that row's LastUpdate comes back without a value.
        /// </summary>
        public static DateTime GetLastUpDate(int BranchID)
        {
            GCLINQDataContext gc = new GCLINQDataContext();
            return (from Branch in gc.BranchConnections
                    where Branch.ID == BranchID

                    select (DateTime)Branch.LastUpdate).Single();
        }

        /// <summary>
        /// Stamps the branch's LastUpdate with the local machine time. If no row has this ID,
        /// FirstOrDefault yields null and the assignment below throws NullReferenceException before
        /// anything is saved.
        /// </summary>
        public static void UpdateLastUpdate(int BranchID)
        {
            GCLINQDataContext gc = new GCLINQDataContext();

            BranchConnection brc = gc.BranchConnections.Where(x => x.ID == BranchID).FirstOrDefault();
            brc.LastUpdate = DateTime.Now;
            gc.SubmitChanges();
        }

    }
}
