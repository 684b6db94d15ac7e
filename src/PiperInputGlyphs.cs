/*
 * Maps a bind to a sprite name under the glyph folder and loads it through Resources. Mouse
 * buttons, the scroll wheel and keys each get a name, with a generic mouse or keyboard name when
 * no specific one exists.
 */
using UnityEngine;

/// <summary>
/// Resolves a PiperInputBind to a keyboard/mouse glyph sprite, loaded from
/// Resources/Glyphs/KeyboardMouse (files named after the bind).
/// </summary>
public static class PiperInputGlyphs
{
	private const string folder = "Glyphs/KeyboardMouse/";

	public static Sprite Load(PiperInputBind bind)
	{
		// Resources.Load returns null when no sprite has that name.
		return Resources.Load<Sprite>(folder + GlyphName(bind));
	}

	/// <summary>Sprite file name (without folder or extension) for a bind.</summary>
	private static string GlyphName(PiperInputBind bind)
	{
		switch (bind.type)
		{
			case PiperInputType.MouseButton:
				switch (bind.mouseButtonIndex)
				{
					case 0: return "mouse_left";
					case 1: return "mouse_right";
					// Mouse buttons past the right button share one generic glyph.
					default: return "mouse";
				}
			case PiperInputType.KeyboardButton:
				return KeyGlyphName(bind.keyboardButtonCode);
			case PiperInputType.MouseScroll:
				return "mouse_scroll_vertical";
		}
		SUtil.ReleaseAssert(false);
		return null;
	}

	private static string KeyGlyphName(KeyCode key)
	{
		// These ranges rely on contiguous KeyCode values: T minus A is 19, so 'a' + 19 gives
		// "keyboard_t", and F5 gives "keyboard_f5".
		if (key >= KeyCode.A && key <= KeyCode.Z)
			return "keyboard_" + (char)('a' + (key - KeyCode.A));
		if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9)
			return "keyboard_" + (char)('0' + (key - KeyCode.Alpha0));
		if (key >= KeyCode.F1 && key <= KeyCode.F12)
			return "keyboard_f" + (1 + (key - KeyCode.F1));
		switch (key)
		{
			case KeyCode.Space: return "keyboard_space";
			case KeyCode.LeftControl: case KeyCode.RightControl: return "keyboard_ctrl";
			case KeyCode.LeftShift: case KeyCode.RightShift: return "keyboard_shift";
			case KeyCode.LeftAlt: case KeyCode.RightAlt: return "keyboard_alt";
			case KeyCode.Escape: return "keyboard_escape";
			case KeyCode.Return: return "keyboard_enter";
			case KeyCode.Tab: return "keyboard_tab";
			case KeyCode.Backspace: return "keyboard_backspace";
			case KeyCode.UpArrow: return "keyboard_arrow_up";
			case KeyCode.DownArrow: return "keyboard_arrow_down";
			case KeyCode.LeftArrow: return "keyboard_arrow_left";
			case KeyCode.RightArrow: return "keyboard_arrow_right";
			// Any key not listed shares the generic keyboard glyph.
			default: return "keyboard_any";
		}
	}
}
