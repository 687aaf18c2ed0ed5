/*
 * Gives static helpers that look up appSettings keys by a simple percent-sign pattern and read the
 * MAC address of the first IP-enabled adapter. A third helper returns the host's first IPv4
 * address.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Configuration;
namespace ControlBinder.Common
{
    public class Utility
    {
        #region base functions
        public static string[] getAppSettings(string Key)
        {
            // An empty key returns every key, and the other branches filter that full list. A null
            // key fails at StartsWith.
            if (Key == "")
            {
                return ConfigurationSettings.AppSettings.AllKeys;
            }
            else if (Key.StartsWith("%") && Key.EndsWith("%"))
            {
                // The patterns work as follows: %db% keeps keys containing db, %db keeps keys
                // ending with it, and db% keeps keys starting with it. A key with no percent sign
                // needs an exact, case-sensitive match, and every percent sign is removed before
                // matching.
                return Array.FindAll<string>(getAppSettings(""), delegate(string A) { return A.Contains(Key.Replace("%", "")); });
            }
            else if (Key.StartsWith("%") && !Key.EndsWith("%"))
            {
                return Array.FindAll<string>(getAppSettings(""), delegate(string A) { return A.EndsWith(Key.Replace("%", "")); });
            }
            else if (!Key.StartsWith("%") && Key.EndsWith("%"))
            {
                return Array.FindAll<string>(getAppSettings(""), delegate(string A) { return A.StartsWith(Key.Replace("%", "")); });
            }

            else
            {
                return Array.FindAll<string>(getAppSettings(""), delegate(string A) { return A.Equals(Key.Replace("%", "")); });
            }

        }

        public static string GetMACAddress()
        {
            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();
            string macAddress = String.Empty;
            foreach (System.Management.ManagementObject mo in moc)
            {
                // Only the first adapter with IPEnabled true is kept, but every management object
                // is still disposed.
                if (macAddress == String.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true) macAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            // Colons are stripped, and with no IP-enabled adapter the result is an empty string.
            macAddress = macAddress.Replace(":", "");
            return macAddress;
        }

        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // This is reached only when the host entry lists no IPv4 address.
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }
        #endregion
    }
}
