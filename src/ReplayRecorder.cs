using System.Collections.Generic;
using System.IO;

/// <summary>
/// Watches a running world and buffers changes to per-player data (full and
/// basic halves independently), input actions and connection flips in memory.
/// appendTo writes them after a world save.
/// </summary>
public class ReplayRecorder
{
    /// <summary>
    /// ReplayPlayer treats kind 0 as basic and every other value as a full record.
    /// </summary>
    const byte PlayerRecordBasic = 0;
    const byte PlayerRecordFull = 1;

    readonly ReplayData data;
    PlayerDataList lastPlayers;
    uint lastOnlineMask;

    readonly MemoryStream playerLog = new MemoryStream();
    readonly MemoryStream actionLog = new MemoryStream();
    readonly MemoryStream onlineLog = new MemoryStream();

    /// <summary>
    /// All delta bases start at startTick, where ReplayPlayer begins decoding.
    /// </summary>
    public ReplayRecorder(World world)
    {
        data = new ReplayData
        {
            startTick = world.data.currentTick,
            endTick = world.data.currentTick,
            lastPlayerTick = world.data.currentTick,
            lastActionTick = world.data.currentTick,
            lastOnlineTick = world.data.currentTick,
            baseSave = world.save(),
        };
        // Baseline for the byte comparison in update, so only changes after the base save are
        // logged.
        lastPlayers = world.data.players;
    }

    /// <summary>Continue logging onto a replay loaded from an existing save.</summary>
    public ReplayRecorder(ReplayData existing)
    {
        // New entries append after the copied logs, and deltas continue from the loaded last*Tick
        // values.
        data = existing;
        playerLog.Write(existing.playerLog, 0, existing.playerLog.Length);
        actionLog.Write(existing.actionLog, 0, existing.actionLog.Length);
        onlineLog.Write(existing.onlineLog, 0, existing.onlineLog.Length);
    }

    /// <summary>
    /// Call once per engine tick with the input actions for that tick.
    /// </summary>
    public void update(World world, List<BoxStruct<InputAction>> inputActions, NetworkManager networkManager)
    {
        ulong tick = world.data.currentTick;

        // Connection mask: bit i is set when slot i is online.
        uint mask = 0;
        for (int i = 0; i < 32; i++)
        {
            var id = world.data.players.get(i).id;
            if (id != NetUid.Empty && networkManager.isPlayerOnline(id)) mask |= 1u << i;
        }
        // Logged only when the mask changes; the delta is taken from the previous mask entry.
        if (mask != lastOnlineMask)
        {
            ReplayData.writeVarint(onlineLog, tick - data.lastOnlineTick);
            data.lastOnlineTick = tick;
            ReplayData.writeStruct(onlineLog, mask);
            lastOnlineMask = mask;
        }

        for (int i = 0; i < 32; i++)
        {
            var p = world.data.players.get(i);
            // Spectator slots are never logged; ReplayPlayer skips them as well.
            if (p.id == Constants.spectatorGuid) continue;
            var last = lastPlayers.get(i);
            if (ReplayData.bytesEqual(p, last)) continue;

            // If only the basic half changed, log just that half; otherwise
            // log the whole record.
            var lastWithBasic = last;
            // If setting last's basic half to p's makes it equal to p, then only the basic half
            // differed.
            lastWithBasic.basicData = p.basicData;
            bool basicOnly = ReplayData.bytesEqual(p, lastWithBasic);

            // The delta is taken from the previous player entry. Example: after an entry at tick
            // 40, two changes at tick 50 write deltas 10 and 0.
            ReplayData.writeVarint(playerLog, tick - data.lastPlayerTick);
            data.lastPlayerTick = tick;
            playerLog.WriteByte((byte)i);
            playerLog.WriteByte(basicOnly ? PlayerRecordBasic : PlayerRecordFull);
            if (basicOnly) ReplayData.writeStruct(playerLog, p.basicData);
            else ReplayData.writeStruct(playerLog, p);
            lastPlayers.set(i, p);
        }

        // Each action gets its own entry, and extra actions in the same tick get delta 0.
        foreach (var action in inputActions)
        {
            ReplayData.writeVarint(actionLog, tick - data.lastActionTick);
            data.lastActionTick = tick;
            ReplayData.writeStruct(actionLog, action.v);
        }
    }

    public byte[] appendTo(byte[] worldSave, ulong currentTick)
    {
        // ReplayPlayer.update returns false once the world reaches this tick.
        data.endTick = currentTick;
        data.playerLog = playerLog.ToArray();
        data.actionLog = actionLog.ToArray();
        data.onlineLog = onlineLog.ToArray();
        return data.appendTo(worldSave);
    }
}
