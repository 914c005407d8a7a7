/*
 * Wraps each gift card web service operation in a single async call. Each call turns its request
 * object into JSON, appends it as a query-string argument to the base URL read from the WSUrls
 * table plus an operation name, sends an HTTP GET through GetResponse, and returns the reply read
 * back from JSON. Every operation returns null on any failure: an exception, a status other than
 * 200 OK, or a body that cannot be read as JSON. Callers must therefore treat null as "no answer"
 * and check CallStatusFlag only on a non-null result. PostResponse sends the JSON as a UTF-8
 * request body instead of in the URL.
 */
using MelvinixDataLib;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RalsaLix
{
    public static class RestServiceGC
    {

        #region method calls

        /// <summary>
        /// calls the giftcard web service for to get the balance

        /// </summary>

        public static async Task<RestClassesGC.GetGiftcardBalanceResponse> GetCardBalance(RestClassesGC.GetGiftcardBalanceRequest request)
        {
            // Exceptions from reading the base URL or building the request are caught here and
            // turned into a null result, the same as a failed HTTP call.
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildBalanceRequest(request));
                // The serialized JSON is percent-encoded into the URL, as in LoadDeductCard. The
                // base GiftcardURL must end so that an operation name can follow it directly, for
                // example base + "CardBalanceRequest?cardBalanceRequest=" + JSON.
                return await RestServiceGC.GetResponse<RestClassesGC.GetGiftcardBalanceResponse>(RestServiceGC.GetGiftcardURL() + "CardBalanceRequest?cardBalanceRequest=" + UriString);


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Plain Newtonsoft serialization with default settings, so null properties are written as
        /// null and enums as numbers.
        /// </summary>
        public static string BuildBalanceRequest(RestClassesGC.GetGiftcardBalanceRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }


        /// <summary>
        /// calls the giftcard web service for to get the Transactions
        /// </summary>

        public static async Task<RestClassesGC.GetGiftcardTransactionsResponse> GetCardTransactions(RestClassesGC.GetGiftcardTransactionsRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildTransactionRequest(request));
                // Same pattern as the balance call; the reply's transactions list comes straight
                // from the service JSON and can be null if the service omits it.
                return await RestServiceGC.GetResponse<RestClassesGC.GetGiftcardTransactionsResponse>(RestServiceGC.GetGiftcardURL() + "CardTransactionsRequest?cardTransactionsRequest=" + UriString);


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildTransactionRequest(RestClassesGC.GetGiftcardTransactionsRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }


        /// <summary>
        /// calls the giftcard web service for to load a card
        /// </summary>

        public static async Task<RestClassesGC.LoadDeductCardResponse> LoadDeductCard(RestClassesGC.LoadDeductCardRequest request)
        {
            try
            {
                // Uri.EscapeDataString percent-encodes the JSON, so characters such as spaces,
                // quotes, '&' and '#' in customer names or contacts survive in the query string
                // instead of cutting the argument short.
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildLoadDeductRequest(request));
                return await RestServiceGC.GetResponse<RestClassesGC.LoadDeductCardResponse>(RestServiceGC.GetGiftcardURL() + "LoadDeductCardRequest?loadDeductCardRequest=" + UriString);


            }
            catch (Exception ex)
            {
                // A null result gives no sign of whether the service applied the load or deduct
                // before the failure, so a caller that retries could repeat a completed operation.
                return null;
            }
        }

        public static string BuildLoadDeductRequest(RestClassesGC.LoadDeductCardRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        /// <summary>
        /// calls the giftcard web service to clear the balances

        /// </summary>

        public static async Task<RestClassesGC.ClearGiftcardBalancesResponse> ClearCardBalances(RestClassesGC.ClearGiftcardBalancesRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.CreateClearBalances(request));
                // The ClearHistory flag reaches the service only as part of the JSON argument;
                // this method adds no confirmation step.
                return await RestServiceGC.GetResponse<RestClassesGC.ClearGiftcardBalancesResponse>(RestServiceGC.GetGiftcardURL() + "ClearCardBalancesRequest?clearCardBalancesRequest=" + UriString);


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string CreateClearBalances(RestClassesGC.ClearGiftcardBalancesRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        public static async Task<RestClassesGC.GetBranchListResponse> GetBranchList(RestClassesGC.GetBranchListRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildGetBranchListRequest(request));
                // GetBranchListRequest has no fields of its own, so the JSON carries only BranchID
                // and ByUser.
                return await RestServiceGC.GetResponse<RestClassesGC.GetBranchListResponse>(RestServiceGC.GetGiftcardURL() + "GetBranchListRequest?getBranchListRequest=" + UriString);


            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildGetBranchListRequest(RestClassesGC.GetBranchListRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        public static async Task<RestClassesGC.GetAvailableAccountsForLoadingResponse> GetAvailableAccountsList(RestClassesGC.GetAvailableAccountsForLoadingRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildAvailableAccountsListRequest(request));
                // The branch is chosen by the BranchCode inside the request; BranchID travels
                // along as well.
                return await RestServiceGC.GetResponse<RestClassesGC.GetAvailableAccountsForLoadingResponse>(RestServiceGC.GetGiftcardURL() + "GetAvailableAccountsRequest?getAvailableAccountsRequest=" + UriString);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildAvailableAccountsListRequest(RestClassesGC.GetAvailableAccountsForLoadingRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        public static async Task<RestClassesGC.ISBarcodeInDBResponse> CheckBarcodeUsed(RestClassesGC.ISBarcodeInDBRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildCheckBarcodeUsedRequest(request));
                // InUse is meaningful only on a non-null reply. A null result means the check did
                // not complete, not that the barcode is free.
                return await RestServiceGC.GetResponse<RestClassesGC.ISBarcodeInDBResponse>(RestServiceGC.GetGiftcardURL() + "CheckBarcodeInUseRequest?checkBarcodeInUseRequest=" + UriString);

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildCheckBarcodeUsedRequest(RestClassesGC.ISBarcodeInDBRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        public static async Task<RestClassesGC.CreateNewAccountsResponse> CreateNewAccounts(RestClassesGC.CreateNewAccountsRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildCreateNewAccountsRequest(request));
                // Account creation is requested in one call for the whole count, and CreateSuccess
                // reports the outcome as a single flag.
                return await RestServiceGC.GetResponse<RestClassesGC.CreateNewAccountsResponse>(RestServiceGC.GetGiftcardURL() + "CreateNewAccountsRequest?createNewAccountsRequest=" + UriString);

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildCreateNewAccountsRequest(RestClassesGC.CreateNewAccountsRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }

        public static async Task<RestClassesGC.LoadAccountBarcodesResponse> LoadBarcodesToAccounts(RestClassesGC.LoadAccountBarcodesRequest request)
        {
            try
            {
                string UriString = Uri.EscapeDataString(RestServiceGC.BuildLoadBarcodesToAccountsRequest(request));
                // The query parameter name is loadBarcodeToAccountsRequest while the operation is
                // LoadBarcodesToAccountRequest. The service is addressed by both strings exactly
                // as written here.
                return await RestServiceGC.GetResponse<RestClassesGC.LoadAccountBarcodesResponse>(RestServiceGC.GetGiftcardURL() + "LoadBarcodesToAccountRequest?loadBarcodeToAccountsRequest=" + UriString);

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static string BuildLoadBarcodesToAccountsRequest(RestClassesGC.LoadAccountBarcodesRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request);
        }


        #endregion method calls

        #region Web call methods

        /// <summary>
        /// Takes GiftcardURL from the first WSUrls row, which a new MelvinixDataContext reads on
        /// every call. If the table is empty, FirstOrDefault returns null and reading GiftcardURL
        /// throws, which the calling operation then turns into a null result.
        /// </summary>
        public static string GetGiftcardURL()
        {
            string sUrl = string.Empty;

            using (MelvinixDataContext melvinixDataContext = new MelvinixDataContext())
            {
                sUrl = (from urlString in melvinixDataContext.WSUrls
                        select urlString).FirstOrDefault().GiftcardURL;
            }
            return sUrl;
        }

        /// <summary>
        /// Calls Web Service for JSON data - returns the deserialized object
        /// </summary>
        /// <param name="weburl"></param>
        /// <returns></returns>
        public static async Task<T> GetResponse<T>(string weburl)
        where T : class
        {
            try
            {
                HttpClient httpClient = new HttpClient()
                {
                    Timeout = TimeSpan.FromMinutes(45),
                    MaxResponseContentBufferSize = 256000,
                    // Adding headers to imitate a browser call
                    DefaultRequestHeaders =
            {
                Accept = { new MediaTypeWithQualityHeaderValue("*/*") },
                Connection = { "keep-alive" }
            }
                };

                HttpResponseMessage response = await httpClient.GetAsync(weburl);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // GetAsync by default finishes only after the whole body is buffered, so
                    // Result here reads content that is already in memory.
                    var Content = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        // A body that is not valid JSON for T is caught and returns null. A body
                        // of the literal JSON null also gives null.
                        return JsonConvert.DeserializeObject<T>(Content);
                    }
                    catch
                    {
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                return null;
            }
            return null;

        }

        /// <summary>
        /// Sends the JSON as a UTF-8 application/json body with a default HttpClient, so the
        /// default timeout and buffer limits apply instead of the ones set in GetResponse. Only 200
        /// OK replies are read; everything else returns null.
        /// </summary>
        public static async Task<T> PostResponse<T>(string weburl, string Json)
      where T : class
        {
            try
            {
                HttpClient client = new HttpClient();

                HttpContent httpContent = new StringContent(Json, Encoding.UTF8, "application/json");

                HttpResponseMessage response = await client.PostAsync(weburl, httpContent);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var Content = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        return JsonConvert.DeserializeObject<T>(Content);
                    }
                    catch
                    {
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                return null;
            }
            return null;
        }
        #endregion Web call methods
    }
}
