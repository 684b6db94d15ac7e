using System.Reflection;
using UnityEngine;

/// <summary>
/// Human-readable button names (e.g. "Left click", "E", "Shift") for the
/// bindings defined in PiperInput.
/// </summary>
public static class PiperInputText
{
	/// <summary>
	/// Replaces any "{bindName}" token in text (e.g. "Press {interact}") with
	/// the display name of the matching PiperInput bind. Single-pass, so bind
	/// values containing braces are never re-processed.
	/// </summary>
	public static string Resolve(string text)
	{
		// Text that is null or has no brace is returned as is, without any reflection.
		if (text == null || text.IndexOf('{') < 0)
			return text;
		// Every public PiperInputBind field of PiperInput becomes a token. The text is taken from
		// the live PiperMain.p.input, so rebinding a key changes the resolved text.
		foreach (FieldInfo field in typeof(PiperInput).GetFields())
		{
			if (field.FieldType != typeof(PiperInputBind))
				continue;
			string token = "{" + field.Name + "}";
			if (text.Contains(token))
				text = text.Replace(token, BindName((PiperInputBind)field.GetValue(PiperMain.p.input)));
		}
		return text;
	}

	public static string BindName(PiperInputBind bind)
	{
		switch (bind.type)
		{
			case PiperInputType.MouseButton:
				switch (bind.mouseButtonIndex)
				{
					case 0: return "Left click";
					case 1: return "Right click";
					// The button index is zero-based but shown one-based, so index 2 reads "Mouse
					// 3".
					default: return "Mouse " + (bind.mouseButtonIndex + 1);
				}
			case PiperInputType.KeyboardButton:
				return KeyName(bind.keyboardButtonCode);
			case PiperInputType.MouseScroll:
				return "Scroll wheel";
		}
		SUtil.ReleaseAssert(false);
		return null;
	}

	private static string KeyName(KeyCode key)
	{
		// Digits come through as a single character ("1").
		if (key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9)
			return ((char)('0' + (key - KeyCode.Alpha0))).ToString();
		switch (key)
		{
			case KeyCode.LeftShift:
			case KeyCode.RightShift: return "Shift";
			case KeyCode.LeftControl:
			case KeyCode.RightControl: return "Ctrl";
			case KeyCode.LeftAlt:
			case KeyCode.RightAlt: return "Alt";
			case KeyCode.UpArrow: return "Up";
			case KeyCode.DownArrow: return "Down";
			case KeyCode.LeftArrow: return "Left";
			case KeyCode.RightArrow: return "Right";
			// Other keys use their enum name, for example KeyCode.Space gives "Space" and
			// KeyCode.E gives "E".
			default: return key.ToString();
		}
	}
}
