/*
 * Picks one MAC address string from the machine's network interfaces in one of two ways: the
 * fastest interface whose address has at least 12 characters, or the first interface that is up
 * and has a non-empty address. Either method returns an empty string when no interface qualifies.
 */
using System.Net.NetworkInformation;

namespace Client.QPY.Cmd
{
    /// <summary>
    /// 获取mac地址
    /// </summary>
    public class MacHelper
    {
        /// <summary>
        /// 物理地址集合，因为可能有多张网卡
        /// 取Speed最大的那个  【获取的是当前最高速度的网卡MAC地址】
        /// 【非背景，可用于本地认证】
        /// </summary>
        /// <returns></returns>
        public string PrintAllMacAddress()
        {
            string mac = string.Empty;
            long speed = -1;
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string physical = ni.GetPhysicalAddress().ToString();
                // Speed starts at -1, so any interface with a usable address beats the initial
                // value. Because the comparison is strict, the earlier interface in enumeration
                // order wins a tie. The length check filters out empty or short addresses.
                if (ni.Speed > speed && !string.IsNullOrEmpty(physical) && physical.Length >= 12)
                {
                    speed = ni.Speed;
                    mac = physical;
                }
            }

            return mac;
        }

        /// <summary>
        /// 物理地址集合，因为可能有多张网卡
        /// 【获取的是第一个打开的网卡的MAC地址】
        /// 【只用于背景计算机认证】
        /// </summary>
        /// <returns></returns>
        public string GetFirstMacAddress() {
            string mac = string.Empty;
            foreach(NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                if(ni.OperationalStatus == OperationalStatus.Up) {
                    // mac is still empty here, because the loop stops at the first non-empty
                    // value. An interface that is up but has an empty address is therefore passed
                    // over.
                    mac += ni.GetPhysicalAddress().ToString();
                    if(!string.IsNullOrEmpty(mac)) {
                        break;
                    }

                }

            }
            return mac;
        }
    }
}
