/*
 * Holds the request and response shapes for the gift card web service. RestServiceGC turns
 * requests into JSON with Newtonsoft and turns the JSON replies back into these response types.
 * Each request carries BranchID and ByUser from BaseRequest, and each response carries a status,
 * message and error id from BaseResponse. With default Newtonsoft settings, the property names are
 * used as the JSON keys exactly as written, including lower-case ones such as balance and
 * includeDeleted. Renaming a property therefore changes what the service receives or returns.
 */
using System;
using System.Collections.Generic;

namespace RalsaLix
{
    public class RestClassesGC
    {
        /// <summary>
        /// Newtonsoft writes and reads enums as numbers by default, so Success, Failure and
        /// Accepted travel as 0, 1 and 2. Reordering these members changes how existing replies are
        /// read.
        /// </summary>
        public enum CallStatusFlag
        {
            Success,
            Failure,
            Accepted
        };

        /// <summary>
        /// Fields that every request sends: the branch the call is made for and the user who makes
        /// it.
        /// </summary>
        public abstract class BaseRequest
        {
            protected BaseRequest() { }

            public Int32 BranchID { get; set; }
            public string ByUser { get; set; }
        }

        /// <summary>
        /// Status fields that every reply carries. A response object is created only when the HTTP
        /// call succeeds, so a null response from RestServiceGC has none of these fields.
        /// </summary>
        public abstract class BaseResponse
        {
            protected BaseResponse() { }

            public CallStatusFlag CallStatusFlag { get; set; }
            public String Message { get; set; }
            public Int32 ErrorId { get; set; }
        }

        public class GetGiftcardBalanceRequest : BaseRequest
        {
            public String Barcode { get; set; }
        }

        public class GetGiftcardBalanceResponse : BaseResponse
        {
            public CardBalance balance { get; set; }
        }

        /// <summary>
        /// ClearHistory is sent along with the barcode, and the service decides what it does with
        /// it.
        /// </summary>
        public class ClearGiftcardBalancesRequest : BaseRequest
        {
            public String Barcode { get; set; }

            public bool ClearHistory { get; set; }
        }

        public class ClearGiftcardBalancesResponse : BaseResponse
        {
        }

        /// <summary>
        /// Balance snapshot for one card. Load, Deduct and Balance are doubles, so amounts are
        /// binary floating-point values, not decimals.
        /// </summary>
        public class CardBalance
        {
            public String AccountNumber { get; set; }
            public String Barcode { get; set; }
            public double Load { get; set; }
            public double Deduct { get; set; }
            public double Balance { get; set; }
            public String IssueBranch { get; set; }
            public String LastBranch { get; set; }
            public DateTime LastTransaction { get; set; }
            public String TransactionType { get; set; }
            public String ErrorMessage { get; set; }
        }

        /// <summary>
        /// Looks transactions up by AccountNumber rather than barcode. includeDeleted is passed
        /// through to the service.
        /// </summary>
        public class GetGiftcardTransactionsRequest : BaseRequest
        {
            public String AccountNumber { get; set; }
            public bool includeDeleted { get; set; }
        }

        public class GetGiftcardTransactionsResponse : BaseResponse
        {
            public List<CardTransaction> transactions { get; set; }
        }

        public class CardTransaction
        {
            public String AccountNumber { get; set; }
            public string TransactionType { get; set; }
            public DateTime TransactionDate { get; set; }
            public double Amount { get; set; }
            public string TransactionBranch { get; set; }
            public string Customer { get; set; }
            public string Contact { get; set; }
        }

        /// <summary>
        /// One load or deduct operation is wrapped in loadTransaction. The same request shape
        /// serves both operations.
        /// </summary>
        public class LoadDeductCardRequest : BaseRequest
        {
            public LoadDeductTransaction loadTransaction { get; set; }
        }

        public class LoadDeductCardResponse : BaseResponse
        {
            public Boolean LoadSuccess { get; set; }
        }

        /// <summary>
        /// Customer name and contact are free text. RestServiceGC escapes this request's JSON
        /// before putting it in the URL.
        /// </summary>
        public class LoadDeductTransaction
        {
            public String AccountNumber { get; set; }
            public String Barcode { get; set; }
            public double Amount { get; set; }
            public string CustomerContact { get; set; }
            public string CustomerName { get; set; }
            public string TransactionBranch { get; set; }
            public string TransTypeDesc { get; set; }
        }

        public class GetBranchListRequest : BaseRequest
        {

        }

        public class GetBranchListResponse : BaseResponse
        {
            public List<BranchInfo> branchList { get; set; }
        }

        public class  BranchInfo
        {
            public int BranchID { get; set; }
            public String BranchName { get; set; }

            public String BranchCode { get; set; }
        }

        /// <summary>
        /// Asks for accounts of one branch code. Each returned AvailableAcount reports through
        /// Scanned whether the service has marked it scanned.
        /// </summary>
        public class GetAvailableAccountsForLoadingRequest : BaseRequest
        {
            public String BranchCode { get; set; }
        }

        public class GetAvailableAccountsForLoadingResponse : BaseResponse
        {
            public List<AvailableAcount> accountList { get; set; }
        }

        public class AvailableAcount
        {
            public String AccountNumber { get; set; }

            public Boolean Scanned { get; set; }
        }

        public class ISBarcodeInDBRequest : BaseRequest
        {
            public String BarCode { get; set; }
        }

        public class ISBarcodeInDBResponse : BaseResponse
        {
            public Boolean InUse { get; set; }
        }

        /// <summary>
        /// NumberOfAccounts is sent as given; nothing here checks it for zero or negative values.
        /// </summary>
        public class CreateNewAccountsRequest : BaseRequest
        {
            public String Branchcode { get; set; }

            public int NumberOfAccounts { get; set; }
        }

        public class CreateNewAccountsResponse : BaseResponse
        {
            public Boolean CreateSuccess { get; set; }
        }

        /// <summary>
        /// Links barcodes to accounts in bulk. The whole list is serialized into a single request.
        /// </summary>
        public class LoadAccountBarcodesRequest : BaseRequest
        {
            public List<CardsLoadList> loadList { get; set; }
        }

        public class LoadAccountBarcodesResponse : BaseResponse
        {
            public Boolean LoadSuccess { get; set; }
        }

        public class CardsLoadList
        {
            public String Branchcode { get; set; }

            public String accountNumber { get; set; }

            public String Barcode { get; set; }
        }
    }
}
