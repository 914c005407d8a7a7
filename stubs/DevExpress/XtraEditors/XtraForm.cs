// Stand-in for DevExpress.XtraEditors.XtraForm: a plain Windows Forms Form.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }
}
