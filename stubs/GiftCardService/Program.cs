// Stands in for the central gift card web service: answers its nine operations from cards kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GiftCardService
{
    internal static class Program
    {
        // The public fields are the balance object the client reads; History is kept out of it.
        private class Card
        {
            public string AccountNumber;
            public string Barcode = "";
            public double Load;
            public double Deduct;
            public double Balance;
            public string IssueBranch;
            public string LastBranch = "";
            public DateTime LastTransaction;
            public string TransactionType = "";
            [JsonIgnore] public List<Transaction> History = new List<Transaction>();
        }

        // The public fields are the transaction object the client reads; Deleted is kept out of it.
        private class Transaction
        {
            public string AccountNumber;
            public string TransactionType;
            public DateTime TransactionDate;
            public double Amount;
            public string TransactionBranch;
            public string Customer;
            public string Contact;
            [JsonIgnore] public bool Deleted;
        }

        private static readonly List<Card> Cards = new List<Card>();
        private static readonly Dictionary<string, int> LastNumber = new Dictionary<string, int>();
        private static JArray Branches;

        // Operation name -> (query parameter name, handler).
        private static readonly Dictionary<string, Tuple<string, Func<JObject, JObject>>> Operations =
            new Dictionary<string, Tuple<string, Func<JObject, JObject>>>
            {
                ["CardBalanceRequest"] = Tuple.Create("cardBalanceRequest", (Func<JObject, JObject>)CardBalance),
                ["LoadDeductCardRequest"] = Tuple.Create("loadDeductCardRequest", (Func<JObject, JObject>)LoadDeductCard),
                ["CardTransactionsRequest"] = Tuple.Create("cardTransactionsRequest", (Func<JObject, JObject>)CardTransactions),
                ["ClearCardBalancesRequest"] = Tuple.Create("clearCardBalancesRequest", (Func<JObject, JObject>)ClearCardBalances),
                ["GetBranchListRequest"] = Tuple.Create("getBranchListRequest", (Func<JObject, JObject>)GetBranchList),
                ["CreateNewAccountsRequest"] = Tuple.Create("createNewAccountsRequest", (Func<JObject, JObject>)CreateNewAccounts),
                ["GetAvailableAccountsRequest"] = Tuple.Create("getAvailableAccountsRequest", (Func<JObject, JObject>)GetAvailableAccounts),
                ["LoadBarcodesToAccountRequest"] = Tuple.Create("loadBarcodeToAccountsRequest", (Func<JObject, JObject>)LoadBarcodesToAccount),
                ["CheckBarcodeInUseRequest"] = Tuple.Create("checkBarcodeInUseRequest", (Func<JObject, JObject>)CheckBarcodeInUse),
            };

        private static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono GiftCardService.exe PORT");
                return 1;
            }
            Branches = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "branches.json")));
            // The cards the service starts with, when a cards.json lies beside it.
            string cards = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cards.json");
            if (File.Exists(cards))
                Cards.AddRange(JsonConvert.DeserializeObject<List<Card>>(File.ReadAllText(cards)));

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Gift card service listening on http://127.0.0.1:" + port + "/GiftCard/");

            // One request at a time, so the in-memory cards need no locking.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Could not answer " + context.Request.RawUrl + ": " + ex.Message);
                }
            }
        }

        // The operation is the last path segment; the request JSON is its query parameter, read
        // the way a web server reads a query string: split at '&', '+' as a space, %XX decoded.
        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string operation = path.Substring(path.LastIndexOf('/') + 1);

            if (!Operations.TryGetValue(operation, out var entry))
            {
                Send(context, 404, Failure("Unknown operation '" + operation + "'."));
                return;
            }

            JObject reply;
            try
            {
                string json = context.Request.QueryString[entry.Item1];
                JObject request = json == null ? null : JToken.Parse(json) as JObject;
                reply = request == null
                    ? Failure("The query parameter " + entry.Item1 + " must hold the request as a JSON object.")
                    : entry.Item2(request);
            }
            catch (Exception ex)
            {
                reply = Failure("Invalid request: " + ex.Message);
            }
            Send(context, 200, reply);
        }

        private static void Send(HttpListenerContext context, int status, JObject reply)
        {
            byte[] body = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        private static JObject Success(string message = "OK")
        {
            return new JObject { ["CallStatusFlag"] = 0, ["Message"] = message, ["ErrorId"] = 0 };
        }

        // flagName names the operation's own success flag, which is then sent as false.
        private static JObject Failure(string message, string flagName = null)
        {
            var reply = new JObject { ["CallStatusFlag"] = 1, ["Message"] = message, ["ErrorId"] = 0 };
            if (flagName != null)
                reply[flagName] = false;
            return reply;
        }

        private static string Str(JObject json, string name)
        {
            return (string)json[name] ?? "";
        }

        private static Card ByBarcode(string barcode)
        {
            return barcode == "" ? null : Cards.FirstOrDefault(c => c.Barcode == barcode);
        }

        private static Card ByAccount(string accountNumber)
        {
            return accountNumber == "" ? null : Cards.FirstOrDefault(c => c.AccountNumber == accountNumber);
        }

        private static string Money(double amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static JObject CardBalance(JObject request)
        {
            string barcode = Str(request, "Barcode");
            Card card = ByBarcode(barcode);
            if (card == null)
                return Failure("No gift card has barcode '" + barcode + "'.");
            JObject reply = Success();
            reply["balance"] = JObject.FromObject(card);
            return reply;
        }

        private static JObject LoadDeductCard(JObject request)
        {
            var t = request["loadTransaction"] as JObject;
            if (t == null)
                return Failure("The request has no loadTransaction.", "LoadSuccess");

            string barcode = Str(t, "Barcode");
            Card card = barcode != "" ? ByBarcode(barcode) : ByAccount(Str(t, "AccountNumber"));
            if (card == null)
                return Failure("No gift card found for barcode '" + barcode + "' / account '" + Str(t, "AccountNumber") + "'.", "LoadSuccess");

            double amount = Math.Round((double?)t["Amount"] ?? 0, 2);
            if (!(amount > 0))
                return Failure("The amount must be more than zero.", "LoadSuccess");

            string type = Str(t, "TransTypeDesc");
            if (type == "Load")
            {
                card.Load = Math.Round(card.Load + amount, 2);
                card.Balance = Math.Round(card.Balance + amount, 2);
            }
            else if (type == "Deduct")
            {
                if (amount > card.Balance)
                    return Failure("Cannot deduct " + Money(amount) + ": the card balance is only " + Money(card.Balance) + ".", "LoadSuccess");
                card.Deduct = Math.Round(card.Deduct + amount, 2);
                card.Balance = Math.Round(card.Balance - amount, 2);
            }
            else
            {
                return Failure("TransTypeDesc must be Load or Deduct, not '" + type + "'.", "LoadSuccess");
            }

            DateTime now = DateTime.Now;
            card.History.Add(new Transaction
            {
                AccountNumber = card.AccountNumber,
                TransactionType = type,
                TransactionDate = now,
                Amount = amount,
                TransactionBranch = Str(t, "TransactionBranch"),
                Customer = Str(t, "CustomerName"),
                Contact = Str(t, "CustomerContact"),
            });
            card.LastBranch = Str(t, "TransactionBranch");
            card.LastTransaction = now;
            card.TransactionType = type;

            JObject reply = Success();
            reply["LoadSuccess"] = true;
            return reply;
        }

        private static JObject CardTransactions(JObject request)
        {
            string accountNumber = Str(request, "AccountNumber");
            Card card = ByAccount(accountNumber);
            if (card == null)
                return Failure("No gift card has account number '" + accountNumber + "'.");
            bool includeDeleted = (bool?)request["includeDeleted"] ?? false;
            JObject reply = Success();
            reply["transactions"] = JArray.FromObject(card.History.Where(x => includeDeleted || !x.Deleted));
            return reply;
        }

        private static JObject ClearCardBalances(JObject request)
        {
            string barcode = Str(request, "Barcode");
            Card card = ByBarcode(barcode);
            if (card == null)
                return Failure("No gift card has barcode '" + barcode + "'.");
            card.Load = 0;
            card.Deduct = 0;
            card.Balance = 0;
            if ((bool?)request["ClearHistory"] ?? false)
                card.History.ForEach(x => x.Deleted = true);
            return Success();
        }

        private static JObject GetBranchList(JObject request)
        {
            JObject reply = Success();
            reply["branchList"] = Branches.DeepClone();
            return reply;
        }

        private static JObject CreateNewAccounts(JObject request)
        {
            string branchCode = Str(request, "Branchcode");
            int count = (int?)request["NumberOfAccounts"] ?? 0;
            if (count < 1)
                return Failure("NumberOfAccounts must be at least 1.", "CreateSuccess");
            if (branchCode == "")
                return Failure("Branchcode is missing.", "CreateSuccess");

            LastNumber.TryGetValue(branchCode, out int number);
            for (int i = 0; i < count; i++)
            {
                number++;
                Cards.Add(new Card { AccountNumber = branchCode + number.ToString("D6"), IssueBranch = branchCode });
            }
            LastNumber[branchCode] = number;

            JObject reply = Success("Created " + count + " account(s) for branch " + branchCode + ".");
            reply["CreateSuccess"] = true;
            return reply;
        }

        private static JObject GetAvailableAccounts(JObject request)
        {
            string branchCode = Str(request, "BranchCode");
            JObject reply = Success();
            reply["accountList"] = new JArray(Cards
                .Where(c => c.IssueBranch == branchCode && c.Barcode == "")
                .Select(c => new JObject { ["AccountNumber"] = c.AccountNumber, ["Scanned"] = false }));
            return reply;
        }

        // Every item is checked before any barcode is put on an account, so a refused list changes nothing.
        private static JObject LoadBarcodesToAccount(JObject request)
        {
            var list = request["loadList"] as JArray;
            if (list == null)
                return Failure("The request has no loadList.", "LoadSuccess");

            var planned = new Dictionary<string, Card>();
            foreach (JObject item in list)
            {
                string accountNumber = Str(item, "accountNumber");
                string barcode = Str(item, "Barcode");
                Card card = ByAccount(accountNumber);
                if (card == null)
                    return Failure("No account '" + accountNumber + "'.", "LoadSuccess");
                if (barcode == "")
                    return Failure("No barcode given for account '" + accountNumber + "'.", "LoadSuccess");
                Card holder = ByBarcode(barcode);
                if (holder == null || holder == card)
                    planned.TryGetValue(barcode, out holder);
                if (holder != null && holder != card)
                    return Failure("Barcode '" + barcode + "' is already in use on account '" + holder.AccountNumber + "'.", "LoadSuccess");
                planned[barcode] = card;
            }
            foreach (var pair in planned)
                pair.Value.Barcode = pair.Key;

            JObject reply = Success();
            reply["LoadSuccess"] = true;
            return reply;
        }

        private static JObject CheckBarcodeInUse(JObject request)
        {
            JObject reply = Success();
            reply["InUse"] = ByBarcode(Str(request, "BarCode")) != null;
            return reply;
        }
    }
}
