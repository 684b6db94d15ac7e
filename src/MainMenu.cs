/*
 * Builds the hidden main menu with New Game, Continue and Join buttons. SetMenuState shows or
 * hides it and also stops or restarts player control. Each choice records on PiperMain how the
 * next scene should start, then loads PlayScene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public class MainMenu : MonoBehaviour
{
	VisualElement container = new VisualElement { name = "mainMenu" };
	TextField addressField = new TextField { name = "address", label = "Server address" };
	Button joinButton;

	public void Setup()
	{
		UiPanel.Create(transform, "MainMenuPanel", GetComponent<ScreenUIHolder>().panelSettings, 20).content.Add(container);
		container.Add(new Label { text = "PIPER" });
		container.Add(menuButton("New Game", () => PiperMain.p.goToNewGame("PlayScene", new string[0], -1, false, false)));
		container.Add(menuButton("Continue", () => PiperMain.p.goToLoadGame(null, -1, false, false)));
		addressField.value = PiperMain.p.settings.lastServerAddress;
		container.Add(addressField);
		container.Add(joinButton = menuButton("Join", () =>
		{
			// Join sets the state and the address directly before loading, where the other buttons
			// go through goToNewGame and goToLoadGame.
			PiperMain.p.gameState = GameState.Join;
			PiperMain.p.serverAddress = addressField.value;
			SceneManager.LoadScene("PlayScene");
		}));
		container.style.display = DisplayStyle.None;
	}

	/// <summary>A button that runs its action on click.</summary>
	public static Button menuButton(string text, System.Action action)
	{
		var button = new Button { text = text };
		// Acts on MouseUpEvent, the event Program.click sends.
		button.RegisterCallback<MouseUpEvent>(evt => action());
		return button;
	}

	public void SetMenuState(bool state)
	{
		container.style.display = state ? DisplayStyle.Flex : DisplayStyle.None;
		PiperMain.p.sessionActivity.OnMenuState(MenuId.Main, state);
		FindFirstObjectByType<FirstPersonController>().SetMenuState(state);
	}

	public void doUpdate()
	{
		// Join stays disabled while the address is empty.
		joinButton.SetEnabled(!string.IsNullOrEmpty(addressField.value));
	}
}
