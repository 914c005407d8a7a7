-- The branch database's gift card tables, in the form SQLite runs (the compact-database stand-in
-- keeps them in one file), and the settings rows that a fresh branch needs.
CREATE TABLE GCAccounts (AccountNumber NVARCHAR(50) NOT NULL PRIMARY KEY, Currency NCHAR(10) NOT NULL, SequenceNumber NVARCHAR(50),
    LoadValue DECIMAL(18,2) NOT NULL, isRetired BIT NOT NULL, DeductValue DECIMAL(18,2) NOT NULL, Balance DECIMAL(18,2) NOT NULL,
    Barcode NVARCHAR(50) NOT NULL, CreateDate DATETIME, LastTransactionDate DATETIME, LastTransType NVARCHAR(50), IssueBranch NVARCHAR(50),
    LastBranchActivity NVARCHAR(50));
CREATE TABLE GCTransactions (TransID INTEGER PRIMARY KEY AUTOINCREMENT, AccountNumber NVARCHAR(50) REFERENCES GCAccounts (AccountNumber),
    TransTypeDesc NVARCHAR(50) NOT NULL, CurrencyCode NVARCHAR(50) NOT NULL, DateProcessed DATETIME, TransactionDate DATETIME,
    Amount DECIMAL(18,2) NOT NULL, CustomerName NVARCHAR(4000), CustomerContact NVARCHAR(50), TransactionBranch NVARCHAR(50) NOT NULL,
    BranchRecon BIT NOT NULL, WebSync BIT NOT NULL, DateReconned DATETIME);
CREATE TABLE GCCustInfo (AccID INTEGER PRIMARY KEY AUTOINCREMENT, AccountNumber NVARCHAR(50) NOT NULL REFERENCES GCAccounts (AccountNumber),
    BuyerName NVARCHAR(4000), BuyerContact NVARCHAR(50), RedeemerName NVARCHAR(4000), RedeemerContact NVARCHAR(50), BuyerMail NVARCHAR(4000),
    RedeemerMail NVARCHAR(4000));
CREATE TABLE GCBranches (ID INTEGER PRIMARY KEY AUTOINCREMENT, GCBranchName NVARCHAR(4000), GCBranchCode NVARCHAR(5), DefaultBranch BIT NOT NULL);
CREATE TABLE Parameters (FBranchCode NCHAR(10), IsMaster BIT);
CREATE TABLE BranchConnections (ID INTEGER PRIMARY KEY AUTOINCREMENT, CompanyName NVARCHAR(4000), ConnectionString NVARCHAR(4000),
    DatabaseName NVARCHAR(4000), DNSUrl NVARCHAR(4000), BranchCode NVARCHAR(50), IsLocal BIT, LastUpdate DATETIME);
CREATE TABLE GCHeaders (GCNumber NVARCHAR(50) NOT NULL PRIMARY KEY, AccountType NVARCHAR(50), Address NVARCHAR(4000), Branch NVARCHAR(50),
    CustCell NVARCHAR(50), CustomerName NVARCHAR(4000), CustomerNumber NVARCHAR(50), EMail NVARCHAR(4000), GCDate DATETIME,
    Notes NVARCHAR(4000), Posted BIT NOT NULL, Salesman NVARCHAR(50), Total FLOAT);
CREATE TABLE GCLine (GCLineID INTEGER PRIMARY KEY AUTOINCREMENT, GCNumber NVARCHAR(50) REFERENCES GCHeaders (GCNumber),
    AccountNumber NVARCHAR(50), LoadAmout FLOAT);

-- This branch, and the branches of the chain with the master branch marked.
INSERT INTO Parameters (FBranchCode, IsMaster) VALUES ('BR1', 0);
INSERT INTO GCBranches (GCBranchName, GCBranchCode, DefaultBranch) VALUES ('Head Office', 'HQ', 1), ('North Branch', 'BR1', 0), ('South Branch', 'BR2', 0);
