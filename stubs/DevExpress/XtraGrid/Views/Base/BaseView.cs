// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView: a view that a GridControl shows.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";

        public GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            GridControl?.BuildColumns();
        }
    }
}
