// Stand-in for GameNetworkingSockets, over local TCP.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
namespace Valve.Sockets;
public class GNS
{
	class Connection { public TcpClient tcp; public List<byte> received = new(); public uint listenSocket; public bool fresh = true, dead; }
	uint nextHandle = 1;
	Dictionary<uint, TcpListener> listeners = new();
	Dictionary<uint, Connection> connections = new();
	public Action<uint, uint> onConnected;
	public Action<uint, byte[]> onMessage;
	public Action<uint> onClosed;
	public uint listen(int port)
	{
		// Only loopback connections are accepted, so peers on other machines cannot connect,
		// unlike the real library, which listens on a network address.
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		listeners[nextHandle] = listener;
		return nextHandle++;
	}
	uint add(TcpClient tcp, uint listenSocket)
	{
		tcp.NoDelay = true;
		connections[nextHandle] = new Connection { tcp = tcp, listenSocket = listenSocket };
		return nextHandle++;
	}
	public uint connect(string host, int port) => add(new TcpClient(host, port), 0);
	public void send(uint connection, byte[] data)
	{
		if (!connections.TryGetValue(connection, out var peer)) return;
		var frame = new byte[data.Length + 4];
		BinaryPrimitives.WriteInt32LittleEndian(frame, data.Length);
		data.CopyTo(frame, 4);
		try { peer.tcp.GetStream().Write(frame); } catch { peer.dead = true; }
	}
	public void close(uint handle)
	{
		if (listeners.Remove(handle, out var listener)) listener.Stop();
		if (connections.Remove(handle, out var peer)) peer.tcp.Close();
	}
	public void runCallbacks()
	{
		foreach (var (handle, listener) in listeners.ToArray()) while (listeners.ContainsKey(handle) && listener.Pending()) add(listener.AcceptTcpClient(), handle);
		foreach (var (handle, peer) in connections.ToArray())
		{
			if (!connections.ContainsKey(handle)) continue;
			if (peer.fresh) { peer.fresh = false; onConnected?.Invoke(peer.listenSocket, handle); }
			try
			{
				var socket = peer.tcp.Client;
				if (!peer.dead && socket.Poll(0, SelectMode.SelectRead))
				{
					var bytes = new byte[socket.Available];
					if (bytes.Length == 0 || socket.Receive(bytes) == 0) peer.dead = true;
					peer.received.AddRange(bytes);
				}
			}
			catch { peer.dead = true; }
			while (peer.received.Count >= 4 && connections.ContainsKey(handle))
			{
				int length = peer.received[0] | peer.received[1] << 8 | peer.received[2] << 16 | peer.received[3] << 24;
				if (peer.received.Count < length + 4) break;
				var message = peer.received.GetRange(4, length).ToArray();
				peer.received.RemoveRange(0, length + 4);
				onMessage?.Invoke(handle, message);
			}
			if (peer.dead && connections.Remove(handle)) { peer.tcp.Close(); onClosed?.Invoke(handle); }
		}
	}
}
