namespace RalsaLix
{
    partial class frmCardSales
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCardSales));
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtDeduct = new DevExpress.XtraEditors.TextEdit();
            this.bsCardBalance = new System.Windows.Forms.BindingSource();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtLoad = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtBalance = new DevExpress.XtraEditors.TextEdit();
            this.txtIssuedBranch = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtAccountNumber = new DevExpress.XtraEditors.TextEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.ceAmount = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtCustCell = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtCustName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtBarcode = new DevExpress.XtraEditors.TextEdit();
            this.btnDeduct = new DevExpress.XtraEditors.SimpleButton();
            this.txtCurrentBranch = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtNoCards = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtEMail = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCardBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIssuedBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustCell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCards.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(176, 194);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(34, 13);
            this.labelControl11.TabIndex = 58;
            this.labelControl11.Text = "Deduct";
            // 
            // txtDeduct
            // 
            this.txtDeduct.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "Deduct", true));
            this.txtDeduct.EditValue = "0";
            this.txtDeduct.Location = new System.Drawing.Point(214, 191);
            this.txtDeduct.Name = "txtDeduct";
            this.txtDeduct.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDeduct.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDeduct.Properties.ReadOnly = true;
            this.txtDeduct.Size = new System.Drawing.Size(55, 20);
            this.txtDeduct.TabIndex = 57;
            // 
            // bsCardBalance
            // 
            this.bsCardBalance.DataSource = typeof(RestClassesGC.CardBalance);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(72, 194);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(23, 13);
            this.labelControl10.TabIndex = 56;
            this.labelControl10.Text = "Load";
            // 
            // txtLoad
            // 
            this.txtLoad.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "Load", true));
            this.txtLoad.EditValue = "0";
            this.txtLoad.Location = new System.Drawing.Point(110, 191);
            this.txtLoad.Name = "txtLoad";
            this.txtLoad.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLoad.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLoad.Properties.ReadOnly = true;
            this.txtLoad.Size = new System.Drawing.Size(55, 20);
            this.txtLoad.TabIndex = 55;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(276, 194);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(37, 13);
            this.labelControl9.TabIndex = 54;
            this.labelControl9.Text = "Balance";
            // 
            // txtBalance
            // 
            this.txtBalance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "Balance", true));
            this.txtBalance.EditValue = "0";
            this.txtBalance.Location = new System.Drawing.Point(319, 191);
            this.txtBalance.Name = "txtBalance";
            this.txtBalance.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBalance.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtBalance.Properties.ReadOnly = true;
            this.txtBalance.Size = new System.Drawing.Size(55, 20);
            this.txtBalance.TabIndex = 53;
            // 
            // txtIssuedBranch
            // 
            this.txtIssuedBranch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "IssueBranch", true));
            this.txtIssuedBranch.EditValue = "None";
            this.txtIssuedBranch.Location = new System.Drawing.Point(319, 9);
            this.txtIssuedBranch.Name = "txtIssuedBranch";
            this.txtIssuedBranch.Properties.ReadOnly = true;
            this.txtIssuedBranch.Size = new System.Drawing.Size(55, 20);
            this.txtIssuedBranch.TabIndex = 52;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(239, 12);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(68, 13);
            this.labelControl8.TabIndex = 51;
            this.labelControl8.Text = "Issued Branch";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(45, 168);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(50, 13);
            this.labelControl7.TabIndex = 50;
            this.labelControl7.Text = "Account #";
            // 
            // txtAccountNumber
            // 
            this.txtAccountNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "AccountNumber", true));
            this.txtAccountNumber.Location = new System.Drawing.Point(110, 165);
            this.txtAccountNumber.Name = "txtAccountNumber";
            this.txtAccountNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountNumber.Size = new System.Drawing.Size(109, 20);
            this.txtAccountNumber.TabIndex = 49;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Enabled = false;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 21);
            this.btnClose.TabIndex = 48;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(58, 232);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(37, 13);
            this.labelControl4.TabIndex = 44;
            this.labelControl4.Text = "Amount";
            // 
            // ceAmount
            // 
            this.ceAmount.Location = new System.Drawing.Point(110, 229);
            this.ceAmount.Name = "ceAmount";
            this.ceAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceAmount.Size = new System.Drawing.Size(109, 20);
            this.ceAmount.TabIndex = 43;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(29, 116);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(66, 13);
            this.labelControl3.TabIndex = 42;
            this.labelControl3.Text = "Customer Cell";
            // 
            // txtCustCell
            // 
            this.txtCustCell.Location = new System.Drawing.Point(110, 113);
            this.txtCustCell.Name = "txtCustCell";
            this.txtCustCell.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustCell.Size = new System.Drawing.Size(109, 20);
            this.txtCustCell.TabIndex = 41;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(19, 65);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 13);
            this.labelControl1.TabIndex = 40;
            this.labelControl1.Text = "Customer Name";
            // 
            // txtCustName
            // 
            this.txtCustName.Location = new System.Drawing.Point(110, 62);
            this.txtCustName.Name = "txtCustName";
            this.txtCustName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustName.Size = new System.Drawing.Size(264, 20);
            this.txtCustName.TabIndex = 39;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(56, 142);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(39, 13);
            this.labelControl2.TabIndex = 36;
            this.labelControl2.Text = "Barcode";
            // 
            // txtBarcode
            // 
            this.txtBarcode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsCardBalance, "Barcode", true));
            this.txtBarcode.Location = new System.Drawing.Point(110, 139);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarcode.Size = new System.Drawing.Size(109, 20);
            this.txtBarcode.TabIndex = 35;
            // 
            // btnDeduct
            // 
            this.btnDeduct.Enabled = false;
            this.btnDeduct.Image = ((System.Drawing.Image)(resources.GetObject("btnDeduct.Image")));
            this.btnDeduct.Location = new System.Drawing.Point(274, 226);
            this.btnDeduct.Name = "btnDeduct";
            this.btnDeduct.Size = new System.Drawing.Size(100, 23);
            this.btnDeduct.TabIndex = 59;
            this.btnDeduct.Text = "Deduct";
            this.btnDeduct.Click += new System.EventHandler(this.btnDeduct_Click);
            // 
            // txtCurrentBranch
            // 
            this.txtCurrentBranch.EditValue = "None";
            this.txtCurrentBranch.Location = new System.Drawing.Point(110, 9);
            this.txtCurrentBranch.Name = "txtCurrentBranch";
            this.txtCurrentBranch.Properties.ReadOnly = true;
            this.txtCurrentBranch.Size = new System.Drawing.Size(55, 20);
            this.txtCurrentBranch.TabIndex = 60;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(25, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(73, 13);
            this.labelControl5.TabIndex = 61;
            this.labelControl5.Text = "Current Branch";
            // 
            // txtNoCards
            // 
            this.txtNoCards.EditValue = "0";
            this.txtNoCards.Location = new System.Drawing.Point(110, 35);
            this.txtNoCards.Name = "txtNoCards";
            this.txtNoCards.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNoCards.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtNoCards.Properties.ReadOnly = true;
            this.txtNoCards.Size = new System.Drawing.Size(42, 20);
            this.txtNoCards.TabIndex = 63;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(38, 38);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(57, 13);
            this.labelControl6.TabIndex = 62;
            this.labelControl6.Text = "No of Cards";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(19, 91);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(73, 13);
            this.labelControl12.TabIndex = 67;
            this.labelControl12.Text = "Customer Email";
            // 
            // txtEMail
            // 
            this.txtEMail.Location = new System.Drawing.Point(110, 88);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtEMail.Size = new System.Drawing.Size(264, 20);
            this.txtEMail.TabIndex = 66;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 273);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(393, 25);
            this.panelControl1.TabIndex = 68;
            // 
            // frmCardSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 298);
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.txtEMail);
            this.Controls.Add(this.txtNoCards);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtCurrentBranch);
            this.Controls.Add(this.btnDeduct);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.txtDeduct);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.txtLoad);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.txtBalance);
            this.Controls.Add(this.txtIssuedBranch);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtAccountNumber);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.ceAmount);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtCustCell);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtCustName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtBarcode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmCardSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gift Card Sales";
            this.Load += new System.EventHandler(this.frmCardSales_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDeduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCardBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIssuedBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustCell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCards.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtDeduct;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtLoad;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtBalance;
        private DevExpress.XtraEditors.TextEdit txtIssuedBranch;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtAccountNumber;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CalcEdit ceAmount;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtCustCell;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtCustName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtBarcode;
        private DevExpress.XtraEditors.SimpleButton btnDeduct;
        private DevExpress.XtraEditors.TextEdit txtCurrentBranch;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtNoCards;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtEMail;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.BindingSource bsCardBalance;
    }
}
