// Stand-in for the program's MelvinixInvMan library: this branch's ID, read from the config file's
// appSettings (BranchID).
using System.Configuration;

namespace MelvinixInvMan
{
    public static class clsBranchInventory
    {
        public static int GetBranchID()
        {
            return int.Parse(ConfigurationManager.AppSettings["BranchID"]);
        }
    }
}
