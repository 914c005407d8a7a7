-- Tables of the MelvinixDataLib stand-in, on the same SQLite database as the gift card tables.
CREATE TABLE Payments (ID INTEGER PRIMARY KEY AUTOINCREMENT, DocNumber NVARCHAR(50), PaymentDate DATETIME, CustomerNumber NVARCHAR(50),
    CustomerName NVARCHAR(200), UserName NVARCHAR(50), AmountDue FLOAT, CreditCard FLOAT, Cash FLOAT, Payment_Type NVARCHAR(50));
CREATE TABLE CustJournals (ID INTEGER PRIMARY KEY AUTOINCREMENT, CustomerNumber NVARCHAR(50), JournalDate DATETIME, Description NVARCHAR(200),
    DocNumber NVARCHAR(50), Amount FLOAT, UserName NVARCHAR(50));
CREATE TABLE AuditTrailTA (ID INTEGER PRIMARY KEY AUTOINCREMENT, DateAndTime DATETIME, UserName NVARCHAR(50), ObjectType NVARCHAR(50),
    ObjectID NVARCHAR(50), ActionType NVARCHAR(50), NewValue NVARCHAR(200));
CREATE TABLE WSUrls (ID INTEGER PRIMARY KEY AUTOINCREMENT, GiftcardURL NVARCHAR(200));
CREATE TABLE NumberPool (ID INTEGER PRIMARY KEY AUTOINCREMENT, NumberType NVARCHAR(20), Number NVARCHAR(50), Reserved BIT NOT NULL DEFAULT 0, Used BIT NOT NULL DEFAULT 0);
CREATE TABLE NumberSettings (Field NVARCHAR(20) PRIMARY KEY, Value NVARCHAR(50));
CREATE TABLE Customers (CustomerNumber NVARCHAR(50) PRIMARY KEY, CustomerName NVARCHAR(200), IsCashAccount BIT NOT NULL DEFAULT 0);

-- The gift card service stand-in listens on this machine (see the README's start command).
INSERT INTO WSUrls (GiftcardURL) VALUES ('http://127.0.0.1:5077/GiftCard/');
INSERT INTO NumberSettings (Field, Value) VALUES ('GC', 'GC'), ('GCNum', '1');
INSERT INTO Customers (CustomerNumber, CustomerName, IsCashAccount) VALUES ('CASH', 'Cash Sales', 1);
