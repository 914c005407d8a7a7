using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace RalsaLix
{
    /// <summary>
    /// One row of dbo.GCTransactions, which records one transaction amount against a gift card
    /// account and links to its GCAccount through the AccountNumber column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCTransactions")]
    public class GCTransaction : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Every PropertyChanging raise passes this one static instance, so the class creates it
        /// once. Its property name is empty, which means listeners learn only that the object is
        /// about to change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Holds the identity value assigned by the database. It stays 0 on a new object until
        /// SubmitChanges inserts the row.
        /// </summary>
        private int _TransID;

        private string _AccountNumber;

        private string _TransTypeDesc;

        private string _CurrencyCode;

        private System.Nullable<System.DateTime> _DateProcessed;

        private System.Nullable<System.DateTime> _TransactionDate;

        private decimal _Amount;

        private string _CustomerName;

        private string _CustomerContact;

        private string _TransactionBranch;

        private bool _BranchRecon;

        private bool _WebSync;

        private System.Nullable<System.DateTime> _DateReconned;

        /// <summary>
        /// Wraps the related account. While it is neither loaded nor assigned, LINQ to SQL can fill
        /// it on first read when deferred loading is enabled, and the AccountNumber setter stays
        /// open for direct edits.
        /// </summary>
        private EntityRef<GCAccount> _GCAccount;

        public GCTransaction()
        {
            // An empty EntityRef reports HasLoadedOrAssignedValue as false. That state is what
            // lets AccountNumber be set directly on a fresh object before any account is attached.
            this._GCAccount = default(EntityRef<GCAccount>);
        }

        /// <summary>
        /// IsDbGenerated tells LINQ to SQL not to send this column on insert, and AutoSync.OnInsert
        /// makes it read the new identity back into _TransID after the insert succeeds.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int TransID
        {
            get
            {
                return this._TransID;
            }
            set
            {
                // Assigning the value already held raises no events, so the DataContext does not
                // mark the entity as modified and issues no UPDATE for it.
                if ((this._TransID != value))
                {
                    // PropertyChanging must fire while the field still holds the old value. The
                    // DataContext uses that moment to snapshot original values, which feed the
                    // WHERE clause of the later UPDATE, so reordering these lines would lose the
                    // originals.
                    this.SendPropertyChanging();
                    this._TransID = value;
                    this.SendPropertyChanged("TransID");
                }
            }
        }

        /// <summary>
        /// Foreign key column to GCAccounts. It has no NOT NULL, so a transaction row may exist
        /// with no account.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccountNumber", DbType = "NVarChar(50)")]
        public string AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                if ((this._AccountNumber != value))
                {
                    // Once the GCAccount reference is loaded or assigned, a direct key edit would
                    // leave the key and the reference pointing at different accounts, so the
                    // setter throws instead. For example, reading tx.GCAccount and then setting
                    // tx.AccountNumber from "A1" to "A2" throws, while setting it to the same "A1"
                    // does nothing because the comparison above fails first. To move a loaded
                    // transaction to another account, assign GCAccount.
                    if (this._GCAccount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AccountNumber = value;
                    this.SendPropertyChanged("AccountNumber");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and CanBeNull is false, so this value must be set before the row
        /// is inserted. A null left here makes the insert fail.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransTypeDesc", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string TransTypeDesc
        {
            get
            {
                return this._TransTypeDesc;
            }
            set
            {
                if ((this._TransTypeDesc != value))
                {
                    this.SendPropertyChanging();
                    this._TransTypeDesc = value;
                    this.SendPropertyChanged("TransTypeDesc");
                }
            }
        }

        /// <summary>
        /// Also required before insert. It is stored as NVarChar(50) and is not padded, unlike
        /// GCAccount.Currency.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CurrencyCode", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string CurrencyCode
        {
            get
            {
                return this._CurrencyCode;
            }
            set
            {
                if ((this._CurrencyCode != value))
                {
                    this.SendPropertyChanging();
                    this._CurrencyCode = value;
                    this.SendPropertyChanged("CurrencyCode");
                }
            }
        }

        /// <summary>
        /// DateProcessed, TransactionDate and DateReconned are all nullable, so null round-trips as
        /// a database NULL rather than as a default date.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DateProcessed", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DateProcessed
        {
            get
            {
                return this._DateProcessed;
            }
            set
            {
                if ((this._DateProcessed != value))
                {
                    this.SendPropertyChanging();
                    this._DateProcessed = value;
                    this.SendPropertyChanged("DateProcessed");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransactionDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> TransactionDate
        {
            get
            {
                return this._TransactionDate;
            }
            set
            {
                if ((this._TransactionDate != value))
                {
                    this.SendPropertyChanging();
                    this._TransactionDate = value;
                    this.SendPropertyChanged("TransactionDate");
                }
            }
        }

        /// <summary>
        /// The column keeps two decimal places, so fractional digits beyond the second set here do
        /// not survive a round trip through the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Amount", DbType = "Decimal(18,2) NOT NULL")]
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                if ((this._Amount != value))
                {
                    this.SendPropertyChanging();
                    this._Amount = value;
                    this.SendPropertyChanged("Amount");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) has no length limit, unlike CustomerContact and TransactionBranch, which
        /// are capped at 50 characters by the database on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerName", DbType = "NVarChar(MAX)")]
        public string CustomerName
        {
            get
            {
                return this._CustomerName;
            }
            set
            {
                if ((this._CustomerName != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerName = value;
                    this.SendPropertyChanged("CustomerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerContact", DbType = "NVarChar(50)")]
        public string CustomerContact
        {
            get
            {
                return this._CustomerContact;
            }
            set
            {
                if ((this._CustomerContact != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerContact = value;
                    this.SendPropertyChanged("CustomerContact");
                }
            }
        }

        /// <summary>
        /// NOT NULL, so a branch value is required before insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TransactionBranch", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string TransactionBranch
        {
            get
            {
                return this._TransactionBranch;
            }
            set
            {
                if ((this._TransactionBranch != value))
                {
                    this.SendPropertyChanging();
                    this._TransactionBranch = value;
                    this.SendPropertyChanged("TransactionBranch");
                }
            }
        }

        /// <summary>
        /// A NOT NULL bit, so a new object defaults to false and is written as false unless it is
        /// set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BranchRecon", DbType = "Bit NOT NULL")]
        public bool BranchRecon
        {
            get
            {
                return this._BranchRecon;
            }
            set
            {
                if ((this._BranchRecon != value))
                {
                    this.SendPropertyChanging();
                    this._BranchRecon = value;
                    this.SendPropertyChanged("BranchRecon");
                }
            }
        }

        /// <summary>
        /// Also NOT NULL and false by default, and it is tracked independently of BranchRecon.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WebSync", DbType = "Bit NOT NULL")]
        public bool WebSync
        {
            get
            {
                return this._WebSync;
            }
            set
            {
                if ((this._WebSync != value))
                {
                    this.SendPropertyChanging();
                    this._WebSync = value;
                    this.SendPropertyChanged("WebSync");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DateReconned", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DateReconned
        {
            get
            {
                return this._DateReconned;
            }
            set
            {
                if ((this._DateReconned != value))
                {
                    this.SendPropertyChanging();
                    this._DateReconned = value;
                    this.SendPropertyChanged("DateReconned");
                }
            }
        }

        /// <summary>
        /// IsForeignKey marks this side as the holder of the key. ThisKey and OtherKey both name
        /// AccountNumber, so the reference resolves by matching that column against
        /// GCAccounts.AccountNumber.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "GCAccount_GCTransaction", Storage = "_GCAccount", ThisKey = "AccountNumber", OtherKey = "AccountNumber", IsForeignKey = true)]
        public GCAccount GCAccount
        {
            get
            {
                return this._GCAccount.Entity;
            }
            set
            {
                // Keeps the old account so this transaction can be taken out of that account's
                // GCTransactions set after the reference changes.
                GCAccount previousValue = this._GCAccount.Entity;
                // The setter proceeds for a different account, or when the reference has never
                // been loaded or assigned. For example, on a new transaction, GCAccount = null
                // still runs the body, marks the reference as assigned, and from then on locks the
                // AccountNumber setter.
                if (((previousValue != value)
                            || (this._GCAccount.HasLoadedOrAssignedValue == false)))
                {
                    // Raised before anything changes, so the tracker snapshots the old key value
                    // that the body below overwrites.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before Remove. Remove runs
                        // GCAccount.detach_GCTransactions, which sets this.GCAccount = null, and
                        // because the Entity is already null and assigned, that nested call finds
                        // nothing to change and returns instead of recursing.
                        this._GCAccount.Entity = null;
                        previousValue.GCTransactions.Remove(this);
                    }
                    // The new account is stored before Add for the same reason. The attach
                    // callback's GCAccount = value then sees the same value and does nothing.
                    this._GCAccount.Entity = value;
                    if ((value != null))
                    {
                        value.GCTransactions.Add(this);
                        // Writes the field directly because the AccountNumber setter would now
                        // throw: the reference has just been assigned. As a result the key change
                        // is announced only through the "GCAccount" notification below.
                        this._AccountNumber = value.AccountNumber;
                    }
                    else
                    {
                        // Detaching from every account leaves the foreign key null, which the
                        // nullable AccountNumber column accepts.
                        this._AccountNumber = default(string);
                    }
                    this.SendPropertyChanged("GCAccount");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event with the shared empty-name args and does nothing when no handler is
        /// attached. It is virtual, so a subclass can intercept every pending change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, each call creates new args carrying the property name.
        /// Listeners can therefore tell which property changed, for example "Amount".
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// One row of dbo.GCCustInfo, which holds buyer and redeemer names, contacts and mail for a
    /// gift card account. AccID and AccountNumber are both marked IsPrimaryKey, so LINQ to SQL
    /// identifies a row by the pair.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCCustInfo")]
    public class GCCustInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _AccID;

        private string _AccountNumber;

        private string _BuyerName;

        private string _BuyerContact;

        private string _RedeemerName;

        private string _RedeemerContact;

        private string _BuyerMail;

        private string _RedeemerMail;

        /// <summary>
        /// The reference to the owning account. The AccountNumber setter checks it exactly as
        /// GCTransaction does.
        /// </summary>
        private EntityRef<GCAccount> _GCAccount;

        public GCCustInfo()
        {
            this._GCAccount = default(EntityRef<GCAccount>);
        }

        /// <summary>
        /// The identity half of the two-column key. It is filled by the database on insert and read
        /// back through AutoSync.OnInsert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int AccID
        {
            get
            {
                return this._AccID;
            }
            set
            {
                if ((this._AccID != value))
                {
                    this.SendPropertyChanging();
                    this._AccID = value;
                    this.SendPropertyChanged("AccID");
                }
            }
        }

        /// <summary>
        /// This column is both part of the primary key and the foreign key to GCAccounts. It is NOT
        /// NULL, so a row needs an account number, set here or through GCAccount, before insert.
        /// LINQ to SQL refuses SubmitChanges when a key member of an already tracked row has
        /// changed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccountNumber", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                if ((this._AccountNumber != value))
                {
                    // Throws once the account reference is loaded or assigned, so that the key
                    // cannot drift away from the referenced account.
                    if (this._GCAccount.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AccountNumber = value;
                    this.SendPropertyChanged("AccountNumber");
                }
            }
        }

        /// <summary>
        /// BuyerName, RedeemerName, BuyerMail and RedeemerMail are NVarChar(MAX), while the two
        /// contact columns are limited to 50 characters by the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BuyerName", DbType = "NVarChar(MAX)")]
        public string BuyerName
        {
            get
            {
                return this._BuyerName;
            }
            set
            {
                if ((this._BuyerName != value))
                {
                    this.SendPropertyChanging();
                    this._BuyerName = value;
                    this.SendPropertyChanged("BuyerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BuyerContact", DbType = "NVarChar(50)")]
        public string BuyerContact
        {
            get
            {
                return this._BuyerContact;
            }
            set
            {
                if ((this._BuyerContact != value))
                {
                    this.SendPropertyChanging();
                    this._BuyerContact = value;
                    this.SendPropertyChanged("BuyerContact");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RedeemerName", DbType = "NVarChar(MAX)")]
        public string RedeemerName
        {
            get
            {
                return this._RedeemerName;
            }
            set
            {
                if ((this._RedeemerName != value))
                {
                    this.SendPropertyChanging();
                    this._RedeemerName = value;
                    this.SendPropertyChanged("RedeemerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RedeemerContact", DbType = "NVarChar(50)")]
        public string RedeemerContact
        {
            get
            {
                return this._RedeemerContact;
            }
            set
            {
                if ((this._RedeemerContact != value))
                {
                    this.SendPropertyChanging();
                    this._RedeemerContact = value;
                    this.SendPropertyChanged("RedeemerContact");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BuyerMail", DbType = "NVarChar(MAX)")]
        public string BuyerMail
        {
            get
            {
                return this._BuyerMail;
            }
            set
            {
                if ((this._BuyerMail != value))
                {
                    this.SendPropertyChanging();
                    this._BuyerMail = value;
                    this.SendPropertyChanged("BuyerMail");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_RedeemerMail", DbType = "NVarChar(MAX)")]
        public string RedeemerMail
        {
            get
            {
                return this._RedeemerMail;
            }
            set
            {
                if ((this._RedeemerMail != value))
                {
                    this.SendPropertyChanging();
                    this._RedeemerMail = value;
                    this.SendPropertyChanged("RedeemerMail");
                }
            }
        }

        /// <summary>
        /// Same shape as GCTransaction.GCAccount, but it keeps GCAccount.GCCustInfos in step
        /// instead of GCTransactions.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "GCAccount_GCCustInfo", Storage = "_GCAccount", ThisKey = "AccountNumber", OtherKey = "AccountNumber", IsForeignKey = true)]
        public GCAccount GCAccount
        {
            get
            {
                return this._GCAccount.Entity;
            }
            set
            {
                GCAccount previousValue = this._GCAccount.Entity;
                // Proceeds for a different account or for the first assignment, including a first
                // assignment of null, which still marks the reference as assigned.
                if (((previousValue != value)
                            || (this._GCAccount.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove so that the detach callback's nested GCAccount =
                        // null finds no change and stops.
                        this._GCAccount.Entity = null;
                        previousValue.GCCustInfos.Remove(this);
                    }
                    // Stored before Add so that the attach callback's nested GCAccount = value is
                    // a no-op.
                    this._GCAccount.Entity = value;
                    if ((value != null))
                    {
                        value.GCCustInfos.Add(this);
                        // Copies the account's current key into this row's key field without going
                        // through the throwing setter. A later change to the account's
                        // AccountNumber is not pushed here.
                        this._AccountNumber = value.AccountNumber;
                    }
                    else
                    {
                        // A null account leaves AccountNumber null, and the NOT NULL column will
                        // reject that on submit.
                        this._AccountNumber = default(string);
                    }
                    this.SendPropertyChanged("GCAccount");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared empty-name args, so a listener cannot tell which field is about to
        /// change, only that one is.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// One row of dbo.GCAccounts keyed by AccountNumber, holding currency, load, deduct and balance
    /// amounts and the latest activity. It is the parent side of the links to GCCustInfo and
    /// GCTransaction rows.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCAccounts")]
    public class GCAccount : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The primary key. It is also copied into each child's AccountNumber when that child's
        /// GCAccount is assigned.
        /// </summary>
        private string _AccountNumber;

        /// <summary>
        /// NChar(10) is fixed length, so SQL Server pads stored values with spaces. A value such as
        /// "USD" reads back followed by seven spaces, which matters when comparing it with
        /// GCTransaction.CurrencyCode, an unpadded NVarChar; compare trimmed values.
        /// </summary>
        private string _Currency;

        private string _SequenceNumber;

        /// <summary>
        /// LoadValue, DeductValue and Balance are all decimal(18,2), NOT NULL and zero on a new
        /// object. None of the setters here derives one from another.
        /// </summary>
        private decimal _LoadValue;

        /// <summary>
        /// A NOT NULL bit that defaults to false. Its name is used as declared, starting with a
        /// lower-case letter.
        /// </summary>
        private bool _isRetired;

        private decimal _DeductValue;

        private decimal _Balance;

        /// <summary>
        /// NOT NULL with CanBeNull false, so it must be set before insert, while SequenceNumber is
        /// optional.
        /// </summary>
        private string _Barcode;

        private System.Nullable<System.DateTime> _CreateDate;

        private System.Nullable<System.DateTime> _LastTransactionDate;

        private string _LastTransType;

        private string _IssueBranch;

        private string _LastBranchActivity;

        /// <summary>
        /// Child customer-info rows. The constructor creates the set and never replaces it, so its
        /// attach and detach callbacks stay wired for the object's lifetime.
        /// </summary>
        private EntitySet<GCCustInfo> _GCCustInfos;

        /// <summary>
        /// Child transaction rows, handled the same way as _GCCustInfos.
        /// </summary>
        private EntitySet<GCTransaction> _GCTransactions;

        public GCAccount()
        {
            // EntitySet invokes the first delegate when an item is added and the second when one
            // is removed. That is where each child's back-reference and copied key get updated.
            // The sets must exist before LINQ to SQL or a caller touches the properties, so they
            // are built here.
            this._GCCustInfos = new EntitySet<GCCustInfo>(new Action<GCCustInfo>(this.attach_GCCustInfos), new Action<GCCustInfo>(this.detach_GCCustInfos));
            this._GCTransactions = new EntitySet<GCTransaction>(new Action<GCTransaction>(this.attach_GCTransactions), new Action<GCTransaction>(this.detach_GCTransactions));
        }

        /// <summary>
        /// The primary key. Changing it here does not rewrite the AccountNumber already copied into
        /// loaded children, which pick up a key only when their GCAccount is assigned. LINQ to SQL
        /// also refuses SubmitChanges when the key of a tracked row changes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccountNumber", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                if ((this._AccountNumber != value))
                {
                    this.SendPropertyChanging();
                    this._AccountNumber = value;
                    this.SendPropertyChanged("AccountNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Currency", DbType = "NChar(10) NOT NULL", CanBeNull = false)]
        public string Currency
        {
            get
            {
                return this._Currency;
            }
            set
            {
                if ((this._Currency != value))
                {
                    this.SendPropertyChanging();
                    this._Currency = value;
                    this.SendPropertyChanged("Currency");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SequenceNumber", DbType = "NVarChar(50)")]
        public string SequenceNumber
        {
            get
            {
                return this._SequenceNumber;
            }
            set
            {
                if ((this._SequenceNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SequenceNumber = value;
                    this.SendPropertyChanged("SequenceNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LoadValue", DbType = "Decimal(18,2) NOT NULL")]
        public decimal LoadValue
        {
            get
            {
                return this._LoadValue;
            }
            set
            {
                if ((this._LoadValue != value))
                {
                    this.SendPropertyChanging();
                    this._LoadValue = value;
                    this.SendPropertyChanged("LoadValue");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isRetired", DbType = "Bit NOT NULL")]
        public bool isRetired
        {
            get
            {
                return this._isRetired;
            }
            set
            {
                if ((this._isRetired != value))
                {
                    this.SendPropertyChanging();
                    this._isRetired = value;
                    this.SendPropertyChanged("isRetired");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DeductValue", DbType = "Decimal(18,2) NOT NULL")]
        public decimal DeductValue
        {
            get
            {
                return this._DeductValue;
            }
            set
            {
                if ((this._DeductValue != value))
                {
                    this.SendPropertyChanging();
                    this._DeductValue = value;
                    this.SendPropertyChanged("DeductValue");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Balance", DbType = "Decimal(18,2) NOT NULL")]
        public decimal Balance
        {
            get
            {
                return this._Balance;
            }
            set
            {
                if ((this._Balance != value))
                {
                    this.SendPropertyChanging();
                    this._Balance = value;
                    this.SendPropertyChanged("Balance");
                }
            }
        }

        /// <summary>
        /// A barcode is required (NOT NULL, CanBeNull false), and the database limits it to 50
        /// characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Barcode", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Barcode
        {
            get
            {
                return this._Barcode;
            }
            set
            {
                if ((this._Barcode != value))
                {
                    this.SendPropertyChanging();
                    this._Barcode = value;
                    this.SendPropertyChanged("Barcode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreateDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// LastTransactionDate, LastTransType and LastBranchActivity are plain columns. Adding a
        /// GCTransaction through the association does not update them here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastTransactionDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> LastTransactionDate
        {
            get
            {
                return this._LastTransactionDate;
            }
            set
            {
                if ((this._LastTransactionDate != value))
                {
                    this.SendPropertyChanging();
                    this._LastTransactionDate = value;
                    this.SendPropertyChanged("LastTransactionDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastTransType", DbType = "NVarChar(50)")]
        public string LastTransType
        {
            get
            {
                return this._LastTransType;
            }
            set
            {
                if ((this._LastTransType != value))
                {
                    this.SendPropertyChanging();
                    this._LastTransType = value;
                    this.SendPropertyChanged("LastTransType");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves this column out of the optimistic-concurrency WHERE clause.
        /// Another user's change to IssueBranch alone therefore cannot cause a
        /// ChangeConflictException when this row is updated or deleted, while the other columns
        /// keep the default check, which compares their original values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IssueBranch", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string IssueBranch
        {
            get
            {
                return this._IssueBranch;
            }
            set
            {
                if ((this._IssueBranch != value))
                {
                    this.SendPropertyChanging();
                    this._IssueBranch = value;
                    this.SendPropertyChanged("IssueBranch");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastBranchActivity", DbType = "NVarChar(50)")]
        public string LastBranchActivity
        {
            get
            {
                return this._LastBranchActivity;
            }
            set
            {
                if ((this._LastBranchActivity != value))
                {
                    this.SendPropertyChanging();
                    this._LastBranchActivity = value;
                    this.SendPropertyChanged("LastBranchActivity");
                }
            }
        }

        /// <summary>
        /// The parent side of the GCCustInfo link, with no IsForeignKey. The rows matching on
        /// AccountNumber are fetched when the set is first enumerated, provided deferred loading is
        /// on.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "GCAccount_GCCustInfo", Storage = "_GCCustInfos", ThisKey = "AccountNumber", OtherKey = "AccountNumber")]
        public EntitySet<GCCustInfo> GCCustInfos
        {
            get
            {
                return this._GCCustInfos;
            }
            set
            {
                // Assign replaces the set's contents with the given items but keeps the same
                // EntitySet object, so the callbacks wired in the constructor still run for the
                // items that enter and leave.
                this._GCCustInfos.Assign(value);
            }
        }
        /// <summary>
        /// The parent side of the GCTransaction link, loaded and assigned the same way as
        /// GCCustInfos.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "GCAccount_GCTransaction", Storage = "_GCTransactions", ThisKey = "AccountNumber", OtherKey = "AccountNumber")]
        public EntitySet<GCTransaction> GCTransactions
        {
            get
            {
                return this._GCTransactions;
            }
            set
            {
                this._GCTransactions.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by the property setters and the four attach and detach callbacks below, so adding
        /// or removing a child also marks this account as about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a GCCustInfo enters the set. It notifies first so the account is tracked, then
        /// points the child at this account, which copies AccountNumber into it. When the add came
        /// from the child's own GCAccount setter, that setter has already stored this account, so
        /// this assignment sees no change and returns.
        /// </summary>
        private void attach_GCCustInfos(GCCustInfo entity)
        {
            this.SendPropertyChanging();
            entity.GCAccount = this;
        }

        /// <summary>
        /// Runs when a GCCustInfo leaves the set. Clearing the child's reference also sets its
        /// AccountNumber to null. When the removal started in the child's setter, the reference is
        /// already null and this call is a no-op.
        /// </summary>
        private void detach_GCCustInfos(GCCustInfo entity)
        {
            this.SendPropertyChanging();
            entity.GCAccount = null;
        }

        /// <summary>
        /// The transaction counterpart of attach_GCCustInfos. It notifies, then assigns this
        /// account to the child, which copies the key into GCTransaction.AccountNumber.
        /// </summary>
        private void attach_GCTransactions(GCTransaction entity)
        {
            this.SendPropertyChanging();
            entity.GCAccount = this;
        }

        /// <summary>
        /// Clears the transaction's reference and its AccountNumber. This runs on every removal
        /// from GCTransactions, including the removal the child's own setter performs before it
        /// switches accounts.
        /// </summary>
        private void detach_GCTransactions(GCTransaction entity)
        {
            this.SendPropertyChanging();
            entity.GCAccount = null;
        }

    }
    /// <summary>
    /// The unit of work over the database. It tracks loaded entities, collects changes through
    /// their notification events, and writes them on SubmitChanges, and each property below returns
    /// one mapped table.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "NewDataSQL")]
    public class GCLINQDataContext : System.Data.Linq.DataContext
    {

        /// <summary>
        /// AttributeMappingSource builds the mapping from the Table, Column and Association
        /// attributes in this file. It is static, so every context made through the first three
        /// constructors shares one mapping instead of rebuilding it.
        /// </summary>
        private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Reads its connection string from
        /// melvinix.Properties.Settings.Default.NewDataSQLConnectionString in the application
        /// settings, so changing the target database needs no code change.
        /// </summary>
        public GCLINQDataContext() :
                base(global::melvinix.Properties.Settings.Default.NewDataSQLConnectionString, mappingSource)
        {
        }

        /// <summary>
        /// DataContext accepts a connection string, a server name or a database file path here, and
        /// it still uses the shared attribute mapping.
        /// </summary>
        public GCLINQDataContext(string connection) :
                base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Runs over a connection the caller already holds, so several contexts can share one
        /// connection.
        /// </summary>
        public GCLINQDataContext(System.Data.IDbConnection connection) :
                base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Replaces the attribute mapping with the caller's mapping source, for example an
        /// XmlMappingSource, so the same classes can map to different table names.
        /// </summary>
        public GCLINQDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) :
                base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Combines a caller-supplied connection with a caller-supplied mapping source.
        /// </summary>
        public GCLINQDataContext(System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) :
                base(connection, mappingSource)
        {
        }

        /// <summary>
        /// GetTable returns the context's table object for the type. Nothing is queried until the
        /// result is enumerated or filtered and enumerated, so reading the property is cheap.
        /// </summary>
        public System.Data.Linq.Table<GCAccount> GCAccounts
        {
            get
            {
                return this.GetTable<GCAccount>();
            }
        }

        public System.Data.Linq.Table<GCBranch> GCBranches
        {
            get
            {
                return this.GetTable<GCBranch>();
            }
        }

        /// <summary>
        /// GCCompany and Parameter both map dbo.Parameters. This table sees only FBranchCode, while
        /// Parameters also exposes IsMaster.
        /// </summary>
        public System.Data.Linq.Table<GCCompany> GCCompanies
        {
            get
            {
                return this.GetTable<GCCompany>();
            }
        }

        public System.Data.Linq.Table<GCCustInfo> GCCustInfos
        {
            get
            {
                return this.GetTable<GCCustInfo>();
            }
        }

        /// <summary>
        /// Without a primary key on Parameter, LINQ to SQL can read these rows but will not insert,
        /// update or delete them through SubmitChanges. The same holds for GCCompanies.
        /// </summary>
        public System.Data.Linq.Table<Parameter> Parameters
        {
            get
            {
                return this.GetTable<Parameter>();
            }
        }

        public System.Data.Linq.Table<GCTransaction> GCTransactions
        {
            get
            {
                return this.GetTable<GCTransaction>();
            }
        }

        public System.Data.Linq.Table<BranchConnection> BranchConnections
        {
            get
            {
                return this.GetTable<BranchConnection>();
            }
        }

        /// <summary>
        /// Rows of dbo.GCLine. Each one points to a header by GCNumber, and GCHeader itself keeps
        /// no list of its lines.
        /// </summary>
        public System.Data.Linq.Table<GCLine> GCLines
        {
            get
            {
                return this.GetTable<GCLine>();
            }
        }

        public System.Data.Linq.Table<GCHeader> GCHeaders
        {
            get
            {
                return this.GetTable<GCHeader>();
            }
        }
    }

    /// <summary>
    /// One row of dbo.GCBranches, holding a branch name, a code of up to five characters and a flag
    /// for the default branch, keyed by an identity ID.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCBranches")]
    public class GCBranch : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ID;

        private string _GCBranchName;

        private string _GCBranchCode;

        private bool _DefaultBranch;

        public GCBranch()
        {
        }

        /// <summary>
        /// An identity key, zero on a new object until the insert reads the database value back.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.WhenChanged adds this column's original value to the concurrency WHERE
        /// clause only when this column is itself being updated. A concurrent edit to another
        /// column therefore does not conflict with an update to the name alone.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCBranchName", DbType = "NVarChar(MAX)", UpdateCheck = UpdateCheck.WhenChanged)]
        public string GCBranchName
        {
            get
            {
                return this._GCBranchName;
            }
            set
            {
                if ((this._GCBranchName != value))
                {
                    this.SendPropertyChanging();
                    this._GCBranchName = value;
                    this.SendPropertyChanged("GCBranchName");
                }
            }
        }

        /// <summary>
        /// NVarChar(5): SQL Server rejects a longer code with a truncation error when SubmitChanges
        /// writes it. For example, "ABCDEF" fails while "ABCDE" is stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCBranchCode", DbType = "NVarChar(5)", UpdateCheck = UpdateCheck.WhenChanged)]
        public string GCBranchCode
        {
            get
            {
                return this._GCBranchCode;
            }
            set
            {
                if ((this._GCBranchCode != value))
                {
                    this.SendPropertyChanging();
                    this._GCBranchCode = value;
                    this.SendPropertyChanged("GCBranchCode");
                }
            }
        }

        /// <summary>
        /// A NOT NULL bit that defaults to false on a new object and uses the same WhenChanged
        /// concurrency rule as the other two columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DefaultBranch", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.WhenChanged)]
        public bool DefaultBranch
        {
            get
            {
                return this._DefaultBranch;
            }
            set
            {
                if ((this._DefaultBranch != value))
                {
                    this.SendPropertyChanging();
                    this._DefaultBranch = value;
                    this.SendPropertyChanged("DefaultBranch");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// A read view of dbo.Parameters with only the FBranchCode column. It has no notification
    /// interfaces, so the DataContext keeps a copy of original values to spot edits.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Parameters")]
    public class GCCompany
    {

        private string _FBranchCode;

        public GCCompany()
        {
        }

        /// <summary>
        /// NChar(10) pads stored values with spaces to ten characters, so a code such as "HQ" reads
        /// back with eight trailing spaces.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FBranchCode", DbType = "NChar(10)")]
        public string FBranchCode
        {
            get
            {
                return this._FBranchCode;
            }
            set
            {
                // Stores the value without raising any event. Change detection for this class
                // depends entirely on the DataContext comparing against its saved copy.
                if ((this._FBranchCode != value))
                {
                    this._FBranchCode = value;
                }
            }
        }
    }

    /// <summary>
    /// A second mapping of dbo.Parameters that also reads IsMaster, with the same plain setters as
    /// GCCompany and the same lack of a primary key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Parameters")]
    public class Parameter
    {

        private string _FBranchCode;

        /// <summary>
        /// A nullable bit, so a row can hold true, false or NULL, and code reading it must handle
        /// the null case.
        /// </summary>
        private System.Nullable<bool> _IsMaster;

        public Parameter()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FBranchCode", DbType = "NChar(10)")]
        public string FBranchCode
        {
            get
            {
                return this._FBranchCode;
            }
            set
            {
                if ((this._FBranchCode != value))
                {
                    this._FBranchCode = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsMaster", DbType = "Bit")]
        public System.Nullable<bool> IsMaster
        {
            get
            {
                return this._IsMaster;
            }
            set
            {
                // The lifted != on bool? treats null and false as different. Setting false over
                // null therefore stores false, and setting null over null does nothing.
                if ((this._IsMaster != value))
                {
                    this._IsMaster = value;
                }
            }
        }
    }

    /// <summary>
    /// One branch's database connection in dbo.BranchConnections. IsLocal is a nullable Bit, so a
    /// row can be neither local nor remote.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.BranchConnections")]
    public class BranchConnection : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// The shared empty-name args, created once for the class and passed on every
        /// PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _ID;

        private string _CompanyName;

        private string _ConnectionString;

        private string _DatabaseName;

        private string _DNSUrl;

        private string _BranchCode;

        private System.Nullable<bool> _IsLocal;

        private System.Nullable<System.DateTime> _LastUpdate;

        public BranchConnection()
        {
        }

        /// <summary>
        /// An identity key that the database fills on insert and that is read back through
        /// AutoSync.OnInsert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CompanyName", DbType = "NVarChar(MAX)")]
        public string CompanyName
        {
            get
            {
                return this._CompanyName;
            }
            set
            {
                if ((this._CompanyName != value))
                {
                    this.SendPropertyChanging();
                    this._CompanyName = value;
                    this.SendPropertyChanged("CompanyName");
                }
            }
        }

        /// <summary>
        /// Kept as text in an NVarChar(MAX) column and exposed unchanged. Nothing in this class
        /// parses or opens it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ConnectionString", DbType = "NVarChar(MAX)")]
        public string ConnectionString
        {
            get
            {
                return this._ConnectionString;
            }
            set
            {
                if ((this._ConnectionString != value))
                {
                    this.SendPropertyChanging();
                    this._ConnectionString = value;
                    this.SendPropertyChanged("ConnectionString");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DatabaseName", DbType = "NVarChar(MAX)")]
        public string DatabaseName
        {
            get
            {
                return this._DatabaseName;
            }
            set
            {
                if ((this._DatabaseName != value))
                {
                    this.SendPropertyChanging();
                    this._DatabaseName = value;
                    this.SendPropertyChanged("DatabaseName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DNSUrl", DbType = "NVarChar(MAX)")]
        public string DNSUrl
        {
            get
            {
                return this._DNSUrl;
            }
            set
            {
                if ((this._DNSUrl != value))
                {
                    this.SendPropertyChanging();
                    this._DNSUrl = value;
                    this.SendPropertyChanged("DNSUrl");
                }
            }
        }

        /// <summary>
        /// Stored as NVarChar(50), while GCBranch.GCBranchCode allows only five characters. Values
        /// copied between them must fit the shorter one.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BranchCode", DbType = "NVarChar(50)")]
        public string BranchCode
        {
            get
            {
                return this._BranchCode;
            }
            set
            {
                if ((this._BranchCode != value))
                {
                    this.SendPropertyChanging();
                    this._BranchCode = value;
                    this.SendPropertyChanged("BranchCode");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsLocal", DbType = "Bit")]
        public System.Nullable<bool> IsLocal
        {
            get
            {
                return this._IsLocal;
            }
            set
            {
                // Lifted comparison: null to false, or false to null, counts as a change and
                // raises both events. Null to null does not.
                if ((this._IsLocal != value))
                {
                    this.SendPropertyChanging();
                    this._IsLocal = value;
                    this.SendPropertyChanged("IsLocal");
                }
            }
        }

        /// <summary>
        /// A nullable timestamp that is written only when a caller sets it. No code in this class
        /// updates it on other edits.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastUpdate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> LastUpdate
        {
            get
            {
                return this._LastUpdate;
            }
            set
            {
                if ((this._LastUpdate != value))
                {
                    this.SendPropertyChanging();
                    this._LastUpdate = value;
                    this.SendPropertyChanged("LastUpdate");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// One gift card sale header in dbo.GCHeaders, keyed by its GC number.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCHeaders")]
    public class GCHeader : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One instance shared by every header's PropertyChanging raise. Its empty property name
        /// carries no detail about the field.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The primary key. GCLine.GCNumber refers to it, and GCLine.GCHeader resolves to the
        /// header with the matching value.
        /// </summary>
        private string _GCNumber;

        private string _AccountType;

        private string _Address;

        private string _Branch;

        private string _CustCell;

        private string _CustomerName;

        private string _CustomerNumber;

        private string _EMail;

        private System.Nullable<System.DateTime> _GCDate;

        private string _Notes;

        private bool _Posted;

        private string _Salesman;

        /// <summary>
        /// Stored as Float, a binary floating-point type, unlike the decimal amounts on GCAccount
        /// and GCTransaction. Sums can carry rounding error; for example, 0.1 + 0.2 yields
        /// 0.30000000000000004.
        /// </summary>
        private System.Nullable<double> _Total;

        public GCHeader()
        {
        }

        /// <summary>
        /// NOT NULL and the sole key, so it must be set before insert, and LINQ to SQL refuses
        /// SubmitChanges if it changes on a header it already tracks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCNumber", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string GCNumber
        {
            get
            {
                return this._GCNumber;
            }
            set
            {
                if ((this._GCNumber != value))
                {
                    this.SendPropertyChanging();
                    this._GCNumber = value;
                    this.SendPropertyChanged("GCNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccountType", DbType = "NVarChar(50)")]
        public string AccountType
        {
            get
            {
                return this._AccountType;
            }
            set
            {
                if ((this._AccountType != value))
                {
                    this.SendPropertyChanging();
                    this._AccountType = value;
                    this.SendPropertyChanged("AccountType");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Address", DbType = "NVarChar(MAX)")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    this.SendPropertyChanging();
                    this._Address = value;
                    this.SendPropertyChanged("Address");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Branch", DbType = "NVarChar(50)")]
        public string Branch
        {
            get
            {
                return this._Branch;
            }
            set
            {
                if ((this._Branch != value))
                {
                    this.SendPropertyChanging();
                    this._Branch = value;
                    this.SendPropertyChanged("Branch");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustCell", DbType = "NVarChar(50)")]
        public string CustCell
        {
            get
            {
                return this._CustCell;
            }
            set
            {
                if ((this._CustCell != value))
                {
                    this.SendPropertyChanging();
                    this._CustCell = value;
                    this.SendPropertyChanged("CustCell");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerName", DbType = "NVarChar(MAX)")]
        public string CustomerName
        {
            get
            {
                return this._CustomerName;
            }
            set
            {
                if ((this._CustomerName != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerName = value;
                    this.SendPropertyChanged("CustomerName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerNumber", DbType = "NVarChar(50)")]
        public string CustomerNumber
        {
            get
            {
                return this._CustomerNumber;
            }
            set
            {
                if ((this._CustomerNumber != value))
                {
                    this.SendPropertyChanging();
                    this._CustomerNumber = value;
                    this.SendPropertyChanged("CustomerNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EMail", DbType = "NVarChar(MAX)")]
        public string EMail
        {
            get
            {
                return this._EMail;
            }
            set
            {
                if ((this._EMail != value))
                {
                    this.SendPropertyChanging();
                    this._EMail = value;
                    this.SendPropertyChanged("EMail");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> GCDate
        {
            get
            {
                return this._GCDate;
            }
            set
            {
                if ((this._GCDate != value))
                {
                    this.SendPropertyChanging();
                    this._GCDate = value;
                    this.SendPropertyChanged("GCDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Notes", DbType = "NVarChar(MAX)")]
        public string Notes
        {
            get
            {
                return this._Notes;
            }
            set
            {
                if ((this._Notes != value))
                {
                    this.SendPropertyChanging();
                    this._Notes = value;
                    this.SendPropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// A NOT NULL bit, false on a new object until a caller sets it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Posted", DbType = "Bit NOT NULL")]
        public bool Posted
        {
            get
            {
                return this._Posted;
            }
            set
            {
                if ((this._Posted != value))
                {
                    this.SendPropertyChanging();
                    this._Posted = value;
                    this.SendPropertyChanged("Posted");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Salesman", DbType = "NVarChar(50)")]
        public string Salesman
        {
            get
            {
                return this._Salesman;
            }
            set
            {
                if ((this._Salesman != value))
                {
                    this.SendPropertyChanging();
                    this._Salesman = value;
                    this.SendPropertyChanged("Salesman");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Total", DbType = "Float")]
        public System.Nullable<double> Total
        {
            get
            {
                return this._Total;
            }
            set
            {
                if ((this._Total != value))
                {
                    this.SendPropertyChanging();
                    this._Total = value;
                    this.SendPropertyChanged("Total");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// One gift card line of a sale in dbo.GCLine, linked to its GCHeader by GCNumber.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.GCLine")]
    public class GCLine : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// The shared empty-name args, created once for all GCLine objects.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// An identity key, zero on a new line until the insert returns the database value.
        /// </summary>
        private int _GCLineID;

        private string _GCNumber;

        /// <summary>
        /// A plain column with no association, so setting it never touches any GCAccount or its
        /// sets.
        /// </summary>
        private string _AccountNumber;

        /// <summary>
        /// A nullable Float. The property name is used as declared, and the value is binary
        /// floating point like GCHeader.Total.
        /// </summary>
        private System.Nullable<double> _LoadAmout;

        /// <summary>
        /// Wraps the header reference. While it is empty, GCNumber can be set directly, and once it
        /// is loaded or assigned, the GCNumber setter throws.
        /// </summary>
        private EntityRef<GCHeader> _GCHeader;

        public GCLine()
        {
            // Starts with no loaded or assigned header, which leaves the GCNumber setter open on a
            // fresh line.
            this._GCHeader = default(EntityRef<GCHeader>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCLineID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int GCLineID
        {
            get
            {
                return this._GCLineID;
            }
            set
            {
                if ((this._GCLineID != value))
                {
                    this.SendPropertyChanging();
                    this._GCLineID = value;
                    this.SendPropertyChanged("GCLineID");
                }
            }
        }

        /// <summary>
        /// Foreign key to dbo.GCHeaders. The column is nullable, so a line may have no header.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GCNumber", DbType = "NVarChar(50)")]
        public string GCNumber
        {
            get
            {
                return this._GCNumber;
            }
            set
            {
                if ((this._GCNumber != value))
                {
                    // Blocks a direct key edit once the header is loaded or assigned. For example,
                    // after reading line.GCHeader, setting GCNumber from "H1" to "H2" throws;
                    // assign GCHeader instead.
                    if (this._GCHeader.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._GCNumber = value;
                    this.SendPropertyChanged("GCNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AccountNumber", DbType = "NVarChar(50)")]
        public string AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                if ((this._AccountNumber != value))
                {
                    this.SendPropertyChanging();
                    this._AccountNumber = value;
                    this.SendPropertyChanged("AccountNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LoadAmout", DbType = "Float")]
        public System.Nullable<double> LoadAmout
        {
            get
            {
                return this._LoadAmout;
            }
            set
            {
                if ((this._LoadAmout != value))
                {
                    this.SendPropertyChanging();
                    this._LoadAmout = value;
                    this.SendPropertyChanged("LoadAmout");
                }
            }
        }

        /// <summary>
        /// The sale header this line belongs to; null while the line has no GC number.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "GCHeader_GCLine", Storage = "_GCHeader", ThisKey = "GCNumber", OtherKey = "GCNumber", IsForeignKey = true)]
        public GCHeader GCHeader
        {
            get
            {
                return this._GCHeader.Entity;
            }
            set
            {
                // Runs for a different header, or for the first assignment even when that
                // assignment is null, which marks the reference as assigned and locks the GCNumber
                // setter from then on.
                if (((this._GCHeader.Entity != value)
                            || (this._GCHeader.HasLoadedOrAssignedValue == false)))
                {
                    // Fires before the key field changes, so the tracker records the original
                    // GCNumber for the update.
                    this.SendPropertyChanging();
                    // GCHeader keeps no collection of lines, so only this side is updated and no
                    // callback runs on the header.
                    this._GCHeader.Entity = value;
                    // Bypasses the throwing GCNumber setter and copies the key from the header.
                    // Assigning a header whose GCNumber is "H1" stores "H1", and assigning null
                    // stores null. The change is announced only as "GCHeader".
                    this._GCNumber = (value != null) ? value.GCNumber : default(string);
                    this.SendPropertyChanged("GCHeader");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared empty-name args, so listeners cannot tell which line field is about to
        /// change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Reports the changed property by name, including "GCHeader" when the key changed through
        /// the reference.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
