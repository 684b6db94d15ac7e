/*
 * Holds the default bind for each game action and answers held and just-pressed queries against
 * Unity's input. Held checks always read Input directly. Just-pressed checks and scroll read
 * InputFixed when called inside a fixed timestep and Input otherwise, because Input's per-frame
 * down flags follow rendered frames. Look delta may only be read outside the fixed step.
 */
using UnityEngine;

public enum PiperInputType
{
	MouseButton,
	KeyboardButton,
	MouseScroll
}
/// <summary>
/// Only the field matching type is used: mouseButtonIndex for mouse buttons, keyboardButtonCode for
/// keys, and neither for scroll.
/// </summary>
public struct PiperInputBind
{
	public PiperInputType type;

	public int mouseButtonIndex;//0 left, 1 right, 2 middle etc
	public KeyCode keyboardButtonCode;
}
public class PiperInput
{
	//Just listing everything that could maybe be used in the thing now, even if unused atm

	public PiperInputBind primary = new PiperInputBind { type = PiperInputType.MouseButton, mouseButtonIndex = 0 };
	public PiperInputBind secondary = new PiperInputBind { type = PiperInputType.MouseButton, mouseButtonIndex = 1 };

	public PiperInputBind modifier = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.LeftShift };

	public PiperInputBind jump = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.Space };
	public PiperInputBind crouch = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.LeftControl };

	public PiperInputBind togglePipeVision = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.M };

	public PiperInputBind placePortableWorkshop = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.T };

	public PiperInputBind escape = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.Escape };

	/// <summary>
	/// Scroll is read only through GetScroll; passing this bind to GetBind or GetBindDown reaches
	/// the assert.
	/// </summary>
	public PiperInputBind scroll = new PiperInputBind { type = PiperInputType.MouseScroll };

	public PiperInputBind moveForwardButton = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.W };
	public PiperInputBind moveBackwardButton = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.S };
	public PiperInputBind moveLeftButton = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.A };
	public PiperInputBind moveRightButton = new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.D };

	public bool GetPrimaryAction()
	{
		return GetBind(primary);
	}
	public bool GetPrimaryActionDown()
	{
		return GetBindDown(primary);
	}
	public bool GetSecondaryAction()
	{
		return GetBind(secondary);
	}
	public bool GetSecondaryActionDown()
	{
		return GetBindDown(secondary);
	}


	public bool GetModifier()
	{
		return GetBind(modifier);
	}

	public bool GetJump()
	{
		return GetBind(jump);
	}
	public bool GetJumpDown()
	{
		return GetBindDown(jump);
	}
	public bool GetCrouch()
	{
		return GetBind(crouch);
	}
	public bool GetCrouchDown()
	{
		return GetBindDown(crouch);
	}

	public bool GetTogglePipeVisionDown()
	{
		return GetBindDown(togglePipeVision);
	}

	public bool GetPlacePortableWorkshopDown()
	{
		return GetBindDown(placePortableWorkshop);
	}

	public bool GetEscapeDown()
	{
		return GetBindDown(escape);
	}

	/// <summary>
	/// Only the vertical scroll component is returned.
	/// </summary>
	public float GetScroll()
	{
		if (Time.inFixedTimeStep)
			return InputFixed.mouseScrollDelta.y;
		else
			return Input.mouseScrollDelta.y;
	}

	/// <summary>
	/// Each held key adds ±1 on its axis, so opposite keys cancel, and the result is clamped to
	/// length 1. W with D gives (1,1), about 1.41 long, which is clamped to about (0.71,0.71).
	/// </summary>
	public Vector2 GetMoveAxis()
	{
		Vector2 unclampedInput = new Vector2();
		if (GetBind(moveLeftButton))
			unclampedInput.x -= 1;
		if (GetBind(moveRightButton))
			unclampedInput.x += 1;
		if (GetBind(moveForwardButton))
			unclampedInput.y += 1;
		if (GetBind(moveBackwardButton))
			unclampedInput.y -= 1;
		return Vector2.ClampMagnitude(unclampedInput, 1f);
	}

	public Vector2 GetLookDelta()
	{
		// The assert forbids reading raw mouse axes inside the fixed step, since those axes are
		// per rendered frame.
		SUtil.ReleaseAssert(!Time.inFixedTimeStep);
		return new Vector2(Input.GetAxisRaw("Mouse X"), -Input.GetAxisRaw("Mouse Y")); //account invert
	}

	/// <summary>
	/// Chooses InputFixed or Input by whether the call is inside a fixed timestep. Bind types other
	/// than mouse and keyboard buttons fall through to the assert and return false.
	/// </summary>
	private bool GetBindDown(PiperInputBind bind)
	{
		if (Time.inFixedTimeStep)
		{
			switch (bind.type)
			{
				case PiperInputType.MouseButton:
					return InputFixed.GetMouseButtonDown(bind.mouseButtonIndex);
				case PiperInputType.KeyboardButton:
					return InputFixed.GetKeyDown(bind.keyboardButtonCode);
			}
		}
		else
		{
			switch (bind.type)
			{
				case PiperInputType.MouseButton:
					return Input.GetMouseButtonDown(bind.mouseButtonIndex);
				case PiperInputType.KeyboardButton:
					return Input.GetKeyDown(bind.keyboardButtonCode);
			}
		}
		SUtil.ReleaseAssert(false);
		return false;
	}

	/// <summary>
	/// Held state is read from Input in either timestep; scroll binds reach the assert.
	/// </summary>
	private bool GetBind(PiperInputBind bind)
	{
		switch (bind.type)
		{
			case PiperInputType.MouseButton:
				return Input.GetMouseButton(bind.mouseButtonIndex);
			case PiperInputType.KeyboardButton:
				return Input.GetKey(bind.keyboardButtonCode);
		}
		SUtil.ReleaseAssert(false);
		return false;
	}
}
