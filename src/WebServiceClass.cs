/*
 * Wraps each gift card service call in three layers. A Create* method builds the request, stamped
 * with the current branch ID and ByUser "NA"; a *Resp method awaits the matching RestServiceGC
 * call; and a public method turns the response into a plain value. When the response's
 * CallStatusFlag is Failure, the public methods fall back to a default: an empty list, false, or a
 * CardBalance carrying the service message. LoadDeductCard instead checks for a null response and
 * for LoadSuccess, and leaves its explanation in the shared static LastLoadDeductMessage. Clearing
 * balances has only the builder and raw-response layers, so callers read that response themselves.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using static RalsaLix.RestClassesGC;


namespace RalsaLix
{
    /// <summary>
    /// Holds no state besides LastLoadDeductMessage, and every request object is built fresh on
    /// each call.
    /// </summary>
    public static class WebServiceClass
    {
        /// <summary>
        /// Text explaining why the most recent LoadDeductCard returned false. It is reset to empty
        /// at the start of every call, so after a success it is empty. Being static, it is shared
        /// by all callers, and overlapping calls overwrite each other's text.
        /// </summary>
        public static string LastLoadDeductMessage = "";

        /// <summary>
        /// Returns the service's branch list, or an empty list when the call reports Failure, so
        /// the result is not replaced by null on that path.
        /// </summary>
        public async static Task<List<BranchInfo>> GetBranchList()
        {
            List<BranchInfo> branchList = new List<BranchInfo>();

            GetBranchListRequest request = CreateBranchListRequest();

            GetBranchListResponse response = await GetBranchListResp(request);

            // Only an explicit Failure flag triggers the fallback; any other flag value passes the
            // response's list through as it is.
            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                branchList = response.branchList;
            }

            return branchList;
        }

        /// <summary>
        /// ByUser is the literal "NA" here and in every other builder in this class.
        /// </summary>
        public static GetBranchListRequest CreateBranchListRequest()
        {
            GetBranchListRequest Request = new GetBranchListRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                ByUser = "NA"
            };
            return Request;
        }

        /// <summary>
        /// Returns the awaited service response unchanged. Nothing in this class catches
        /// exceptions, so anything RestServiceGC throws reaches the public wrapper's caller.
        /// </summary>
        public async static Task<GetBranchListResponse> GetBranchListResp(GetBranchListRequest Request)
        {
            return await RestServiceGC.GetBranchList(Request);
        }

        /// <summary>
        /// The request carries both the current branch ID and the given Branchcode; on Failure the
        /// result is an empty list.
        /// </summary>
        public async static Task<List<AvailableAcount>> GetAvailableAccountsList(string Branchcode)
        {
            List<AvailableAcount> accountsList = new List<AvailableAcount>();

            GetAvailableAccountsForLoadingRequest request = CreateAvailableAccountsRequest(Branchcode);

            GetAvailableAccountsForLoadingResponse response = await GetAvailableAccountsResp(request);

            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                accountsList = response.accountList;
            }

            return accountsList;
        }

        public static GetAvailableAccountsForLoadingRequest CreateAvailableAccountsRequest(string Branchcode)
        {
            GetAvailableAccountsForLoadingRequest Request = new GetAvailableAccountsForLoadingRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                BranchCode = Branchcode,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<GetAvailableAccountsForLoadingResponse> GetAvailableAccountsResp(GetAvailableAccountsForLoadingRequest Request)
        {
            return await RestServiceGC.GetAvailableAccountsList(Request);
        }

        /// <summary>
        /// A Failure response yields false, the same value as a barcode the service reports as
        /// unused, so the result alone does not show whether the check succeeded.
        /// </summary>
        public async static Task<Boolean> CheckBarcodeUsed(string Barcode)
        {
            Boolean BarcodeInUse = false;
            ISBarcodeInDBRequest request = CreateCheckBarcodeUsed(Barcode);

            ISBarcodeInDBResponse response = await GetCheckBarcodeUsedResp(request);

            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                BarcodeInUse = response.InUse;
            }

            return BarcodeInUse;
        }

        public static ISBarcodeInDBRequest CreateCheckBarcodeUsed(string Barcode)
        {
            ISBarcodeInDBRequest Request = new ISBarcodeInDBRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                BarCode = Barcode,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<ISBarcodeInDBResponse> GetCheckBarcodeUsedResp(ISBarcodeInDBRequest Request)
        {
            return await RestServiceGC.CheckBarcodeUsed(Request);
        }

        /// <summary>
        /// NumberOfAccounts is sent as given, with no range check here, so zero or negative counts
        /// are left to the service. Returns the service's CreateSuccess, or false on Failure.
        /// </summary>
        public async static Task<Boolean> CreateNewAccounts(int NumberOfAccounts, string Branchcode)
        {
            Boolean CreateSuccess = false;

            CreateNewAccountsRequest request = CreateCreateNewAccount(NumberOfAccounts, Branchcode);

            CreateNewAccountsResponse response = await CreateNewAccountResp(request);

            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                CreateSuccess = response.CreateSuccess;
            }

            return CreateSuccess;
        }

        public static CreateNewAccountsRequest CreateCreateNewAccount(int NumberOfAccounts, string Branchcode)
        {
            CreateNewAccountsRequest Request = new CreateNewAccountsRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                NumberOfAccounts = NumberOfAccounts,
                Branchcode = Branchcode,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<CreateNewAccountsResponse> CreateNewAccountResp(CreateNewAccountsRequest Request)
        {
            return await RestServiceGC.CreateNewAccounts(Request);
        }

        /// <summary>
        /// Always returns a CardBalance whose ErrorMessage tells the outcome. On Failure it is a
        /// new, otherwise empty object carrying the service's Message.
        /// </summary>
        public async static Task<CardBalance> GetCardBalance(string Barcode)
        {
            CardBalance cardBalance = new CardBalance();

            GetGiftcardBalanceRequest request = CreateBalanceRequest(Barcode);

            GetGiftcardBalanceResponse response = await GetCardBalanceResp(request);

            if (response.CallStatusFlag == CallStatusFlag.Failure)
            {
                cardBalance.ErrorMessage = response.Message;
            }
            else
            {
                // On success the service's own balance object is returned. Its ErrorMessage is
                // overwritten with "Success", so callers can test that one field for both
                // outcomes.
                cardBalance = response.balance;
                cardBalance.ErrorMessage = "Success";
            }

            return cardBalance;
        }

        public static GetGiftcardBalanceRequest CreateBalanceRequest(string Barcode)
        {
            GetGiftcardBalanceRequest Request = new GetGiftcardBalanceRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                Barcode = Barcode,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<GetGiftcardBalanceResponse> GetCardBalanceResp(GetGiftcardBalanceRequest Request)
        {
            return await RestServiceGC.GetCardBalance(Request);
        }

        /// <summary>
        /// IncludeDeleted is passed through to the request's includeDeleted flag; a Failure
        /// response yields an empty list.
        /// </summary>
        public async static Task<List<CardTransaction>> GetCardTransactions(string AccountNumber, Boolean IncludeDeleted)
        {
            List<CardTransaction> transactions = new List<CardTransaction>();

            GetGiftcardTransactionsRequest request = CreateTransactionsRequest(AccountNumber, IncludeDeleted);

            GetGiftcardTransactionsResponse response = await GetTransactionsResp(request);

            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                transactions = response.transactions;
            }

            return transactions;
        }

        public static GetGiftcardTransactionsRequest CreateTransactionsRequest(string AccountNumber, Boolean IncludeDeleted)
        {
            GetGiftcardTransactionsRequest Request = new GetGiftcardTransactionsRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                AccountNumber = AccountNumber,
                includeDeleted = IncludeDeleted,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<GetGiftcardTransactionsResponse> GetTransactionsResp(GetGiftcardTransactionsRequest Request)
        {
            return await RestServiceGC.GetCardTransactions(Request);
        }

        /// <summary>
        /// ClearHistory is sent with the barcode, so one request covers both the balance and, when
        /// set, its history.
        /// </summary>
        public static ClearGiftcardBalancesRequest CreateClearCardBalancesRequest(string Barcode, Boolean ClearHistory)
        {
            ClearGiftcardBalancesRequest Request = new ClearGiftcardBalancesRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                Barcode = Barcode,
                ClearHistory = ClearHistory,
                ByUser = "NA"
            };
            return Request;
        }

        /// <summary>
        /// No wrapper interprets this response, so the caller must check its status fields itself.
        /// </summary>
        public async static Task<ClearGiftcardBalancesResponse> GetClearCardBalancesResp(ClearGiftcardBalancesRequest Request)
        {
            return await RestServiceGC.ClearCardBalances(Request);
        }

        /// <summary>
        /// Unlike the other wrappers, this does not look at CallStatusFlag; the result comes only
        /// from whether a response arrived and from its LoadSuccess value.
        /// </summary>
        public async static Task<Boolean> LoadDeductCard(LoadDeductTransaction loadDeductTransaction)
        {
            // Cleared first so a message from an earlier failure is not read after this call.
            LastLoadDeductMessage = "";

            LoadDeductCardRequest request = CreateLoadDeductRequest(loadDeductTransaction);

            LoadDeductCardResponse response = await GetLoadDeductResp(request);

            // A null response counts as a failure with a fixed message.
            if (response == null)
            {
                LastLoadDeductMessage = "No answer from the gift card service.";
                return false;
            }

            // A rejected transaction keeps the service's Message when it has text. A blank or
            // whitespace Message is replaced by a generic sentence, so the field is never left
            // empty after a false result.
            if (!response.LoadSuccess)
            {
                LastLoadDeductMessage = string.IsNullOrWhiteSpace(response.Message)
                    ? "The gift card service did not accept the transaction."
                    : response.Message;
            }

            return response.LoadSuccess;
        }

        /// <summary>
        /// Copies seven fields into a fresh LoadDeductTransaction rather than attaching the
        /// caller's object, so changing that object afterwards does not alter this request.
        /// </summary>
        public static LoadDeductCardRequest CreateLoadDeductRequest(LoadDeductTransaction loadDeductTransaction)
        {
            LoadDeductCardRequest Request = new LoadDeductCardRequest() ;
            Request.loadTransaction = new LoadDeductTransaction();

            Request.BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID();
            Request.ByUser = "NA";
            Request.loadTransaction.AccountNumber = loadDeductTransaction.AccountNumber;
            Request.loadTransaction.Amount = loadDeductTransaction.Amount;
            Request.loadTransaction.Barcode = loadDeductTransaction.Barcode;
            Request.loadTransaction.CustomerContact = loadDeductTransaction.CustomerContact;
            Request.loadTransaction.CustomerName = loadDeductTransaction.CustomerName;
            Request.loadTransaction.TransactionBranch = loadDeductTransaction.TransactionBranch;
            Request.loadTransaction.TransTypeDesc = loadDeductTransaction.TransTypeDesc;

            return Request;
        }

        public async static Task<LoadDeductCardResponse> GetLoadDeductResp(LoadDeductCardRequest Request)
        {
            return await RestServiceGC.LoadDeductCard(Request);
        }

        /// <summary>
        /// Sends the whole list in one request; the result is the service's LoadSuccess, or false
        /// on Failure.
        /// </summary>
        public async static Task<Boolean> LoadBarcodesToAcc(List<CardsLoadList> NewCardsLoadList)
        {
            Boolean LoadSuccess = false;

            LoadAccountBarcodesRequest request = CreateLoadCardsToAccounts(NewCardsLoadList);

            LoadAccountBarcodesResponse response = await CreateLoadCardsToAccountsResp(request);

            if (response.CallStatusFlag != CallStatusFlag.Failure)
            {
                LoadSuccess = response.LoadSuccess;
            }

            return LoadSuccess;
        }

        /// <summary>
        /// The caller's list is assigned by reference, not copied, so changes made to it before the
        /// request is sent are included in it.
        /// </summary>
        public static LoadAccountBarcodesRequest CreateLoadCardsToAccounts(List<CardsLoadList> NewCardsLoadList)
        {
            LoadAccountBarcodesRequest Request = new LoadAccountBarcodesRequest
            {
                BranchID = MelvinixInvMan.clsBranchInventory.GetBranchID(),
                loadList = NewCardsLoadList,
                ByUser = "NA"
            };
            return Request;
        }

        public async static Task<LoadAccountBarcodesResponse> CreateLoadCardsToAccountsResp(LoadAccountBarcodesRequest Request)
        {
            return await RestServiceGC.LoadBarcodesToAccounts(Request);
        }
    }
}
