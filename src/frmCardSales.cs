/*
 * Deducts one total amount from one or more gift cards in turn, one card per Deduct click. The
 * caller fills Barcodes, Amount and the customer fields before showing the form. Load reads the
 * first card's balance from the web service and works out that card's share of Amount. Each Deduct
 * click sends the amount in ceAmount, re-reads the card, texts the customer the new balance, then
 * loads the next barcode and its share. The share is the smaller of what is left and the card's
 * Balance from the Barcodes list. ThisCard and AmountLeftToDeduct carry that progress between
 * clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixSMS.Classes;

namespace RalsaLix
{
    public partial class frmCardSales : DevExpress.XtraEditors.XtraForm
    {
        GCLINQDataContext DB = new GCLINQDataContext();
        public string AccountNumber = "";
        /// <summary>
        /// Holds the latest service reply for the card on screen. Each time it is assigned to
        /// bsCardBalance.DataSource, the bound Account, Load, Deduct and Balance fields refresh.
        /// </summary>
        private RestClassesGC.CardBalance cardBalance = new RestClassesGC.CardBalance();
        private RestClassesGC.LoadDeductTransaction loadDeductTransaction = new RestClassesGC.LoadDeductTransaction();
        private string SelectedBranchCode = "";
        /// <summary>
        /// Load reads Barcodes[0], so the caller must supply at least one entry before the form
        /// loads.
        /// </summary>
        public List<GC.GCBarcode> Barcodes = new List<GC.GCBarcode>();
        public decimal Amount = 0;
        public decimal AmountDeductThisCard = 0;
        public string CustName = "";
        public string CustCell = "";
        public string CustMail = "";
        public int NoOfCards = 0;
        /// <summary>
        /// ThisCard counts from 1 and is the position of the card on screen within Barcodes.
        /// </summary>
        private int ThisCard = 1;
        private decimal ThisCardBalance = 0;
        /// <summary>
        /// This is the part of Amount not yet assigned to any card. It shrinks by each card's
        /// planned share.
        /// </summary>
        private decimal AmountLeftToDeduct = 0;

        public frmCardSales()
        {
            InitializeComponent();
        }

        private async void frmCardSales_Load(object sender, EventArgs e)
        {
            this.cardBalance = await WebServiceClass.GetCardBalance(Barcodes[0].Barcode);
            // Only the exact text "Success" counts as a good reply. Any other message is shown to
            // the user, Deduct stays disabled and Close is the way out.
            if (this.cardBalance.ErrorMessage != "Success")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.cardBalance.ErrorMessage, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnClose.Enabled = true;
                return;
            }
            this.bsCardBalance.DataSource = this.cardBalance;
            btnDeduct.Enabled = true;
            txtBarcode.Enabled = false;

            // The branch code read here is stamped on every transaction this form sends.
            this.SelectedBranchCode = GC.GetBranchCode();
            txtCurrentBranch.Text = this.SelectedBranchCode;

            txtCustName.Text = this.CustName;
            txtCustCell.Text = this.CustCell;
            txtEMail.Text = this.CustMail;

            this.NoOfCards = this.Barcodes.Count;
            txtNoCards.Text = this.NoOfCards.ToString();

            // The share comes from the Balance in the caller's Barcodes list, not from the reply
            // just read.
            this.ThisCardBalance = (decimal)this.Barcodes[0].Balance;
            // Together the two branches pick the smaller of Amount and the card's balance. For
            // example, an Amount of 150 on a card holding 100 gives a share of 100.
            if (this.Amount >= this.ThisCardBalance)
            {
                this.AmountDeductThisCard = this.ThisCardBalance;
            }
            else if (this.Amount < this.ThisCardBalance)
            {
                this.AmountDeductThisCard = this.Amount;
            }
            // Continuing the example, 150 minus 100 leaves 50 for the following cards.
            this.AmountLeftToDeduct = this.Amount - this.AmountDeductThisCard;

            ceAmount.Value = this.AmountDeductThisCard;
        }

        private async void btnDeduct_Click(object sender, EventArgs e)
        {
            // The amount sent is whatever ceAmount holds, which the user can edit.
            // AmountLeftToDeduct was already set from the planned share and does not follow that
            // edit.
            decimal Amount = this.ceAmount.Value;
            this.AccountNumber = this.cardBalance.AccountNumber;

            DialogResult Response = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Deduct " + Amount.ToString("C2") +
                                                        " from Account?", "Deduct Account", MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question);

            if (Response == DialogResult.Yes)
            {
                try
                {
                    this.loadDeductTransaction = new RestClassesGC.LoadDeductTransaction();
                    this.loadDeductTransaction.AccountNumber = this.cardBalance.AccountNumber;
                    // The service transaction carries the amount as a double.
                    this.loadDeductTransaction.Amount = (double)Amount;
                    this.loadDeductTransaction.Barcode = this.cardBalance.Barcode;
                    this.loadDeductTransaction.CustomerContact = this.txtCustCell.Text.Trim();
                    this.loadDeductTransaction.CustomerName = this.txtCustName.Text.Trim();
                    this.loadDeductTransaction.TransactionBranch = this.SelectedBranchCode;
                    this.loadDeductTransaction.TransTypeDesc = "Deduct";

                    // A false result means the service refused the deduct. Its reason is read from
                    // LastLoadDeductMessage.
                    bool DeductSuccess = await WebServiceClass.LoadDeductCard(this.loadDeductTransaction);

                    if (DeductSuccess)
                    {
                        // ThisCard has not moved yet, so this re-reads the card that was just
                        // deducted.
                        this.cardBalance = await WebServiceClass.GetCardBalance(this.Barcodes[ThisCard - 1].Barcode);
                        // The deduct has gone through, so a failed re-read only skips the SMS; the
                        // form still moves on and the card is not deducted twice.
                        if (this.cardBalance.ErrorMessage != "Success")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this.cardBalance.ErrorMessage, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            this.bsCardBalance.DataSource = this.cardBalance;

                            decimal NewBalance = (decimal)this.cardBalance.Balance;
                            // The SMS goes to the trimmed cell number. It reports the deducted
                            // amount and the fresh balance in the current culture's currency
                            // format.
                            clsAuthenticate.QuickSend(txtCustName.Text.Trim() + " , the amount of " + Amount.ToString("C") +
                                " was deducted from your Gift Card : " + this.Barcodes[ThisCard - 1].Barcode + ". Balance is: " + NewBalance.ToString("C") +
                                ". Thank you for your support.", txtCustCell.Text.Trim(), "GC");
                        }
                    }
                    else
                    {
                        // A refused deduct keeps the form on this card, with the service's reason;
                        // Close lets the user stop there.
                        DevExpress.XtraEditors.XtraMessageBox.Show(WebServiceClass.LastLoadDeductMessage, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnClose.Enabled = true;
                        return;
                    }
                    // ThisCard is 1-based, so Barcodes[ThisCard - 1] is the card now on screen. It
                    // moves on once the card has been deducted.
                    this.ThisCard = this.ThisCard + 1;
                    if (this.ThisCard <= this.NoOfCards)
                    {
                        // This reads the next card before its share is shown. For example, with 50
                        // left and a next card holding 80, the share is 50 and nothing is left.
                        this.cardBalance = await WebServiceClass.GetCardBalance(this.Barcodes[ThisCard - 1].Barcode);
                        // A card that cannot be read cannot be deducted: only Close is left.
                        if (this.cardBalance.ErrorMessage != "Success")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(this.cardBalance.ErrorMessage, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnDeduct.Enabled = false;
                            btnClose.Enabled = true;
                            return;
                        }
                        this.bsCardBalance.DataSource = this.cardBalance;

                        // The same min rule as in Load applies here, but against
                        // AmountLeftToDeduct instead of Amount.
                        this.ThisCardBalance = (decimal)this.Barcodes[ThisCard - 1].Balance;
                        if (this.AmountLeftToDeduct >= this.ThisCardBalance)
                        {
                            this.AmountDeductThisCard = this.ThisCardBalance;
                        }
                        else if (this.AmountLeftToDeduct < this.ThisCardBalance)
                        {
                            this.AmountDeductThisCard = this.AmountLeftToDeduct;
                        }
                        this.AmountLeftToDeduct = this.AmountLeftToDeduct - this.AmountDeductThisCard;
                        ceAmount.Value = this.AmountDeductThisCard;
                        btnDeduct.Enabled = true;
                        txtBarcode.Enabled = true;
                    }
                    else
                    {
                        // Every card in Barcodes has had its turn, so only Close remains.
                        btnDeduct.Enabled = false;
                        btnClose.Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    // A balance read or the SMS can throw after the deduct has gone through, so
                    // the form shows why and leaves only Close rather than offer the card again.
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnDeduct.Enabled = false;
                    btnClose.Enabled = true;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The designer turns ControlBox off, so this button is the form's only exit.
            this.Dispose();
            this.Close();
        }
    }
}
