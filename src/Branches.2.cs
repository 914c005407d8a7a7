using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
namespace RalsaLix
{
    /// <summary>
    /// Read and update helpers for the BranchConnections table, each opening its own data context.
    /// </summary>
    public static class Branches
    {
        public static List<BranchList> GetBranchList()
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchList> myList = new List<BranchList>();
                var Branchs = (from Branch in db.BranchConnections
                               select new { Branch.ID, Branch.CompanyName }).ToList();
                foreach (var item in Branchs)
                {
                    // Names are upper-cased before sorting, so the order ignores the stored case;
                    // a null CompanyName throws here.
                    myList.Add(new BranchList() { ID = item.ID, CompanyName = item.CompanyName.ToUpper() });
                }
                myList.Sort(new BranchListSort());
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the branches flagged IsLocal, in database order and unsorted.
        /// </summary>
        public static List<BranchList> GetDefaultBranch()
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchList> myList = new List<BranchList>();
                var Branchs = (from Branch in db.BranchConnections where Branch.IsLocal == true
                               select new { Branch.ID, Branch.CompanyName }).ToList();
                foreach (var item in Branchs)
                {
                    myList.Add(new BranchList() { ID = item.ID, CompanyName = item.CompanyName.ToUpper() });
                }
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Full rows sorted by company name as stored, so case affects the order, unlike
        /// GetBranchList.
        /// </summary>
        public static List<BranchConnection> GetBranchConnections()
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections
                          select Branch).ToList();
                myList.Sort(new BranchConnListSort());
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static List<BranchConnection> GetDefaultBranchConnections()
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections where Branch.IsLocal == true
                               select Branch).ToList();
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Matches on the code exactly; returns an empty list when no branch has it.
        /// </summary>
        public static List<BranchConnection> GetLocalBranchConnections(string BranchCode)
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections where Branch.BranchCode == BranchCode                          
                             select Branch).ToList();
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rows with IsLocal null are left out here as well as by GetDefaultBranchConnections.
        /// </summary>
        public static List<BranchConnection> GetBranchConnectionsNotDefault()
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections
                          where Branch.IsLocal == false
                          select Branch).ToList();
                myList.Sort(new BranchConnListSort());
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Every branch except the given one, sorted by company name.
        /// </summary>
        public static List<BranchConnection> GetBranchConnectionsOther(int BranchID)
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections
                          where Branch.ID != BranchID
                          select Branch).ToList();
                
                myList.Sort(new BranchConnListSort());
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a list even though ID selects at most one row; empty when the ID is unknown.
        /// </summary>
        public static List<BranchConnection> GetBranchConnections(int ID)
        {
            try
            {
                GCLINQDataContext db = new GCLINQDataContext();
                List<BranchConnection> myList = new List<BranchConnection>();
                myList = (from Branch in db.BranchConnections
                          where Branch.ID == ID
                          select Branch).ToList();
                return myList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public class BranchList
        {
            public int ID { get; set; }
            public string CompanyName { get; set; }
        }

        public class BranchListSort : IComparer<BranchList>
        {
            /// <summary>
            /// Throws when x has a null CompanyName.
            /// </summary>
            public int Compare(BranchList x, BranchList y)
            {
                return x.CompanyName.CompareTo(y.CompanyName);
            }
        }

        public class BranchConnListSort : IComparer<BranchConnection>
        {
            public int Compare(BranchConnection x, BranchConnection y)
            {
                return x.CompanyName.CompareTo(y.CompanyName);
            }
        }

        /// <summary>
        /// Single throws unless exactly one branch has this ID, and the cast throws when LastUpdate
        /// is null.
        /// </summary>
        public static DateTime GetLastUpDate(int BranchID)
        {
            GCLINQDataContext db = new GCLINQDataContext();
            return (from Branch in db.BranchConnections where Branch.ID == BranchID 
                   select (DateTime)Branch.LastUpdate).Single();
        }

        public static void UpdateLastUpdate(int BranchID)
        {
            GCLINQDataContext db = new GCLINQDataContext();
            // When no branch has this ID, bra is null and the next line throws.
            var bra = (from x in db.BranchConnections where x.ID == BranchID select x).FirstOrDefault();
            // Local machine time, not UTC.
            bra.LastUpdate = DateTime.Now;
            db.SubmitChanges();
        }
    }
}
