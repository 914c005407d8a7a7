// Stand-in for DevExpress.Utils.HorzAlignment (horizontal text alignment of editors).
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
