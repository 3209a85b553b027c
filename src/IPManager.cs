/*
 * Returns the first IPv4 address that DNS resolves for the local host name, as dotted text, or
 * null when there is none.
 */
using System.Net;
using System.Net.Sockets;
 
public class IPManager
{
    //Return IPV4
    public static string GetIpv4()
    {
        return GetIpv4Mobile();
    }
   
    private static string GetIpv4Mobile()
    {
        foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
        {
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                return ip.ToString();
            }
        }
 
        return null;
    }
}
