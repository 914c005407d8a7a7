// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit: a TextEdit's Properties, applied to its TextBox.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        private TextBox textBox;
        private bool readOnly;
        private CharacterCasing characterCasing = CharacterCasing.Normal;

        public RepositoryItemTextEdit()
        {
            Appearance = new AppearanceObject(Apply);
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; Apply(); }
        }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; Apply(); }
        }

        public AppearanceObject Appearance { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Apply();
        }

        internal void Attach(TextBox box)
        {
            textBox = box;
            Apply();
        }

        private void Apply()
        {
            if (textBox == null)
            {
                return;
            }
            textBox.ReadOnly = readOnly;
            textBox.CharacterCasing = characterCasing;
            // Unlike DevExpress, where Appearance also sets font and colours, only horizontal
            // alignment reaches the TextBox here, and left is used whenever UseTextOptions is off.
            textBox.TextAlign = Appearance.Options.UseTextOptions ? ToTextAlign(Appearance.TextOptions.HAlignment) : HorizontalAlignment.Left;
        }

        private static HorizontalAlignment ToTextAlign(HorzAlignment alignment)
        {
            switch (alignment)
            {
                case HorzAlignment.Center:
                    return HorizontalAlignment.Center;
                case HorzAlignment.Far:
                    return HorizontalAlignment.Right;
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
