// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit: a CalcEdit's Properties, adding Buttons.
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCalcEdit : RepositoryItemTextEdit
    {
        // Kept only so the designer's AddRange compiles; the stand-in draws no editor buttons.
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }
}
