// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView: the grid's column list and view options.
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
    }

    public class GridOptionsView
    {
        // The stand-in has no group panel; the flag is only kept.
        public bool ShowGroupPanel { get; set; } = true;
    }
}
