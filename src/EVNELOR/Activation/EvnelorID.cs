/*
 * Static helpers for identifying a machine by its network hardware. Create returns whatever
 * GetPhysicalMac yields. GetPhysicalNetworkAdapters lists interfaces of wired or serial types. A
 * property supplies hardware-address prefixes tied to virtual machines. None of these members
 * reads or writes ErrorID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace EVNELOR.Activation
{
    public static partial class EvnelorID
    {
        public static string ErrorID = "0";

        /// <summary>
        /// Each get builds a new list of eight three-octet prefixes in upper-case colon form, so a
        /// caller's edits never affect later reads.
        /// </summary>
        public static List<string> _VirtualMachineAddresses
        {
            // OSI layer-2 addresses which are known to be used for virtual machines
            get
            {
                List<string> VirtualMachineAddresses = new List<string>();
                VirtualMachineAddresses.Add("00:0F:4B"); // Virtual Iron 4
                VirtualMachineAddresses.Add("00:50:56"); // VMWare
                VirtualMachineAddresses.Add("00:0C:29"); // VMWare
                VirtualMachineAddresses.Add("00:05:69"); // VMWare
                VirtualMachineAddresses.Add("00:03:FF"); // Microsoft Virtual PC
                VirtualMachineAddresses.Add("00:1C:42"); // Parallels
                VirtualMachineAddresses.Add("08:00:27"); // Sun VirtualBox
                VirtualMachineAddresses.Add("52:54:00"); // KVM

                return VirtualMachineAddresses;
            }
        }
        /// <summary>
        /// Create does no hashing or formatting of its own.
        /// </summary>
        public static string Create()
        {
            return GetPhysicalMac();
        }

        public static IEnumerable<NetworkInterface> GetPhysicalNetworkAdapters()
        {
            // Wireless, loopback and tunnel types are not in the filter, so such adapters never
            // appear. Operational status is not checked, so disabled adapters are kept. ToArray
            // takes a snapshot so the query runs once.
            var adapters = NetworkInterface.GetAllNetworkInterfaces().Where(
                adapter => 
                        (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.Ppp ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.Fddi ||
                        adapter.NetworkInterfaceType == NetworkInterfaceType.HighPerformanceSerialBus
                        ))
                .ToArray();
            return adapters;
        }
    }
}
