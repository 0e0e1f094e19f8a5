using System.Linq;
using System.Net.NetworkInformation;
using GALNOTO.Auth.Models.Data;

namespace EVNELOR.Activation
{
    /// <summary>
    /// EvnelorID の物理 MAC アドレスの取得と、それを使う EVNELOR ID の生成。
    /// </summary>
    public static partial class EvnelorID
    {
        /// <summary>
        /// 仮想マシンのアドレスを除いた最初の物理アダプタの MAC アドレス (区切りなしの16進)。
        /// 見つからないときは ErrorID ("0")。
        /// </summary>
        static string GetPhysicalMac()
        {
            try
            {
                var adapter = GetPhysicalNetworkAdapters()
                    .Where(a => a.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    .FirstOrDefault(a => !_VirtualMachineAddresses.Contains(Prefix(a)));
                return adapter == null ? ErrorID : adapter.GetPhysicalAddress().ToString();
            }
            catch
            {
                return ErrorID;
            }
        }

        // 先頭3バイトを "00:0C:29" の形にする (_VirtualMachineAddresses と同じ書式)
        static string Prefix(NetworkInterface adapter)
        {
            return string.Join(":", adapter.GetPhysicalAddress().GetAddressBytes().Take(3).Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// PCごとに固有の EVNELOR ID: マシンGUID、ユーザーSID、物理MACアドレスを合わせたハッシュ。
        /// サーバーに送る id であり、ライセンスコードのハッシュの元 (ソルト) でもある。
        /// </summary>
        public static string CreateEvnelorIDOriginal()
        {
            return SHA256HASH.Create(SystemIdentifier.GetMachineGuid() + SystemIdentifier.GetCurrentUserSid() + GetPhysicalMac());
        }
    }
}
