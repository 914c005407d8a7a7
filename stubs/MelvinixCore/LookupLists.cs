// Stand-in for the program's MelvinixCore library: the signed-in user's default branch, read from
// the config file's appSettings (UserDefaultBranchCode).
using System.Configuration;

namespace MelvinixCore.Classes
{
    public static class LookupLists
    {
        public static string GetUserDefaultBranchCode()
        {
            return ConfigurationManager.AppSettings["UserDefaultBranchCode"];
        }
    }
}
