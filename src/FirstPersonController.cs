/*
 * Turns and moves the player from PiperInput each frame, except while a menu is open or a cutscene
 * plays. On request it casts a 3 m ray along the view to find what the player looks at, and
 * switches highlights to match. Setup places the player at the spawn and registers it with the
 * world.
 */
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
	public float walkSpeed = 4f;
	public float lookSpeed = 2f;
	public bool noclip;
	[HideInInspector] public GameObject lookedAt;// within 3 m
	IGetHighlighted highlighted;
	bool menuOpen;
	float yaw, pitch;

	public BasicPlayerData basicData => new BasicPlayerData { position = transform.position, rotation = transform.rotation };

	public void Setup()
	{
		Transform spawn = FindFirstObjectByType<RespawnTransform>().transform;
		setPosition(spawn.position, spawn.rotation);
		PiperMain.p.game.world.setPlayer(PiperMain.p.game.playerId, basicData);
	}

	public void setPosition(Vector3 position, Quaternion rotation)
	{
		transform.position = position;
		transform.rotation = rotation;
		Vector3 euler = rotation.eulerAngles;
		yaw = euler.y;
		// Euler angles come back in 0..360, so 350 becomes -10 to fit the ±89 pitch clamp.
		pitch = euler.x > 180 ? euler.x - 360 : euler.x;
	}

	public void SetMenuState(bool open)
	{
		menuOpen = open;
	}

	void Update()
	{
		if (menuOpen || PiperMain.p.game.cameraPanCutscene.isPlaying)
			return;
		Vector2 look = PiperMain.p.input.GetLookDelta();
		yaw += look.x * lookSpeed;
		pitch = Mathf.Clamp(pitch + look.y * lookSpeed, -89f, 89f);
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);

		Vector2 move = PiperMain.p.input.GetMoveAxis();
		// Walking uses only the yaw, so looking up or down doesn't slow ground movement. Noclip
		// moves along the full view direction.
		Quaternion heading = noclip ? transform.rotation : Quaternion.Euler(0, yaw, 0);
		transform.position += heading * new Vector3(move.x, 0, move.y) * walkSpeed * Time.deltaTime;
	}

	public void updateRaycast()
	{
		lookedAt = Physics.Raycast(new Ray(transform.position, transform.rotation * Vector3.forward), out RaycastHit hit, 3f) ? hit.collider.gameObject : null;
		IGetHighlighted nowHighlighted = lookedAt ? lookedAt.GetComponent<IGetHighlighted>() : null;
		// Highlights change only when the target changes, turning the old one off before the new
		// one on.
		if (nowHighlighted == highlighted)
			return;
		highlighted?.HighlightOff();
		nowHighlighted?.HighlightOn();
		highlighted = nowHighlighted;
	}
}
