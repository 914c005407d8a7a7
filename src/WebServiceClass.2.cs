using DevExpress.XtraExport.Helpers;
using MelvinixInvMan;
using MelvinixStations;
using MelvinixUsers;
using Newtonsoft.Json;
using ResourcesGC;
using RestClassesGC;
using RestCLientGC;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalsaLix
{
    public static class WebServiceClass
    {
        /// <summary>
        /// Wraps the branch list call; on a failed call it returns an empty list, so an empty
        /// result does not distinguish failure from a branch list with no entries.
        /// </summary>
        public static async Task<List<BranchInfo>> GetBranchList()
        {
            List<BranchInfo> branchList = new List<BranchInfo>();
            GetBranchListRequest Request = new GetBranchListRequest();
            Request = CreateBranchListRequest();

            GetBranchListResponse Resp = new GetBranchListResponse();
            Resp = await GetBranchListResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                // If the service reports success but sends no list, this assigns null and the
                // caller receives null rather than an empty list.
                branchList = Resp.branchList;
            }

            return branchList;
        }

        /// <summary>
        /// Every request in this class carries the current branch from
        /// clsBranchInventory.GetBranchID() and the fixed user value "NA".
        /// </summary>
        public static GetBranchListRequest CreateBranchListRequest()
        {
            GetBranchListRequest Request = new GetBranchListRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),


                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<GetBranchListResponse> GetBranchListResp(GetBranchListRequest Request)
        {
            GetBranchListResponse Resp = new GetBranchListResponse();
            Resp = await RestServiceGC.GetBranchList(Request);

            return Resp;
        }

        /// <summary>
        /// On failure returns an empty list, the same as when the branch has no free accounts.
        /// </summary>
        public static async Task<List<AvailableAcount>> GetAvailableAccountsList(string Branchcode)
        {
            List<AvailableAcount> accountsList = new List<AvailableAcount>();
            GetAvailableAccountsForLoadingRequest Request = new GetAvailableAccountsForLoadingRequest();
            Request = CreateAvailableAccountsRequest(Branchcode);

            GetAvailableAccountsForLoadingResponse Resp = new GetAvailableAccountsForLoadingResponse();
            Resp = await GetAvailableAccountsResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                // A successful response without a list passes null through to the caller.
                accountsList = Resp.accountList;
            }

            return accountsList;
        }


        public static GetAvailableAccountsForLoadingRequest CreateAvailableAccountsRequest(string Branchcode)
        {
            GetAvailableAccountsForLoadingRequest Request = new GetAvailableAccountsForLoadingRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                BranchCode = Branchcode,


                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<GetAvailableAccountsForLoadingResponse> GetAvailableAccountsResp(GetAvailableAccountsForLoadingRequest Request)
        {
            GetAvailableAccountsForLoadingResponse Resp = new GetAvailableAccountsForLoadingResponse();
            Resp = await RestServiceGC.GetAvailableAccountsList(Request);

            return Resp;
        }

        /// <summary>
        /// Returns false both when the barcode is free and when the call fails, so a false result
        /// does not prove the barcode is unused.
        /// </summary>
        public static async Task<Boolean> CheckBarcodeUsed(string Barcode)
        {
            Boolean BarcodeInUse = false;
            ISBarcodeInDBRequest Request = new ISBarcodeInDBRequest();
            Request = CreateCheckBarcodeUsed(Barcode);

            ISBarcodeInDBResponse Resp = new ISBarcodeInDBResponse();
            Resp = await GetCheckBarcodeUsedResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                BarcodeInUse = Resp.InUse;
            }

            return BarcodeInUse;
        }

        public static ISBarcodeInDBRequest CreateCheckBarcodeUsed(string Barcode)
        {
            ISBarcodeInDBRequest Request = new ISBarcodeInDBRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                BarCode = Barcode,


                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<ISBarcodeInDBResponse> GetCheckBarcodeUsedResp(ISBarcodeInDBRequest Request)
        {
            ISBarcodeInDBResponse Resp = new ISBarcodeInDBResponse();
            Resp = await RestServiceGC.CheckBarcodeUsed(Request);

            return Resp;
        }

        /// <summary>
        /// Returns false on a failed call as well as when the service reports the creation did not
        /// succeed; the count and branch code are passed through unchecked.
        /// </summary>
        public static async Task<Boolean> CreateNewAccounts(int NumberOfAccounts, string Branchcode)
        {
            Boolean CreateSuccess = false;
            CreateNewAccountsRequest Request = new CreateNewAccountsRequest();
            Request = CreateCreateNewAccount(NumberOfAccounts, Branchcode);

            CreateNewAccountsResponse Resp = new CreateNewAccountsResponse();
            Resp = await CreateNewAccountResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                CreateSuccess = Resp.CreateSuccess;
            }

            return CreateSuccess;
        }

        public static CreateNewAccountsRequest CreateCreateNewAccount(int NumberOfAccounts, string Branchcode)
        {
            CreateNewAccountsRequest Request = new CreateNewAccountsRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                NumberOfAccounts = NumberOfAccounts,
                Branchcode = Branchcode,
                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<CreateNewAccountsResponse> CreateNewAccountResp(CreateNewAccountsRequest Request)
        {
            CreateNewAccountsResponse Resp = new CreateNewAccountsResponse();
            Resp = await RestServiceGC.CreateNewAccounts(Request);

            return Resp;
        }

        /// <summary>
        /// On failure the returned CardBalance is a new default object whose only set member is
        /// ErrorMessage, taken from the response message; callers must check ErrorMessage before
        /// reading any amount.
        /// </summary>
        public static async Task<CardBalance> GetCardBalance(string Barcode)
        {
            CardBalance cardBalance = new CardBalance();
            GetGiftcardBalanceRequest Request = new GetGiftcardBalanceRequest();
            Request = CreateBalanceRequest(Barcode);

            GetGiftcardBalanceResponse Resp = new GetGiftcardBalanceResponse();
            Resp = await GetCardBalanceResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
                cardBalance.ErrorMessage = Resp.Message;
            }
            else
            {
                // The balance object from the response is returned directly, and ErrorMessage is
                // overwritten with "Success", so callers can tell the two paths apart by comparing
                // against that string.
                cardBalance = Resp.balance;
                cardBalance.ErrorMessage = "Success";
            }

            return cardBalance;
        }

        public static GetGiftcardBalanceRequest CreateBalanceRequest(string Barcode)
        {
            GetGiftcardBalanceRequest Request = new GetGiftcardBalanceRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                Barcode = Barcode,


                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<GetGiftcardBalanceResponse> GetCardBalanceResp(GetGiftcardBalanceRequest Request)
        {
            GetGiftcardBalanceResponse Resp = new GetGiftcardBalanceResponse();
            Resp = await RestServiceGC.GetCardBalance(Request);

            return Resp;
        }

        /// <summary>
        /// IncludeDeleted is forwarded as the includeDeleted flag; a failed call gives an empty
        /// list.
        /// </summary>
        public static async Task<List<CardTransaction>> GetCardTransactions(string AccountNumber, Boolean IncludeDeleted)
        {
            List<CardTransaction> transactions = new List<CardTransaction>();
            GetGiftcardTransactionsRequest Request = new GetGiftcardTransactionsRequest();
            GetGiftcardTransactionsResponse Resp = new GetGiftcardTransactionsResponse();
            Request = CreateTransactionsRequest(AccountNumber, IncludeDeleted);

            Resp = await GetTransactionsResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                // A successful response with no transaction list hands null to the caller.
                transactions = Resp.transactions;
            }

            return transactions;
        }

        public static GetGiftcardTransactionsRequest CreateTransactionsRequest(string AccountNumber, Boolean IncludeDeleted)
        {
            GetGiftcardTransactionsRequest Request = new GetGiftcardTransactionsRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                AccountNumber = AccountNumber,
                includeDeleted = IncludeDeleted,


                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<GetGiftcardTransactionsResponse> GetTransactionsResp(GetGiftcardTransactionsRequest RequestT)
        {
            GetGiftcardTransactionsResponse RespT = new GetGiftcardTransactionsResponse();
            RespT = await RestServiceGC.GetCardTransactions(RequestT);

            return RespT;
        }

        /// <summary>
        /// Only builds the clear request; sending it is a separate step through
        /// GetClearCardBalancesResp. ClearHistory is forwarded as given.
        /// </summary>
        public static ClearGiftcardBalancesRequest CreateClearCardBalancesRequest(string Barcode, bool ClearHistory)
        {
            ClearGiftcardBalancesRequest RequestT = new ClearGiftcardBalancesRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                Barcode = Barcode,
                ClearHistory = ClearHistory,


                ByUser = "NA",
            };
            return RequestT;

        }

        public static async Task<ClearGiftcardBalancesResponse> GetClearCardBalancesResp(ClearGiftcardBalancesRequest RequestT)
        {
            ClearGiftcardBalancesResponse RespT = new ClearGiftcardBalancesResponse();
            RespT = await RestServiceGC.ClearCardBalances(RequestT);

            return RespT;
        }

        /// <summary>
        /// Returns Resp.LoadSuccess whatever the call status, so a failed call yields whatever the
        /// response carries in that field rather than a forced false.
        /// </summary>
        public static async Task<Boolean> LoadDeductCard(LoadDeductTransaction loadDeductTransaction)
        {
            Boolean LoadSuccess = false;
            LoadDeductCardRequest Request = new LoadDeductCardRequest();
            Request=CreateLoadDeductRequest(loadDeductTransaction);

            LoadDeductCardResponse Resp = new LoadDeductCardResponse();
            Resp = await GetLoadDeductResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
                LoadSuccess=Resp.LoadSuccess;
            }
            else
            {
                LoadSuccess = Resp.LoadSuccess;
            }

            return Resp.LoadSuccess;
        }

        public static LoadDeductCardRequest CreateLoadDeductRequest(LoadDeductTransaction loadDeductTransaction)
        {
            // Builds a fresh LoadDeductTransaction and copies seven fields across one by one, so
            // any field of the caller's transaction not listed here is not sent to the service.
            LoadDeductCardRequest Request = new LoadDeductCardRequest();

            Request.loadTransaction=new LoadDeductTransaction();

            Request.BranchID = clsBranchInventory.GetBranchID();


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

        public static async Task<LoadDeductCardResponse> GetLoadDeductResp(LoadDeductCardRequest Request)
        {
            LoadDeductCardResponse Resp = new LoadDeductCardResponse();
            Resp = await RestServiceGC.LoadDeductCard(Request);

            return Resp;
        }

        /// <summary>
        /// The whole list goes in one request, so the service receives every barcode-to-account
        /// pairing together; a failed call returns false.
        /// </summary>
        public static async Task<bool> LoadBarcodesToAcc( List<CardsLoadList> NewCardsLoadList)
        {
            Boolean LoadSuccess = false;
            LoadAccountBarcodesRequest Request = new LoadAccountBarcodesRequest();
            Request = CreateLoadCardsToAccounts(NewCardsLoadList);

            LoadAccountBarcodesResponse Resp = new LoadAccountBarcodesResponse();
            Resp = await CreateLoadCardsToAccountsResp(Request);

            if (Resp.CallStatusFlag == CallStatusFlag.Failure)
            {
            }
            else
            {
                LoadSuccess = Resp.LoadSuccess;
            }

            return LoadSuccess;
        }

        public static LoadAccountBarcodesRequest CreateLoadCardsToAccounts(List<CardsLoadList> NewCardsLoadList)
        {
            LoadAccountBarcodesRequest Request = new LoadAccountBarcodesRequest
            {
                BranchID = clsBranchInventory.GetBranchID(),

                loadList = NewCardsLoadList,
           
                ByUser = "NA",
            };
            return Request;

        }

        public static async Task<LoadAccountBarcodesResponse> CreateLoadCardsToAccountsResp(LoadAccountBarcodesRequest Request)
        {
            LoadAccountBarcodesResponse Resp = new LoadAccountBarcodesResponse();
            Resp = await RestServiceGC.LoadBarcodesToAccounts(Request);

            return Resp;
        }
    }
}
