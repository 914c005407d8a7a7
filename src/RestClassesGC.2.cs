using System;
using System.Collections.Generic;

namespace RalsaLix {
    /// <summary>
    /// Request and response messages for the gift card service; each call has its own pair built on
    /// the two base classes.
    /// </summary>
    public class RestClassesGC {
        public RestClassesGC() {


        }

        /// <summary>
        /// Result of a call, reported in every response through BaseResponse.
        /// </summary>
        public enum CallStatusFlag {
            Success,
            Failure,
            Accepted
        }

        /// <summary>
        /// Every request names the branch it acts for and the user making it.
        /// </summary>
        public abstract class BaseRequest {
            public Int32 BranchID { get; set; }
            public string ByUser { get; set; }
        }

        /// <summary>
        /// Message and ErrorId carry the detail when CallStatusFlag is not Success.
        /// </summary>
        public abstract class BaseResponse {
            public CallStatusFlag CallStatusFlag { get; set; }
            public string Message { get; set; }
            public int ErrorId { get; set; }
        }

        public class GetGiftcardBalanceRequest : BaseRequest {
            public string Barcode { get; set; }
        }

        public class GetGiftcardBalanceResponse : BaseResponse {
            public CardBalance balance { get; set; }
        }

        /// <summary>
        /// ClearHistory asks for the card's transaction history to be removed as well as its
        /// balances.
        /// </summary>
        public class ClearGiftcardBalancesRequest : BaseRequest {
            public string Barcode { get; set; }
            public bool ClearHistory { get; set; }
        }

        public class ClearGiftcardBalancesResponse : BaseResponse {
         
        }

        /// <summary>
        /// Load, Deduct and Balance are double, so amounts can carry binary rounding.
        /// </summary>
        public class CardBalance {
            public string AccountNumber { get; set; }
            public string Barcode { get; set; }
            public double Load { get; set; }
            public double Deduct { get; set; }
            public double Balance { get; set; }
            public string IssueBranch { get; set; }
            public string LastBranch { get; set; }
            public DateTime LastTransaction { get; set; }
            public string TransactionType { get; set; }
            /// <summary>
            /// Balance lookups can report a problem here as well as through the response's own
            /// Message.
            /// </summary>
            public string ErrorMessage { get; set; }
        }

        public class GetGiftcardTransactionsRequest : BaseRequest {
            public string AccountNumber { get; set; }
            /// <summary>
            /// When true the listing also returns transactions that were deleted.
            /// </summary>
            public Boolean includeDeleted { get; set; }
        }

        public class GetGiftcardTransactionsResponse : BaseResponse {
            public List<CardTransaction> transactions { get; set; }
        }

        public class CardTransaction {
            public string AccountNumber { get; set; }
            public string TransactionType  { get; set; }
            public DateTime TransactionDate { get; set; }
            public double Amount { get; set; }
            public string TransactionBranch { get; set; }
            public string Customer { get; set; }
            public string Contact { get; set; }
        }

        /// <summary>
        /// Loading and deducting share one message; TransTypeDesc in the transaction tells them
        /// apart.
        /// </summary>
        public class LoadDeductCardRequest : BaseRequest {

            public LoadDeductTransaction loadTransaction {get; set;}
        }

        public class LoadDeductCardResponse : BaseResponse {
            public bool LoadSuccess { get; set; }
        }

        public class LoadDeductTransaction
        {
            public string AccountNumber { get; set; }
            public string Barcode { get; set; }
            public double Amount { get; set; }
            public string CustomerContact { get; set; }
            public string CustomerName { get; set; }
            public string TransactionBranch { get; set; }
            public string TransTypeDesc { get; set; }
        }

        public class GetBranchListRequest : BaseRequest {
        }

        public class GetBranchListResponse : BaseResponse
        {
            public List<BranchInfo> branchList { get; set; }
        }

        public class BranchInfo {
            public int BranchID { get; set; }
            public string BranchName { get; set; }
            public string BranchCode { get; set; }
        }

        /// <summary>
        /// Lists accounts of the given branch that can still be loaded; Scanned on each result
        /// marks whether it already has a scanned barcode.
        /// </summary>
        public class GetAvailableAccountsForLoadingRequest : BaseRequest {

            public string BranchCode { get; set; }
        }

        public class GetAvailableAccountsForLoadingResponse : BaseResponse {

            public List<AvailableAcount> accountList { get; set; }

        }

        public class AvailableAcount {

            public string AccountNumber { get; set; }

            public  Boolean Scanned { get; set; }
        }

        /// <summary>
        /// InUse in the response reports whether the barcode is already stored.
        /// </summary>
        public class ISBarcodeInDBRequest : BaseRequest {

            public string BarCode { get; set; }
        }

        public class ISBarcodeInDBResponse : BaseResponse {

            public bool InUse { get; set; }

        }

        /// <summary>
        /// Asks for NumberOfAccounts new accounts under the given branch code.
        /// </summary>
        public class CreateNewAccountsRequest : BaseRequest {

            public string Branchcode { get; set; }
            public int NumberOfAccounts { get; set; }

        }

        public class CreateNewAccountsResponse : BaseResponse {

            public bool CreateSuccess { get; set; }

        }



        /// <summary>
        /// Each entry links one barcode to one account number for a branch.
        /// </summary>
        public class LoadAccountBarcodesRequest : BaseRequest {
            public List<CardsLoadList> loadList { get; set; }
        }

        public class LoadAccountBarcodesResponse : BaseResponse {

            public bool LoadSuccess { get; set; }

        }

        public class CardsLoadList {

            public string Branchcode { get; set; }
            public string accountNumber { get; set; }
            public string Barcode { get; set; }
        }
    }
}
