/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace RalsaLix
{
    public class ConstantsGC
    {
        public ConstantsGC()
        {
        }
    }
}
