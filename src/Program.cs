using System;
using System.Globalization;
using System.Windows.Forms;

namespace RalsaLix
{
    static class Program
    {
        /// <summary>
        /// Without arguments opens the gift card sales analysis. Given an amount, the customer's name,
        /// cell and e-mail, then each card's barcode and balance, opens the card sales dialog for them.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 0)
            {
                Application.Run(new frmAnalizeGCSales());
                return;
            }
            frmCardSales cardSales = new frmCardSales { Amount = decimal.Parse(args[0], CultureInfo.InvariantCulture), CustName = args[1], CustCell = args[2], CustMail = args[3] };
            for (int i = 4; i + 1 < args.Length; i += 2)
            {
                cardSales.Barcodes.Add(new GC.GCBarcode { Barcode = args[i], Balance = double.Parse(args[i + 1], CultureInfo.InvariantCulture) });
            }
            Application.Run(cardSales);
        }
    }
}
