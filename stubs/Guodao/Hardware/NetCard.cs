// 替身：Guodao 工具库的网卡信息（stand-in for the maker's own utility library; called members only）
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Guodao.Hardware
{
    public class MacAndIP
    {
        public string mac { get; set; }
        public string ip { get; set; }
    }

    public static class NetCard
    {
        /// <summary>
        /// 每块网卡一项：MAC 地址与 IPv4 地址
        /// </summary>
        public static List<MacAndIP> GetMacAndIP()
        {
            var list = new List<MacAndIP>();
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                var ip = nic.GetIPProperties().UnicastAddresses
                    .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                list.Add(new MacAndIP { mac = nic.GetPhysicalAddress().ToString(), ip = ip?.Address.ToString() });
            }
            return list;
        }
    }
}
