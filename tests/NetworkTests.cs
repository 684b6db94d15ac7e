/*
 * Runs a host inside the test and a second game as a child dotnet process. The child reads its
 * commands from standard input and joins over loopback. Also checks that joining a port with
 * nothing listening leaves the game in single player.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class NetworkTests
{
	static int freeLoopbackPort()
	{
		// Port 0 lets the system pick an unused loopback port. Stopping the listener frees that
		// port for the game to use.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void ClientJoinsTheHostAndItsPlacementReachesTheHostWorld()
	{
		// Set before newGame so the host listens on this port and the client script can name it.
		Constants.defaultPort = freeLoopbackPort();
		Game.newGame();
		Game.run("key F1", "click Give Items", "key F1", "key Escape", "click Host Game");
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll")) { RedirectStandardInput = true };
		// The client's data folder sits inside the host's, so the recursive delete in Game.start
		// removes it too.
		start.Environment["PIPER_DATA"] = Path.Combine(Game.dataFolder, "client");
		using Process client = Process.Start(start);
		// Once input is closed the client reaches quit and exits.
		client.StandardInput.Write($"set address localhost:{Constants.defaultPort}\nclick Join\nwait 2\nkey F1\nclick Place Aether\nkey F1\nmouse 0\nwait 1\nquit\n");
		client.StandardInput.Close();
		// Polls at most 300 times with 0.1 s waits, about 30 s of game time, until a SourceSingle
		// prop appears in the host world.
		for (int i = 0; i < 300 && !Game.world.data.props.Any(p => p.prototypeId == PropPrototypeId.SourceSingle); i++)
			Game.run("wait 0.1");
		Assert.Equal(1, PiperMain.p.game.ConnectedClientCount());
		Assert.Equal(2, PiperMain.p.game.ActivePlayerCount());
		Assert.Contains(Game.world.data.props, p => p.prototypeId == PropPrototypeId.SourceSingle && p.levelChunk == -1);
		client.WaitForExit(30000);
		// One more wait after the client exits gives the host a step to register the disconnect.
		Game.run("wait 0.1");
		Assert.Equal(0, PiperMain.p.game.ConnectedClientCount());
	}

	[Fact]
	public void JoiningWhereNothingListensGoesOnAlone()
	{
		Game.start();
		// freeLoopbackPort returns a port that nothing is listening on, so the join has nothing to
		// reach.
		Game.run($"set address localhost:{freeLoopbackPort()}", "click Join", "wait 0.05");
		Assert.True(PiperMain.p.game.IsSinglePlayer());
		// Nine props is the level's own count, so the failed join changed nothing.
		Assert.Equal(9, Game.world.data.props.Count);
	}
}
