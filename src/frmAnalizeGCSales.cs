/*
 * Shows gift card account sales in a grid for the user's default branch. Pressing the load button
 * reads the user's branch code and a master branch code, passes both to GC.GetGCAccountSales, and
 * binds the returned list through bsGCAccount. The grid columns map GCAccount properties by
 * FieldName. Nothing is loaded until that button is pressed.
 */
using MelvinixDataLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RalsaLix
{
    /// <summary>
    /// A fixed-size dialog whose only data path runs from the load handler into the GCA field and
    /// then into the binding source that feeds the grid. InitializeComponent builds the layout and
    /// wires both button handlers, so the constructor must run it before any click can arrive. The
    /// binding source starts typed to GCAccount, so the grid shows its thirteen columns, empty,
    /// before the first load. Closing goes through the Dispose override, which releases the
    /// component container and then the base form.
    /// </summary>
    public class frmAnalizeGCSales : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private PanelControl panelControl1;
        private SimpleButton btnClose;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Shared between the designer setup and the load handler. Replacing its DataSource is what
        /// refreshes the grid, while the grid keeps pointing at this same object.
        /// </summary>
        private BindingSource bsGCAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrency;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colLoadValue;
        private DevExpress.XtraGrid.Columns.GridColumn colisRetired;
        private DevExpress.XtraGrid.Columns.GridColumn colDeductValue;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colCreateDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastTransactionDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLastTransType;
        private DevExpress.XtraGrid.Columns.GridColumn colIssueBranch;
        private DevExpress.XtraGrid.Columns.GridColumn colLastBranchActivity;
        private SimpleButton btnLoad;

        /// <summary>
        /// Holds the most recently loaded list. Each load replaces it instead of appending, so the
        /// grid shows only the latest result.
        /// </summary>
        List<GCAccount> GCA = new List<GCAccount>();
       
        public frmAnalizeGCSales()
        {
            // Every control field is null until this call, so no other member may touch them
            // earlier.
            InitializeComponent();
        }
       
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
            this.Close();
        }

        /// <summary>
        /// Runs synchronously on the UI thread, so the form does not respond until
        /// GC.GetGCAccountSales returns.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Both codes are read again on every click, so a change to the user's default branch
            // takes effect on the next load without reopening the form.
            String UserBranch = MelvinixCore.Classes.LookupLists.GetUserDefaultBranchCode();
            String MasterBranch = GC.GetMasterBranchCode();
            // If this call throws, the assignment never happens, so GCA and the grid keep the
            // previous rows.
            GCA = GC.GetGCAccountSales(UserBranch, MasterBranch);

            // Setting a new DataSource makes the grid redraw with the new rows. Column FieldName
            // values must match GCAccount property names for their cells to fill.
            bsGCAccount.DataSource = GCA;
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, where other managed
            // objects must not be touched, so the container is released only on an explicit
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels are added to Controls after the grid, so docking places them first and the
        /// grid fills the remaining space. The BeginInit/EndInit pairs hold back control
        /// initialization until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAnalizeGCSales));
            this.panelControl1 = new PanelControl();
            this.btnClose = new SimpleButton();
            this.panelControl2 = new PanelControl();
            this.panelControl3 = new PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bsGCAccount = new BindingSource();
            this.colAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrency = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequenceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLoadValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colisRetired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeductValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreateDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastTransactionDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastTransType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIssueBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastBranchActivity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnLoad = new SimpleButton();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.panelControl3)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.bsGCAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Location = new Point(0, 561);
            this.panelControl1.Margin = new Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(1217, 31);
            this.panelControl1.TabIndex = 69;
            // 
            // btnClose
            // 
            this.btnClose.Dock = DockStyle.Left;
            this.btnClose.Enabled = true;
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new Point(2, 2);
            this.btnClose.Margin = new Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(87, 27);
            this.btnClose.TabIndex = 48;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnLoad);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(1217, 34);
            this.panelControl2.TabIndex = 70;
            // 
            // panelControl3
            // 
            this.panelControl3.Dock = DockStyle.Left;
            this.panelControl3.Location = new Point(0, 34);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(158, 527);
            this.panelControl3.TabIndex = 71;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bsGCAccount;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(158, 34);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new Size(1059, 527);
            this.gridControl1.TabIndex = 72;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccountNumber,
            this.colCurrency,
            this.colSequenceNumber,
            this.colLoadValue,
            this.colisRetired,
            this.colDeductValue,
            this.colBalance,
            this.colBarcode,
            this.colCreateDate,
            this.colLastTransactionDate,
            this.colLastTransType,
            this.colIssueBranch,
            this.colLastBranchActivity});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // bsGCAccount
            // 
            this.bsGCAccount.DataSource = typeof(GCAccount);
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.FieldName = "AccountNumber";
            this.colAccountNumber.Name = "colAccountNumber";
            this.colAccountNumber.Visible = true;
            this.colAccountNumber.VisibleIndex = 0;
            // 
            // colCurrency
            // 
            this.colCurrency.FieldName = "Currency";
            this.colCurrency.Name = "colCurrency";
            this.colCurrency.Visible = true;
            this.colCurrency.VisibleIndex = 1;
            // 
            // colSequenceNumber
            // 
            this.colSequenceNumber.FieldName = "SequenceNumber";
            this.colSequenceNumber.Name = "colSequenceNumber";
            this.colSequenceNumber.Visible = true;
            this.colSequenceNumber.VisibleIndex = 2;
            // 
            // colLoadValue
            // 
            this.colLoadValue.FieldName = "LoadValue";
            this.colLoadValue.Name = "colLoadValue";
            this.colLoadValue.Visible = true;
            this.colLoadValue.VisibleIndex = 3;
            // 
            // colisRetired
            // 
            this.colisRetired.FieldName = "isRetired";
            this.colisRetired.Name = "colisRetired";
            this.colisRetired.Visible = true;
            this.colisRetired.VisibleIndex = 4;
            // 
            // colDeductValue
            // 
            this.colDeductValue.FieldName = "DeductValue";
            this.colDeductValue.Name = "colDeductValue";
            this.colDeductValue.Visible = true;
            this.colDeductValue.VisibleIndex = 5;
            // 
            // colBalance
            // 
            this.colBalance.FieldName = "Balance";
            this.colBalance.Name = "colBalance";
            this.colBalance.Visible = true;
            this.colBalance.VisibleIndex = 6;
            // 
            // colBarcode
            // 
            this.colBarcode.FieldName = "Barcode";
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.Visible = true;
            this.colBarcode.VisibleIndex = 7;
            // 
            // colCreateDate
            // 
            this.colCreateDate.FieldName = "CreateDate";
            this.colCreateDate.Name = "colCreateDate";
            this.colCreateDate.Visible = true;
            this.colCreateDate.VisibleIndex = 8;
            // 
            // colLastTransactionDate
            // 
            this.colLastTransactionDate.FieldName = "LastTransactionDate";
            this.colLastTransactionDate.Name = "colLastTransactionDate";
            this.colLastTransactionDate.Visible = true;
            this.colLastTransactionDate.VisibleIndex = 9;
            // 
            // colLastTransType
            // 
            this.colLastTransType.FieldName = "LastTransType";
            this.colLastTransType.Name = "colLastTransType";
            this.colLastTransType.Visible = true;
            this.colLastTransType.VisibleIndex = 10;
            // 
            // colIssueBranch
            // 
            this.colIssueBranch.FieldName = "IssueBranch";
            this.colIssueBranch.Name = "colIssueBranch";
            this.colIssueBranch.Visible = true;
            this.colIssueBranch.VisibleIndex = 11;
            // 
            // colLastBranchActivity
            // 
            this.colLastBranchActivity.FieldName = "LastBranchActivity";
            this.colLastBranchActivity.Name = "colLastBranchActivity";
            this.colLastBranchActivity.Visible = true;
            this.colLastBranchActivity.VisibleIndex = 12;
            // 
            // btnLoad
            // 
            this.btnLoad.Dock = DockStyle.Left;
            this.btnLoad.Location = new Point(2, 2);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(147, 30);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "Load Accounts";
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            // 
            // frmAnalizeGCSales
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1217, 592);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmAnalizeGCSales";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Analize GC Sales";
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl3)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.bsGCAccount)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
