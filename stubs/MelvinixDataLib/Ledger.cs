// Stand-in for the program's MelvinixDataLib: customer payments and journals, the number pool, the
// cash-sale customer and branch secrets, kept in the tables of MelvinixDataContext.
using System;
using System.Linq;

namespace MelvinixDataLib
{
    public static class FinancialDLLinq
    {
        /// <summary>
        /// Records one customer payment; of the amounts, the due total, the card part and the cash
        /// part are kept.
        /// </summary>
        public static void InsertCustPayment(string docNumber, DateTime paymentDate, string customerNumber, string customerName, string chequeNumber, string bank, string userName,
                                             double amountDue, double creditCard, double cheque, double cash, double eft, double voucher, double account, string reference, int terminal,
                                             string paymentType, double amountPaid, string createdBy, string salesman, string notes, int shift, string cardNumber, string branch, object transaction)
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                db.Payments.InsertOnSubmit(new Payment
                {
                    DocNumber = docNumber, PaymentDate = paymentDate, CustomerNumber = customerNumber, CustomerName = customerName, UserName = userName,
                    AmountDue = amountDue, CreditCard = creditCard, Cash = cash, Payment_Type = paymentType
                });
                db.SubmitChanges();
            }
        }

        public static void InsertCustJournal(string customerNumber, DateTime journalDate, string description, string docNumber, double amount, string reference, string notes,
                                             int period, string userName, bool posted, object transaction)
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                db.CustJournals.InsertOnSubmit(new CustJournal
                {
                    CustomerNumber = customerNumber, JournalDate = journalDate, Description = description, DocNumber = docNumber, Amount = amount, UserName = userName
                });
                db.SubmitChanges();
            }
        }
    }

    /// <summary>
    /// A pool of ready document numbers per type: each number is built from the prefix and the
    /// counter kept in NumberSettings, reserved when handed out and marked used once taken.
    /// </summary>
    public static class NumberPool
    {
        public enum PrefixField { GC }
        public enum NumberField { GCNum }
        public enum NumberType { GC }

        private const int PoolSize = 5;

        /// <summary>
        /// Tops the pool of free numbers of this type up to PoolSize.
        /// </summary>
        public static void CheckPool(PrefixField prefixField, NumberField numberField, NumberType numberType)
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                string type = numberType.ToString();
                string prefix = db.NumberSettings.Single(x => x.Field == prefixField.ToString()).Value;
                NumberSetting counter = db.NumberSettings.Single(x => x.Field == numberField.ToString());
                int free = db.NumberPoolItems.Count(x => x.NumberType == type && !x.Reserved && !x.Used);
                for (; free < PoolSize; free++)
                {
                    int next = int.Parse(counter.Value);
                    db.NumberPoolItems.InsertOnSubmit(new NumberPoolItem { NumberType = type, Number = prefix + next.ToString("D6") });
                    counter.Value = (next + 1).ToString();
                }
                db.SubmitChanges();
            }
        }

        public static void SetAsUsedPoolNumber(int poolId, NumberType numberType)
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                db.NumberPoolItems.Single(x => x.ID == poolId && x.NumberType == numberType.ToString()).Used = true;
                db.SubmitChanges();
            }
        }
    }

    public static class NumberpoolDLLinq
    {
        public enum NumberType { GC }

        /// <summary>
        /// Reserves the lowest free number of the type and returns it as "number,poolId".
        /// </summary>
        public static string GetNextItemNumber(NumberType numberType)
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                NumberPoolItem item = db.NumberPoolItems.Where(x => x.NumberType == numberType.ToString() && !x.Reserved && !x.Used).OrderBy(x => x.ID).First();
                item.Reserved = true;
                db.SubmitChanges();
                return item.Number + "," + item.ID;
            }
        }
    }

    public static class Customers
    {
        public static string GetCashAccountCust()
        {
            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                return db.Customers.Where(x => x.IsCashAccount).Select(x => x.CustomerNumber).First();
            }
        }
    }

    /// <summary>
    /// Branch connection strings are kept in plain form in the stand-in database, so Reveal hands the
    /// stored value back unchanged.
    /// </summary>
    public static class BranchSecret
    {
        public static string Reveal(string stored)
        {
            return stored;
        }
    }
}
