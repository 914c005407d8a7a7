// Stand-in for DevExpress.XtraEditors.PanelControl: a Windows Forms Panel the designer can BeginInit/EndInit.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
