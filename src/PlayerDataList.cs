using System.Runtime.CompilerServices;

/// <summary>The 32 player slots, held inline so that a copy copies the players.</summary>
[InlineArray(32)]
public struct PlayerDataList
{
	PlayerData element;

	public PlayerData get(int i) => this[i];
	public void set(int i, PlayerData player) => this[i] = player;

	public int indexOf(NetUid id)
	{
		for (int i = 0; i < 32; i++)
			if (this[i].id == id)
				return i;
		return -1;
	}
}
