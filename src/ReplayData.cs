/*
 * Stores a replay as one block after the world bytes of a save and finds it again from the fixed
 * 8-byte footer at the end of the file. appendTo writes the world bytes, a versioned header, the
 * base save and three length-prefixed logs, then the block length and magic. tryRead and
 * worldSaveLength parse that layout back from the footer, and fileHasReplay checks only the magic.
 * The varint and raw-struct helpers encode the records inside the logs.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Binary trailer format written after the world bytes of a save. The header
/// (keyframe at startTick) and three delta logs are serialized into one block;
/// the block length and magic go in an 8-byte footer read from the end of the
/// file. Files without the footer are bare worlds.
/// </summary>
public class ReplayData
{
    const uint FooterMagic = 0x594C_5052; // "RPLY" little-endian
    const int FooterSize = 8;
    /// <summary>
    /// tryRead rejects any block whose leading version word differs from this value, so a change to
    /// the layout must change it too.
    /// </summary>
    const uint BlockVersion = 2;

    /// <summary>
    /// All ticks are absolute; the last*Tick values are the bases from which the next delta in each
    /// log is measured.
    /// </summary>
    public ulong startTick, endTick;
    public ulong lastPlayerTick, lastActionTick, lastOnlineTick;
    public byte[] baseSave;
    public byte[] playerLog, actionLog, onlineLog;

    public static int worldSaveLength(byte[] fileBytes)
    {
        // Example: a 1000-byte file whose footer holds block length 200 gives 1000 - 200 - 8 = 792
        // world bytes; a file without a valid footer counts as all world.
        return tryGetBlockLength(fileBytes, out int blockLength)
            ? fileBytes.Length - blockLength - FooterSize
            : fileBytes.Length;
    }

    static bool tryGetBlockLength(byte[] fileBytes, out int blockLength)
    {
        blockLength = 0;
        if (fileBytes.Length < FooterSize) return false;
        int footer = fileBytes.Length - FooterSize;
        if (BitConverter.ToUInt32(fileBytes, footer + 4) != FooterMagic) return false;
        blockLength = BitConverter.ToInt32(fileBytes, footer);
        // Capping the length at the footer offset keeps the computed block start at or after index
        // 0.
        return blockLength >= 0 && blockLength <= footer;
    }

    public static bool fileHasReplay(string path)
    {
        try
        {
            using var fs = File.OpenRead(path);
            if (fs.Length < FooterSize) return false;
            var footer = new byte[FooterSize];
            // Only the last 8 bytes are read, and the block length stored there is not checked.
            fs.Seek(-FooterSize, SeekOrigin.End);
            return fs.Read(footer, 0, FooterSize) == FooterSize
                && BitConverter.ToUInt32(footer, 4) == FooterMagic;
        }
        catch (IOException)
        {
            return false;
        }
    }

    public static bool tryRead(byte[] fileBytes, out ReplayData data)
    {
        data = null;
        if (!tryGetBlockLength(fileBytes, out int blockLength)) return false;
        // The stream covers exactly the block, from just after the world bytes up to the footer.
        using var ms = new MemoryStream(fileBytes, fileBytes.Length - FooterSize - blockLength, blockLength);
        using var r = new BinaryReader(ms);
        if (r.ReadUInt32() != BlockVersion) return false;
        data = new ReplayData
        {
            startTick = r.ReadUInt64(),
            endTick = r.ReadUInt64(),
            lastPlayerTick = r.ReadUInt64(),
            lastActionTick = r.ReadUInt64(),
            lastOnlineTick = r.ReadUInt64(),
            baseSave = r.ReadBytes(r.ReadInt32()),
            playerLog = r.ReadBytes(r.ReadInt32()),
            actionLog = r.ReadBytes(r.ReadInt32()),
            onlineLog = r.ReadBytes(r.ReadInt32()),
        };
        return true;
    }

    public byte[] appendTo(byte[] worldSave)
    {
        // The 128 bytes of slack cover the fixed header (4 + 5*8 + 4*4 = 60 bytes) and the 8-byte
        // footer; every array field must be non-null here.
        using var ms = new MemoryStream(worldSave.Length + baseSave.Length
            + playerLog.Length + actionLog.Length + onlineLog.Length + 128);
        using var w = new BinaryWriter(ms);
        w.Write(worldSave);
        long blockStart = ms.Position;

        w.Write(BlockVersion);
        w.Write(startTick);
        w.Write(endTick);
        w.Write(lastPlayerTick);
        w.Write(lastActionTick);
        w.Write(lastOnlineTick);
        w.Write(baseSave.Length); w.Write(baseSave);
        w.Write(playerLog.Length); w.Write(playerLog);
        w.Write(actionLog.Length); w.Write(actionLog);
        w.Write(onlineLog.Length); w.Write(onlineLog);

        // The length runs from the version word to the end of onlineLog and excludes the footer
        // itself.
        int blockLength = (int)(ms.Position - blockStart);
        w.Write(blockLength);
        w.Write(FooterMagic);
        return ms.ToArray();
    }

    public static void writeVarint(MemoryStream stream, ulong value)
    {
        // Base-128, low group first, with the high bit set on every byte but the last; 300 becomes
        // 0xAC 0x02.
        while (value >= 0x80)
        {
            stream.WriteByte((byte)(value | 0x80));
            value >>= 7;
        }
        stream.WriteByte((byte)value);
    }

    public static ulong readVarint(byte[] buffer, ref int pos)
    {
        ulong result = 0;
        int shift = 0;
        while (true)
        {
            byte b = buffer[pos++];
            result |= (ulong)(b & 0x7f) << shift;
            if ((b & 0x80) == 0) return result;
            shift += 7;
        }
    }

    public static unsafe void writeStruct<T>(MemoryStream stream, T value) where T : unmanaged
    {
        // Writes the value's raw in-memory bytes, sizeof(T) of them, in the machine's byte order.
        stream.Write(new ReadOnlySpan<byte>(&value, sizeof(T)));
    }

    public static unsafe T readStruct<T>(byte[] buffer, ref int pos) where T : unmanaged
    {
        T result = default;
        new ReadOnlySpan<byte>(buffer, pos, sizeof(T))
            .CopyTo(new Span<byte>(&result, sizeof(T)));
        pos += sizeof(T);
        return result;
    }

    /// <summary>
    /// Compares all sizeof(T) bytes of both values, padding included, instead of using Equals.
    /// </summary>
    public static unsafe bool bytesEqual<T>(T a, T b) where T : unmanaged
    {
        return new ReadOnlySpan<byte>(&a, sizeof(T))
            .SequenceEqual(new ReadOnlySpan<byte>(&b, sizeof(T)));
    }
}
