using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace GALNOTO.Auth.Models.Data
{
    public static class StringExtensions
    {
        /// <summary>
        /// This is true if s begins with any item, using case-sensitive StartsWith; an empty list
        /// gives false. For example, "VMware Adapter" matches "VMware" but not "vmware".
        /// </summary>
        public static bool StartsWithAny(this string s, IEnumerable<string> items) => items.Any(i => s.StartsWith(i));
    }

    public static class SystemIdentifier
    {
        /// <summary>
        /// Gets the machine GUID.
        /// </summary>
        /// <returns>The machine GUID or empty if not on Windows Operating System</returns>
        public static string GetMachineGuid()
        {
            try
            {
                // The 64-bit view is read first so a 32-bit process does not get the redirected
                // 32-bit key. The 32-bit view is only a fallback when the first read gives null.
                // Any exception here ends up as an empty string, so callers never get null.
                string machineGuid = GetMachineGuid(RegistryView.Registry64) ?? GetMachineGuid(RegistryView.Registry32);
                return machineGuid ?? string.Empty;
            }
            catch (Exception)
            {
                // returns empty if unable to read the registry
                return string.Empty;
            }
        }


        private static string GetMachineGuid(RegistryView registryView)
        {
            using (var rk = RegistryKey.OpenBaseKey(
                RegistryHive.LocalMachine,
                registryView).OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
            {
                // This is null when the subkey is missing or when the value is missing or not a
                // string. That null is what lets the caller fall back to the other view.
                return rk?.GetValue("MachineGuid") as string;
            }
        }

        /// <summary>
        /// Gets the current user SID.
        /// </summary>
        /// <returns>Current user security identifier (SID) or empty if not on Windows Operating System</returns>
        public static string GetCurrentUserSid()
        {
            try
            {
                // Off Windows, GetCurrent throws and the catch returns empty. User may also be
                // null, which gives empty as well.
                return WindowsIdentity.GetCurrent().User?.Value ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the network adapters.
        /// </summary>
        /// <returns>A list of network adapters</returns>
        /// <exception cref="System.ApplicationException">Thrown when an adapter cannot be found.</exception>
        public static IEnumerable<NetworkInterface> GetNetworkAdapters()
        {
            // This query is lazy. The Any check below and every later enumeration by the caller
            // each re-read the system's interfaces and run the filters again. Adapters whose
            // hardware address prints as an empty string are dropped.
            IEnumerable<NetworkInterface> adapters = NetworkInterface.GetAllNetworkInterfaces()
                .Where(a => a.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Where(a => a.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                .Where(a => !a.Description.StartsWithAny(_ExcludeDevices))
                .Where(a => a.GetPhysicalAddress().ToString().Length > 0);

            if (!adapters.Any())
            {
                throw new System.ApplicationException("The application cannot find an adapter");
            }

            return adapters;
        }


        /// <summary>
        /// Gets a list of physical network adapters (<see cref="NetworkInterface" />) excluding virtual machine adapters
        /// </summary>
        /// <returns>A list of adapters</returns>
        /// <exception cref="System.ApplicationException">Thrown when an adapter cannot be found.</exception>
        public static IEnumerable<NetworkInterface> GetPhysicalNetworkAdapters()
        {
            // GetNetworkAdapters throws first if nothing passes its filters. This method throws
            // again if every remaining adapter matches a virtual machine prefix.
            IEnumerable<NetworkInterface> adapters = GetNetworkAdapters().Where(
                a =>
                    !_VirtualMachineAddresses.Any(
                        m => a.GetPhysicalAddress().ToString().StartsWith(
                                m, StringComparison.OrdinalIgnoreCase)));

            if (!adapters.Any())
            {
                throw new System.ApplicationException("The application cannot find an adapter");
            }

            return adapters;
        }


        /// <summary>
        /// Gets the address prefixes of virtual machine network adapters.
        /// </summary>
        /// <returns>A list of virtual machine address prefixes</returns>
        public static List<string> _VirtualMachineAddresses => new List<string>(){
            "00:0c:29", //Virtual Machine - VMWare	
            "00-0C-29-",
            "00:1C:14", //Virtual Machine - VMWare	
            "00-1C-14",
            "00:50:56", //Virtual Machine - VMWare - VMWare ESX virtual network adapter	
            "00-50-56",
            "00:05:69", //Virtual Machine - VMWare - VMWare ESX virtual network adapter	
            "00-05-69",
            "00:1C:42", //Virtual Machine - Parallels	
            "00-1C-42",
            "00:0F:4B", //Virtual Machine - Virtual Iron	
            "00-0F-4B",
            "08:00:27", //Virtual Machine - Sun Microsystems - VirtualBox	
        };


        /// <summary>
        /// Gets the description of devices to remove from the list of physical devices.
        /// </summary>
        /// <returns>A list of devices to remove from consideration</returns>
        public static List<string> _ExcludeDevices => new List<string>(){
            "Bluetooth",
            "SoftEther",
            "Virtual",
            "VMware",
            "VPN",
            "WAN",
            "WiFi SoftAP",
            "WiFi-Direct Virtual",
            "WiLan",
        };


    }
}
