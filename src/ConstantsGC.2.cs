namespace RalsaLix
{
    /// <summary>
    /// Has no members besides its constructor.
    /// </summary>
    public class ConstantsGC
    {


        public ConstantsGC()
        {



        }




    }
}
