/*
 * Replays the three logs of a ReplayData against a world: the caller loads baseSave through
 * readInitialWorld, then calls update once per tick. Each log has its own cursor, absolute tick
 * and pending flag. The advance methods decode the next record's tick delta, plus slot and kind
 * for the player log, ahead of time. update then consumes every payload due at or before the
 * world's current tick.
 */
using System.Collections.Generic;

/// <summary>
/// Feeds logged state changes and input actions into a world one tick at a
/// time, reproducing every recorded player's actions and walking the world
/// forward to the end of the file.
/// </summary>
public class ReplayPlayer
{
    const int PlayerSlots = 32;

    readonly ReplayData data;

    int playerPos;
    ulong playerTick;
    bool playerPending;
    byte pendingSlot, pendingKind;

    int actionPos;
    ulong actionTick;
    bool actionPending;

    int onlinePos;
    ulong onlineTick;
    bool onlinePending;
    uint onlineMask;

    public ReplayPlayer(ReplayData data)
    {
        this.data = data;
        // The ticks start at startTick because a new recorder measures the first delta in each log
        // from that tick.
        playerTick = data.startTick;
        actionTick = data.startTick;
        onlineTick = data.startTick;
        advancePlayer();
        advanceAction();
        advanceOnline();
    }

    public bool isSlotOnline(int slot)
    {
        // The range test matters because a uint shift uses only the low five bits of its count, so
        // slot 33 would otherwise test bit 1.
        return slot >= 0 && slot < PlayerSlots && (onlineMask & (1u << slot)) != 0;
    }

    void advanceOnline()
    {
        onlinePending = onlinePos < data.onlineLog.Length;
        if (!onlinePending) return;
        onlineTick += ReplayData.readVarint(data.onlineLog, ref onlinePos);
    }

    public void readInitialWorld(World world)
    {
        world.load(data.baseSave, false);
    }

    void advancePlayer()
    {
        playerPending = playerPos < data.playerLog.Length;
        if (!playerPending) return;
        playerTick += ReplayData.readVarint(data.playerLog, ref playerPos);
        pendingSlot = data.playerLog[playerPos++];
        pendingKind = data.playerLog[playerPos++];
    }

    void advanceAction()
    {
        actionPending = actionPos < data.actionLog.Length;
        if (!actionPending) return;
        actionTick += ReplayData.readVarint(data.actionLog, ref actionPos);
    }

    /// <summary>
    /// Applies everything recorded for the world's current tick, then says
    /// whether the replay has more ticks coming. Spectator slots are left
    /// untouched.
    /// </summary>
    public bool update(World world, List<BoxStruct<InputAction>> inputActions)
    {
        ulong tick = world.data.currentTick;

        // This is a loop rather than an if, so every record due by now is applied and the last
        // online mask wins.
        while (onlinePending && onlineTick <= tick)
        {
            onlineMask = ReplayData.readStruct<uint>(data.onlineLog, ref onlinePos);
            advanceOnline();
        }

        while (playerPending && playerTick <= tick)
        {
            bool inRange = pendingSlot < PlayerSlots;
            var existing = inRange ? world.data.players.get(pendingSlot) : default;
            // The payload below is read even when the record is skipped, which keeps the cursor
            // aligned with the next record.
            bool skip = !inRange || existing.id == Constants.spectatorGuid;
            if (pendingKind == 0)
            {
                // Kind 0 carries only the basic half, which is merged into the slot's current
                // record; any other kind replaces the whole record.
                existing.basicData = ReplayData.readStruct<BasicPlayerData>(data.playerLog, ref playerPos);
            }
            else
            {
                existing = ReplayData.readStruct<PlayerData>(data.playerLog, ref playerPos);
            }
            if (!skip && existing.id != Constants.spectatorGuid)
                world.data.players.set(pendingSlot, existing);
            advancePlayer();
        }

        while (actionPending && actionTick <= tick)
        {
            inputActions.Add(new BoxStruct<InputAction>(ReplayData.readStruct<InputAction>(data.actionLog, ref actionPos)));
            advanceAction();
        }

        // Returns false once the world's tick reaches endTick.
        return tick < data.endTick;
    }
}
