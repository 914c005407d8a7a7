using MelvinixDataLib;

using Newtonsoft.Json;

using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace RalsaLix
{
    /// <summary>
    /// Static client for the gift card web service. Every call builds the service address from the
    /// database, sends the request as JSON in the query string of a GET, and returns null rather
    /// than throwing on any failure, so callers must null-check every result.
    /// </summary>
    public static class RestServiceGC
    {
        //CardBalance
        public static async Task<RestClassesGC.GetGiftcardBalanceResponse> GetCardBalance(RestClassesGC.GetGiftcardBalanceRequest request)
        {
            try
            {
                var JSon = BuildBalanceRequest(request);

                // The raw JSON is appended unescaped, so braces, quotes, spaces, '&' or '#' inside
                // field values reach the server as typed; the URL must end with a slash or
                // separator for the action name to join correctly.
                string webUrl = GetGiftcardURL() + $"CardBalanceRequest?cardBalanceRequest={JSon}";

                // Null here means no connection, a status other than 200 OK, or a body that could
                // not be parsed; callers cannot tell these cases apart.
                var responseMessage = await GetResponse<RestClassesGC.GetGiftcardBalanceResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null request serialises to the text "null", which is still sent.
        /// </summary>
        public static string BuildBalanceRequest(RestClassesGC.GetGiftcardBalanceRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //CardTransactions
        public static async Task<RestClassesGC.GetGiftcardTransactionsResponse> GetCardTransactions(RestClassesGC.GetGiftcardTransactionsRequest request)
        {
            try
            {
                var JSon = BuildTransactionRequest(request);

                // The parameter name must match the service's expected casing exactly; each action
                // uses its own name.
                string webUrl = GetGiftcardURL() + $"CardTransactionsRequest?cardTransactionsRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.GetGiftcardTransactionsResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildTransactionRequest(RestClassesGC.GetGiftcardTransactionsRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //LoadDeductCard
        public static async Task<RestClassesGC.LoadDeductCardResponse> LoadDeductCard(RestClassesGC.LoadDeductCardRequest request)
        {
            try
            {
                var JSon = BuildLoadDeductRequest(request);

                // Loads and deducts go over GET, so a retried or repeated URL reaches the service
                // as a new request.
                string webUrl = GetGiftcardURL() + $"LoadDeductCardRequest?loadDeductCardRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.LoadDeductCardResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildLoadDeductRequest(RestClassesGC.LoadDeductCardRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //ClearBalances
        public static async Task<RestClassesGC.ClearGiftcardBalancesResponse> ClearCardBalances(RestClassesGC.ClearGiftcardBalancesRequest request)
        {
            try
            {
                var JSon = CreateClearBalances(request);

                // Clearing balances likewise travels over GET with the request in the URL.
                string webUrl = GetGiftcardURL() + $"ClearCardBalancesRequest?clearCardBalancesRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.ClearGiftcardBalancesResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string CreateClearBalances(RestClassesGC.ClearGiftcardBalancesRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //BranchList
        public static async Task<RestClassesGC.GetBranchListResponse> GetBranchList(RestClassesGC.GetBranchListRequest request)
        {
            try
            {
                var JSon = BuildGetBranchListRequest(request);

                string webUrl = GetGiftcardURL() + $"GetBranchListRequest?getBranchListRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.GetBranchListResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildGetBranchListRequest(RestClassesGC.GetBranchListRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //AvailableAccountsList
        public static async Task<RestClassesGC.GetAvailableAccountsForLoadingResponse> GetAvailableAccountsList(RestClassesGC.GetAvailableAccountsForLoadingRequest request)
        {
            try
            {
                var JSon = BuildAvailableAccountsListRequest(request);

                string webUrl = GetGiftcardURL() + $"GetAvailableAccountsRequest?getAvailableAccountsRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.GetAvailableAccountsForLoadingResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildAvailableAccountsListRequest(RestClassesGC.GetAvailableAccountsForLoadingRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //CheckBarcodeUsed
        public static async Task<RestClassesGC.ISBarcodeInDBResponse> CheckBarcodeUsed(RestClassesGC.ISBarcodeInDBRequest request)
        {
            try
            {
                var JSon = BuildCheckBarcodeUsedRequest(request);

                // A null result means the check failed, not that the barcode is free.
                string webUrl = GetGiftcardURL() + $"CheckBarcodeInUseRequest?checkBarcodeInUseRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.ISBarcodeInDBResponse>(webUrl);

                return responseMessage;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildCheckBarcodeUsedRequest(RestClassesGC.ISBarcodeInDBRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //CreateNewAccounts
        public static async Task<RestClassesGC.CreateNewAccountsResponse> CreateNewAccounts(RestClassesGC.CreateNewAccountsRequest request)
        {
            try
            {
                var JSon = BuildCreateNewAccountsRequest(request);

                string webUrl = GetGiftcardURL() + $"CreateNewAccountsRequest?createNewAccountsRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.CreateNewAccountsResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildCreateNewAccountsRequest(RestClassesGC.CreateNewAccountsRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //LoadBarcodesToAccounts
        public static async Task<RestClassesGC.LoadAccountBarcodesResponse> LoadBarcodesToAccounts(RestClassesGC.LoadAccountBarcodesRequest request)
        {
            try
            {
                var JSon = BuildLoadBarcodesToAccountsRequest(request);

                // The action says "Account" and the parameter "loadBarcodeToAccounts", both
                // singular forms unlike the method name; they must stay as the service expects.
                string webUrl = GetGiftcardURL() + $"LoadBarcodesToAccountRequest?loadBarcodeToAccountsRequest={JSon}";

                var responseMessage = await GetResponse<RestClassesGC.LoadAccountBarcodesResponse>(webUrl);

                return responseMessage;
            }

            catch (System.Exception)
            {
                return null;
            }
        }

        public static string BuildLoadBarcodesToAccountsRequest(RestClassesGC.LoadAccountBarcodesRequest request)
        {
            string Json = string.Empty;

            Json = JsonConvert.SerializeObject(request);

            return Json;
        }

        //helper functions

        public static string GetGiftcardURL()
        {
            string Url = string.Empty;
            using (MelvinixDataContext dc = new MelvinixDataContext())
            {
                WSUrl url = dc.WSUrls.FirstOrDefault();
                // Throws when the WSUrls table is empty, because FirstOrDefault returns null; the
                // wrappers turn that into a null result. Only the first row is read, so with
                // several rows the chosen address depends on the query order.
                Url = url.GiftcardURL;
            }
            return Url;
        }

        public static async Task<T> GetResponse<T>(string weburl) where T : class
        {
            try
            {
                // A new client is created per call and never disposed.
                var client = new HttpClient();
                // A 45 minute timeout lets a stalled call hold the awaiting caller for that long
                // before null is returned.
                client.Timeout = System.TimeSpan.FromMinutes(45);
                // Bodies larger than 256,000 bytes make the read fail, which surfaces as a null
                // result, so large transaction or account lists can come back empty-handed rather
                // than truncated.
                client.MaxResponseContentBufferSize = 256000;
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));
                client.DefaultRequestHeaders.Connection.Add("keep-alive");

                var response = await client.GetAsync(weburl);

                // Only exactly 200 counts as success; 201, 204 or any redirect not followed falls
                // through to the final null.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // Blocking on Result is only reached after the awaited headers arrive; the
                    // body read still blocks the current thread until it completes.
                    string jsonResult = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        // A body of the literal "null" or an empty string deserialises to null,
                        // and fields missing from the JSON keep their default values instead of
                        // causing an error.
                        var contentResp = JsonConvert.DeserializeObject<T>(jsonResult);

                        return contentResp;
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            catch (System.Exception)
            {
                return null;
            }

            // Reached for every non-200 status.
            return null;
        }

        /// <summary>
        /// Sends the JSON in the body instead of the query string; it uses default client settings,
        /// so the 45 minute timeout and 256,000 byte limit of GetResponse do not apply here.
        /// </summary>
        public static async Task<T> PostResponse<T>(string weburl, string Json) where T : class
        {
            try
            {
                var client = new HttpClient();

                var content = new StringContent(Json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(weburl, content);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string jsonResult = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        var contentResp = JsonConvert.DeserializeObject<T>(jsonResult);

                        return contentResp;
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            catch (System.Exception)
            {
                return null;
            }

            return null;
        }
    }
}
