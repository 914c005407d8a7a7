// Stand-in for DevExpress.XtraEditors.SimpleButton: a Windows Forms Button (Image, Dock and Click are inherited).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            // Like the real button, an image sits left of the caption instead of under it.
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }
}
