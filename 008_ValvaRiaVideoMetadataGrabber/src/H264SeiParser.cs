/*
 * Cuts an SEI payload into fixed-size 24-byte messages and decodes each one into a CAN frame
 * record. ParseSeiRbsp takes the payload produced by H264NalParser, uses its first byte as the
 * type of every message and cuts 24-byte slices from a fixed offset. TryParseCanSei then reads a
 * timestamp, a CAN id and eight data bytes from one slice, using the byte order the caller
 * chooses.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace ValvaRia.VideoMetadataGrabber
{
    /// <summary>Quick SEI model.</summary>
    public sealed class H264SeiMessage
    {
        public int PayloadTypeRaw { get; init; }          // raw value
        public H264SeiType? Type { get; init; }           // enum if known

        public byte[] Payload { get; init; } = Array.Empty<byte>();

        public override string ToString()
            => $"SEI type={(Type?.ToString() ?? PayloadTypeRaw.ToString())} size={Payload.Length}";
    }

    public static class H264SeiParser
    {
        /// <summary>Parse SEI RBSP (already EPB‑removed, no header byte).</summary>
        public static List<H264SeiMessage> ParseSeiRbsp(ReadOnlySpan<byte> rbsp)
        {
            var messages = new List<H264SeiMessage>();
            // Payloads of 16 bytes or fewer give no messages.
            if (rbsp.Length <= 16)
            {
                return messages;
            }
            int b1 = rbsp[0];
            // Data is read from a fixed offset of 18, one byte further for a 0xFF in byte 1 and one
            // more for a 0xFF in byte 2 after it; byte 0 is taken as the payload type.
            int i = 18;
            if (rbsp[1] == 255)
            {
                i += 1;
            }
            if (rbsp[1] == 255 && rbsp[2] == 255)
            {
                i += 1;
            }
            // The strict < means a slice ending exactly at the buffer end is not taken: a length
            // of 43 gives one slice (bytes 18 to 41), and a length of 42 gives none.
            while (i + 24 < rbsp.Length)
            {
                var payload = rbsp.Slice(i, 24).ToArray();
                // Type stays null when byte 0 is not a defined H264SeiType value, and
                // TryParseCanSei then rejects the message.
                messages.Add(new H264SeiMessage
                {
                    PayloadTypeRaw = b1,
                    Type = Enum.IsDefined(typeof(H264SeiType), b1) ? (H264SeiType?)b1 : null,
                    Payload = payload
                });
                i += 24;
            }
            return messages;
        }

        public struct SeiCanFrame
        {
            public ulong Pts;
            public long Timestamp;
            public uint CanId;
            public ulong Data;
            /// <summary>
            /// TryParseCanSei sets this to 8, the fixed number of bytes folded into Data.
            /// </summary>
            public int DataBytes;

            public override string ToString()
            {
                return $"SEI pts {Pts}, ts {Timestamp}, canid 0x{CanId:X}, data 0x{Data:X}";
            }
        }

        public static bool TryParseCanSei(H264SeiMessage sei,ulong pts, out SeiCanFrame frame, bool littleEndian = true, int fixedDataBytes=0)
        {
            frame = default;

            if (sei.Type != H264SeiType.user_data_unregistered) return false;

            var p = sei.Payload;
            if (p.Length < 24) return false;

            // Payload layout: bytes 0-7 hold the timestamp, bytes 8-11 the CAN id and bytes 16-23
            // the data; bytes 12-15 are not read.
            var tsSpan = p.AsSpan(0, 8);
            var canSpan = p.AsSpan(8, 4);
            var dataSpan = p.AsSpan(16, 8);

            byte[] tsBytes = tsSpan.ToArray();
            byte[] canBytes = canSpan.ToArray();
            byte[] dataBytes = dataSpan.ToArray();

            long ts = littleEndian ? BinaryPrimitives.ReadInt64LittleEndian(tsBytes)
                                   : BinaryPrimitives.ReadInt64BigEndian(tsBytes);

            uint canId = littleEndian ? BinaryPrimitives.ReadUInt32LittleEndian(canBytes)
                                      : BinaryPrimitives.ReadUInt32BigEndian(canBytes);

            int copyBytes = dataBytes.Length;
            ulong dataVal = 0;
            // Little-endian puts byte 0 in the lowest bits and big-endian puts it in the highest,
            // so bytes 01 02 through 08 give 0x0807060504030201 or 0x0102030405060708.
            for (int i = 0; i < copyBytes; i++)
            {
                if (littleEndian)
                    dataVal |= (ulong)dataBytes[i] << (8 * i);      // first byte = LSB
                else
                    dataVal = (dataVal << 8) | dataBytes[i];        // standard big-endian
            }

            frame = new SeiCanFrame
            {
                Timestamp = ts,
                Pts = pts,
                CanId = canId,
                Data = dataVal,
                DataBytes = dataBytes.Length
            };
            return true;
        }
    }
}
