using System;
using System.Net;

namespace DrabeTia.Libraries.Utility
{
    public class NetHelper
    {
        private NetHelper(){}

        /// <summary>
        /// Returns the first address of the host entry whichever family it is, IPv4 or IPv6; null
        /// if there is none.
        /// </summary>
        public static string GetHostIPAddress()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry host = Dns.GetHostEntry(hostName);
            IPAddress[] addressList = host.AddressList;

            for (int i = 0; i < addressList.Length; i++)
            {
                IPAddress ip = addressList[i];
                return ip.ToString();
            }

            return null;
        }

        /// <summary>
        /// This is a simple helper method for remapping network drives via a command line.
        /// </summary>
        /// <param name="driveLetter">Drive letter, without the : colon, e.f. "z", "g"</param>
        /// <param name="remotePath">The remote path e.g. \\server\share</param>
        /// <param name="userName">username to authenticate with, null if none</param>
        /// <param name="password">password for the username, null if none</param>
        public static void MapNetworkDrive(string driveLetter, string remotePath, string userName, string password)
        {
            //good practice to unmap the drive first of all
            string userArg = string.IsNullOrEmpty(userName) ? string.Empty : "/user:" + QuoteArgument(userName) + " ";
            string mapArgs = string.Format("use {0}: {1} {2}{3} /persistent:yes", driveLetter, QuoteArgument(remotePath), userArg, QuoteArgument(password));
            string unmapArgs = string.Format("use {0}: /delete /y", driveLetter);
            int exitCode;
            string output;
            // Exit codes are ignored: the unmap fails harmlessly when nothing is mapped, and a
            // failed map is not reported.
            ProcessHelper.CreateProcess("net", unmapArgs, out exitCode, out output);
            ProcessHelper.CreateProcess("net", mapArgs, out exitCode, out output);
        }

        private static string QuoteArgument(string value)
        {
            // Null or empty is passed through unquoted, so a null password leaves
            // that slot empty in the command.
            if (string.IsNullOrEmpty(value)) return value;
            // Embedded quotes are removed rather than escaped, so a value that contains quotes
            // reaches net changed.
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }
    }
}
