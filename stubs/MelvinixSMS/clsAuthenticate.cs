// Stand-in for the program's SMS gateway (MelvinixSMS): each message is recorded, with its number and
// tag, as one line of the file that the config file's appSettings name (SmsLogFile).
using System;
using System.Configuration;
using System.IO;

namespace MelvinixSMS.Classes
{
    public static class clsAuthenticate
    {
        public static void QuickSend(string message, string cell, string tag)
        {
            File.AppendAllText(ConfigurationManager.AppSettings["SmsLogFile"], DateTime.Now.ToString("s") + "\t" + cell + "\t" + tag + "\t" + message + Environment.NewLine);
        }
    }
}
