using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameFromTheMainMenuReachesPlaySceneWithPlayerAndLevel()
	{
		Game.start();
		Assert.True(PiperMain.p.game.mainMenuMode);
		Game.run("click New Game", "wait 0.1");
		Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
		Assert.False(PiperMain.p.game.mainMenuMode);
		Assert.Equal(1, Game.world.data.players.indexOf(PiperMain.p.settings.playerId) + 1);
		Assert.Equal(9, Game.world.data.props.Count(p => p.levelChunk == 1));
	}
}
