/*
 * Static helpers that turn an IPAddress into its bytes in decimal joined by dots, and parse such a
 * string back into an address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SelsaLin {
  public class ETcp {
    public static string GetIpStr(IPAddress Addr) {
      byte[] ip = Addr.GetAddressBytes();
      if (ip.Length == 0)
        return "";
      string IpStr = ip[0].ToString();
      for (int i = 1; i < ip.Length; i++)
        IpStr += '.' + ip[i].ToString();
      return IpStr;
    }
    public static IPAddress GetAddr(string s) {
      string[] sp = s.Split('.');
      // Four parts give an IPv4 address and sixteen give IPv6, matching what GetIpStr builds. Any
      // other count, or a part outside 0-255, returns null.
      if (sp.Length != 4 && sp.Length != 16)
        return null;
      byte[] ip = new byte[sp.Length]; 
      for(int i=0; i<ip.Length;i++)
        if (!byte.TryParse(sp[i], out ip[i]))
          return null;
      return new IPAddress(ip);
    }
  }
}
