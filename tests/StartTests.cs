/*
 * Walks from the main menu into a new game. Then checks the scene, that the local player is in
 * slot 0, the nine level props, and that F1 opens and closes the Give Items menu.
 */
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameFromTheMainMenuReachesPlaySceneWithPlayerAndLevel()
	{
		Game.start();
		Assert.Contains("[New Game]", Game.screen());
		Game.run("click New Game");
		Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Game.world.data.players.indexOf(PiperMain.p.settings.playerId));
		Assert.Equal(9, Game.world.data.props.Count(p => p.levelChunk == 1));
		Game.run("key F1");
		Assert.Contains("[Give Items]", Game.screen());
		Game.run("key F1");
		Assert.DoesNotContain("[Give Items]", Game.screen());
	}
}
