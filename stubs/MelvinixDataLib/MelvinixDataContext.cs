// Stand-in for the program's MelvinixDataLib data context: the tables that the gift card module and
// this stand-in read, on the same database as the module's own (the config file's connection string).
using System;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace MelvinixDataLib
{
    public class MelvinixDataContext : DataContext
    {
        public MelvinixDataContext() :
                base(ConfigurationManager.ConnectionStrings["melvinix.Properties.Settings.NewDataSQLConnectionString"].ConnectionString)
        {
        }

        public Table<Payment> Payments { get { return GetTable<Payment>(); } }
        public Table<CustJournal> CustJournals { get { return GetTable<CustJournal>(); } }
        public Table<AuditTrailTA> AuditTrailTAs { get { return GetTable<AuditTrailTA>(); } }
        public Table<WSUrl> WSUrls { get { return GetTable<WSUrl>(); } }
        public Table<NumberPoolItem> NumberPoolItems { get { return GetTable<NumberPoolItem>(); } }
        public Table<NumberSetting> NumberSettings { get { return GetTable<NumberSetting>(); } }
        public Table<Customer> Customers { get { return GetTable<Customer>(); } }
    }

    [Table(Name = "dbo.Payments")]
    public class Payment
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string DocNumber { get; set; }
        [Column] public DateTime? PaymentDate { get; set; }
        [Column] public string CustomerNumber { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public double? AmountDue { get; set; }
        [Column] public double? CreditCard { get; set; }
        [Column] public double? Cash { get; set; }
        [Column] public string Payment_Type { get; set; }
    }

    [Table(Name = "dbo.CustJournals")]
    public class CustJournal
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string CustomerNumber { get; set; }
        [Column] public DateTime? JournalDate { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string DocNumber { get; set; }
        [Column] public double? Amount { get; set; }
        [Column] public string UserName { get; set; }
    }

    [Table(Name = "dbo.AuditTrailTA")]
    public class AuditTrailTA
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public DateTime? DateAndTime { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string ObjectType { get; set; }
        [Column] public string ObjectID { get; set; }
        [Column] public string ActionType { get; set; }
        [Column] public string NewValue { get; set; }
    }

    [Table(Name = "dbo.WSUrls")]
    public class WSUrl
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string GiftcardURL { get; set; }
    }

    [Table(Name = "dbo.NumberPool")]
    public class NumberPoolItem
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string NumberType { get; set; }
        [Column] public string Number { get; set; }
        [Column] public bool Reserved { get; set; }
        [Column] public bool Used { get; set; }
    }

    [Table(Name = "dbo.NumberSettings")]
    public class NumberSetting
    {
        [Column(IsPrimaryKey = true)] public string Field { get; set; }
        [Column] public string Value { get; set; }
    }

    [Table(Name = "dbo.Customers")]
    public class Customer
    {
        [Column(IsPrimaryKey = true)] public string CustomerNumber { get; set; }
        [Column] public string CustomerName { get; set; }
        [Column] public bool IsCashAccount { get; set; }
    }
}
