// Stand-in for GameNetworkingSockets, over local TCP.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
namespace Valve.Sockets;
public class GNS
{
	class Conn { public TcpClient c; public List<byte> buf = new(); public uint from; public bool fresh = true, dead; }
	uint next = 1;
	Dictionary<uint, TcpListener> ls = new();
	Dictionary<uint, Conn> cs = new();
	public Action<uint, uint> onConnected;
	public Action<uint, byte[]> onMessage;
	public Action<uint> onClosed;
	public uint listen(int port)
	{
		var l = new TcpListener(IPAddress.Loopback, port);
		l.Start();
		ls[next] = l;
		return next++;
	}
	uint add(TcpClient c, uint from)
	{
		c.NoDelay = true;
		cs[next] = new Conn { c = c, from = from };
		return next++;
	}
	public uint connect(string host, int port) => add(new TcpClient(host, port), 0);
	public void send(uint connection, byte[] data)
	{
		if (!cs.TryGetValue(connection, out var k)) return;
		var b = new byte[data.Length + 4];
		BinaryPrimitives.WriteInt32LittleEndian(b, data.Length);
		data.CopyTo(b, 4);
		try { k.c.GetStream().Write(b); } catch { k.dead = true; }
	}
	public void close(uint handle)
	{
		if (ls.Remove(handle, out var l)) l.Stop();
		if (cs.Remove(handle, out var k)) k.c.Close();
	}
	public void runCallbacks()
	{
		foreach (var (h, l) in ls.ToArray()) while (ls.ContainsKey(h) && l.Pending()) add(l.AcceptTcpClient(), h);
		foreach (var (h, k) in cs.ToArray())
		{
			if (!cs.ContainsKey(h)) continue;
			if (k.fresh) { k.fresh = false; onConnected?.Invoke(k.from, h); }
			try
			{
				var s = k.c.Client;
				if (!k.dead && s.Poll(0, SelectMode.SelectRead))
				{
					var b = new byte[s.Available];
					if (b.Length == 0 || s.Receive(b) == 0) k.dead = true;
					k.buf.AddRange(b);
				}
			}
			catch { k.dead = true; }
			while (k.buf.Count >= 4 && cs.ContainsKey(h))
			{
				int n = k.buf[0] | k.buf[1] << 8 | k.buf[2] << 16 | k.buf[3] << 24;
				if (k.buf.Count < n + 4) break;
				var m = k.buf.GetRange(4, n).ToArray();
				k.buf.RemoveRange(0, n + 4);
				onMessage?.Invoke(h, m);
			}
			if (k.dead && cs.Remove(h)) { k.c.Close(); onClosed?.Invoke(h); }
		}
	}
}
