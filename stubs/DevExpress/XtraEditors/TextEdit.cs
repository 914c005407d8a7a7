// Stand-in for DevExpress.XtraEditors.TextEdit: a control holding a TextBox, with a bindable EditValue.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : Control
    {
        private readonly TextBox textBox = new TextBox();
        private object editValue;
        private bool settingText;

        public TextEdit() : this(new RepositoryItemTextEdit())
        {
        }

        protected TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += TextBoxTextChanged;
            Controls.Add(textBox);
            properties.Attach(textBox);
        }

        // Windows Forms binding listens to <Property>Changed, so a Binding on "EditValue" follows this event.
        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                settingText = true;
                try
                {
                    textBox.Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
                }
                finally
                {
                    settingText = false;
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            // Typed (or code-set) text becomes the edit value, so a binding writes back what the user sees.
            if (!settingText)
            {
                editValue = textBox.Text;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
