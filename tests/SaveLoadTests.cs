/*
 * Checks saving and loading through the menus. New saves are numbered after the highest existing
 * one. After a restart, Continue loads the newest save by write time and restores the player and
 * items. Loading with migration writes a migrated copy next to the original.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	/// <summary>
	/// Ends in the menu opened by Escape with the given number of saves, starting from save0001.
	/// The player has moved forward and holds the items from Give Items.
	/// </summary>
	static void playAndSave(int saves)
	{
		Game.newGame();
		Game.run("key F1", "click Give Items", "key F1", "hold W", "wait 0.2", "release W", "key Escape");
		for (int i = 0; i < saves; i++)
			Game.run("click Save");
	}

	[Fact]
	public void SaveNumbersAfterTheHighestSave()
	{
		Game.newGame();
		Directory.CreateDirectory(Game.save(""));
		// With save0007 already present, the next two saves must be 0008 and 0009.
		File.WriteAllBytes(Game.save("save0007.bin"), Game.world.save());
		Game.run("key Escape", "click Save", "click Save");
		Assert.True(File.Exists(Game.save("save0008.bin")));
		Assert.True(File.Exists(Game.save("save0009.bin")));
	}

	[Fact]
	public void ContinueLoadsTheNewestSaveWithPlayerAndItems()
	{
		Game.newGame();
		Game.run("key Escape", "click Load");
		Assert.Equal(9, Game.world.data.props.Count);// no saves: the game goes on

		playAndSave(2);
		Vector3 position = Game.player.transform.position;
		Assert.True(position.z > 0.5f);
		// save0001 has the lower number, so Continue must pick by write time, not by number.
		File.SetLastWriteTime(Game.save("save0001.bin"), System.DateTime.Now.AddMinutes(1));// now the newest file
		// keepData makes the restarted game read the same folder, player and saves.
		Game.start(keepData: true);
		Game.run("click Continue", "wait 0.05");
		Assert.Equal(position, Game.player.transform.position);
		Assert.Equal(0, Game.world.data.players.indexOf(PiperMain.p.game.playerId));// the same player as before the restart
		Assert.Equal(9001, Game.world.data.inventory.getCount(InventoryItemPrototypeId.Metal));
		Assert.Contains("load save0001.bin", File.ReadAllText(Path.Combine(Game.dataFolder, "activity.log")));
	}

	[Fact]
	public void MigrateOnLoadWritesTheMigratedSaveBesideIt()
	{
		playAndSave(1);
		// This load must write save0001__migrated.bin beside the original, with the same metal and
		// prop count.
		PiperMain.p.goToLoadGame("save0001.bin", -1, false, true);
		Game.run("wait 0.05");
		var migrated = new World();
		migrated.load(File.ReadAllBytes(Game.save("save0001__migrated.bin")), false);
		Assert.Equal(9001, migrated.data.inventory.getCount(InventoryItemPrototypeId.Metal));
		Assert.Equal(Game.world.data.props.Count, migrated.data.props.Count);
	}
}
