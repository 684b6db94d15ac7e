/*
 * Owns the listening socket and a map from connection to player id, and drives both through
 * NetworkingBackend.gns callbacks that the constructor sets. Each client message is read as a
 * NetUid, then BasicPlayerData, then InputAction structs until the bytes run out. The player state
 * goes into the world at once, and the actions wait in a buffer. Each update runs one tick with
 * the host's queued actions followed by the buffered client actions. It then sends the same full
 * world save to every connection, including connections that have not sent their hello yet.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Hosts the world: clients send their player and actions each tick, and get the whole world back.</summary>
public class Server : NetworkManager
{
	uint listenSocket;
	Dictionary<uint, NetUid> clients = new Dictionary<uint, NetUid>();// connection to player, Empty before its hello
	List<BoxStruct<InputAction>> clientActions = new List<BoxStruct<InputAction>>();

	public int connectedClientCount => clients.Count;

	public Server()
	{
		NetworkingBackend.gns.onConnected = (listen, connection) => clients[connection] = NetUid.Empty;
		NetworkingBackend.gns.onMessage = onMessage;
		NetworkingBackend.gns.onClosed = connection =>
		{
			Debug.Log("Client " + clients[connection] + " disconnected");
			clients.Remove(connection);
		};
		listenSocket = NetworkingBackend.gns.listen(Constants.defaultPort);
		Debug.Log("Hosting on port " + Constants.defaultPort);
	}

	void onMessage(uint connection, byte[] message)
	{
		int pos = 0;
		NetUid id = ReplayData.readStruct<NetUid>(message, ref pos);
		if (clients[connection] == NetUid.Empty)
			Debug.Log("Client " + id + " joined");
		clients[connection] = id;
		PiperMain.p.game.world.setPlayer(id, ReplayData.readStruct<BasicPlayerData>(message, ref pos));
		while (pos < message.Length)
			clientActions.Add(new BoxStruct<InputAction>(ReplayData.readStruct<InputAction>(message, ref pos)));
	}

	public override void update(World world, InputActionManager inputActionManager)
	{
		var actions = inputActionManager.takeActions();
		actions.AddRange(clientActions);
		// Clearing right after the merge means each buffered client action runs in exactly one
		// tick.
		clientActions.Clear();
		runTick(world, actions);

		byte[] save = world.save();
		foreach (uint connection in clients.Keys)
			NetworkingBackend.gns.send(connection, save);
	}

	public override bool isPlayerOnline(NetUid id)
	{
		// The host's own player is online, as is any id that some connection has sent.
		return id == PiperMain.p.game.playerId || clients.ContainsValue(id);
	}

	public override void Dispose()
	{
		foreach (uint connection in clients.Keys)
			NetworkingBackend.gns.close(connection);
		NetworkingBackend.gns.close(listenSocket);
		Debug.Log("Stopped hosting");
	}
}
