/*
 * Joins a server given as host or host:port; with no port it uses Constants.defaultPort. Each
 * message from the server is loaded as the world. update sends one message a tick: the player id,
 * then the player's position and rotation, then each queued action. A failed connect or a closed
 * connection logs an error, zeroes the connection and drops the game to single player.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>Plays in a server's world: sends the local player and actions each tick, loads each world the server sends.</summary>
public class Client : NetworkManager
{
	uint connection;
	bool loadedWorld;

	public Client(string address)
	{
		string[] hostAndPort = address.Split(':');
		int port = hostAndPort.Length > 1 ? int.Parse(hostAndPort[1]) : Constants.defaultPort;
		NetworkingBackend.gns.onConnected = null;
		NetworkingBackend.gns.onMessage = (c, message) =>
		{
			PiperMain.p.game.world.load(message, false);
			loadedWorld = true;
		};
		NetworkingBackend.gns.onClosed = c => lostConnection("connection to " + address + " lost");
		try
		{
			connection = NetworkingBackend.gns.connect(hostAndPort[0], port);
			Debug.Log("Connected to " + address);
		}
		catch (Exception e)
		{
			lostConnection("could not connect to " + address + ": " + e.Message);
		}
	}

	void lostConnection(string why)
	{
		Debug.LogError("Client: " + why + ", playing alone");
		connection = 0;
		PiperMain.p.game.GoSingleplayerDeferred();
	}

	public bool hasLoadedWorld()
	{
		return loadedWorld;
	}

	public override void update(World world, InputActionManager inputActionManager)
	{
		// Actions are taken before the connection check, so while disconnected they are dropped
		// rather than piling up.
		var actions = inputActionManager.takeActions();
		if (connection == 0)
			return;
		var message = new MemoryStream();
		ReplayData.writeStruct(message, PiperMain.p.game.playerId);
		ReplayData.writeStruct(message, PiperMain.p.game.playerObject.basicData);
		foreach (BoxStruct<InputAction> action in actions)
			ReplayData.writeStruct(message, action.v);
		NetworkingBackend.gns.send(connection, message.ToArray());
	}

	public override bool isPlayerOnline(NetUid id)
	{
		// Only the local player counts as online, and only while connected.
		return id == PiperMain.p.game.playerId && connection != 0;
	}

	public override void Dispose()
	{
		if (connection != 0)
			NetworkingBackend.gns.close(connection);
	}
}
