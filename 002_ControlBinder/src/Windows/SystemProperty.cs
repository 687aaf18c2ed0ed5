/*
 * Queries WMI for network adapter configurations and returns the MAC address of the first
 * IP-enabled adapter, with its colons removed.
 */
using System;
using System.Linq;
using System.Management;

namespace ControlBinder.Windows
{
    public static class SystemProperty
    {
        public static string GetMACAddress()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (MACAddress == string.Empty)    // only return MAC Address from first card  
                {
                    // Adapters without IP enabled are skipped, and the result stays empty if none
                    // qualifies.
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }

            // For example, 00:1A:2B:3C:4D:5E becomes 001A2B3C4D5E.
            MACAddress = MACAddress.Replace(":", "");   // remove colons  
            return MACAddress;
        }
    }
}
