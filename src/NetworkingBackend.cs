/*
 * One shared GNS instance for every connection.
 */
using Valve.Sockets;

public static class NetworkingBackend
{
	public static GNS gns = new GNS();
}
