// Stand-in for DevExpress.XtraGrid.Columns.GridColumn: names the data field shown in one grid column.
namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string FieldName { get; set; } = "";

        public string Name { get; set; } = "";

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; } = -1;
    }
}
