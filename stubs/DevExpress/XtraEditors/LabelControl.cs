// Stand-in for DevExpress.XtraEditors.LabelControl: a Windows Forms Label that sizes itself to its text.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LabelControl : Label
    {
        public LabelControl()
        {
            // The real label sizes itself to its text by default, so the designer's Size does not clip it.
            AutoSize = true;
        }
    }
}
