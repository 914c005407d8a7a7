// Stand-in for DevExpress.XtraEditors.CalcEdit: a TextEdit whose Value is the decimal shown and edited in it.
using System.Globalization;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CalcEdit : TextEdit
    {
        public CalcEdit() : base(new RepositoryItemCalcEdit())
        {
            EditValue = 0m;
        }

        public new RepositoryItemCalcEdit Properties
        {
            get { return (RepositoryItemCalcEdit)base.Properties; }
        }

        public decimal Value
        {
            get
            {
                decimal value;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : 0m;
            }
            set { EditValue = value; }
        }
    }
}
