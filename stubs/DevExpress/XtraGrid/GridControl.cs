// Stand-in for DevExpress.XtraGrid.GridControl: a DataGridView showing the MainView's visible columns.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            // Like the real grid's default column auto width, the columns share the grid's width.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; grid.DataSource = value; }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; BuildColumns(); }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            BuildColumns();
        }

        // One text column per visible GridColumn, in VisibleIndex order, filled from the property its FieldName names.
        internal void BuildColumns()
        {
            GridView view = mainView as GridView;
            if (view == null)
            {
                return;
            }
            grid.DataSource = null;
            grid.Columns.Clear();
            // Columns are read only here, at EndInit or when MainView is set, so columns added or
            // hidden later do not show, unlike the real grid, which follows its view's columns.
            foreach (var column in view.Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.Name,
                    HeaderText = column.FieldName,
                    DataPropertyName = column.FieldName
                });
            }
            grid.DataSource = dataSource;
        }
    }
}
