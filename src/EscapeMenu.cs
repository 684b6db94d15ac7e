/*
 * An in-game menu toggled by Escape, with save, load, host and play-alone buttons and a status
 * line. Setup must run first to build the hidden panel. After that, doUpdate toggles the menu,
 * tells the session and the player controller, and refreshes the buttons and status every frame.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class EscapeMenu : MonoBehaviour
{
	public bool saveLoadEnabled = true;
	bool menuOpen;
	VisualElement container = new VisualElement { name = "escapeMenu" };
	Button saveButton, loadButton;
	Label status = new Label { name = "status" };

	public void Setup()
	{
		UiPanel.Create(transform, "EscapeMenuPanel", GetComponent<ScreenUIHolder>().panelSettings, 15).content.Add(container);
		container.Add(saveButton = MainMenu.menuButton("Save", () => PiperMain.p.game.SaveGameDeferred()));
		container.Add(loadButton = MainMenu.menuButton("Load", () => PiperMain.p.goToLoadGame(null, -1, false, false)));
		container.Add(MainMenu.menuButton("Host Game", () => PiperMain.p.game.StartHostingDeferred()));
		container.Add(MainMenu.menuButton("Play Alone", () => PiperMain.p.game.GoSingleplayerDeferred()));
		container.Add(status);
		container.style.display = DisplayStyle.None;
	}

	public void doUpdate()
	{
		if (PiperMain.p.input.GetEscapeDown())
		{
			menuOpen = !menuOpen;
			container.style.display = menuOpen ? DisplayStyle.Flex : DisplayStyle.None;
			PiperMain.p.sessionActivity.OnMenuState(MenuId.Escape, menuOpen);
			// While the menu is open, FirstPersonController.Update neither turns nor moves the
			// player.
			FindFirstObjectByType<FirstPersonController>().SetMenuState(menuOpen);
		}
		saveButton.SetEnabled(saveLoadEnabled);
		loadButton.SetEnabled(saveLoadEnabled);
		PiperGame game = PiperMain.p.game;
		string mode = game.IsHostingMP() ? $"Hosting, {game.ConnectedClientCount()} clients" : game.IsClientInMP() ? "Connected to a server" : "Single player";
		// For example "Hosting, 2 clients, 3 players".
		status.text = $"{mode}, {game.ActivePlayerCount()} players";
	}
}
