/*
 * Splits raw H.264 data into NAL units, either from an Annex-B byte stream, where start codes
 * separate the units, or from an AVCC stream, where a big-endian length precedes each unit. Both
 * parsers pass each unit's bytes to BuildNalu. BuildNalu decodes the one-byte header, copies the
 * whole unit and strips emulation prevention bytes to produce the payload. ExtractParameterSets
 * then sorts an already parsed list by unit type.
 */
using System;
using System.Collections.Generic;
using System.Buffers.Binary;

namespace ValvaRia.VideoMetadataGrabber
{
    public sealed class H264Nalu
    {
        public H264NaluType Type { get; init; }
        public byte NalRefIdc { get; init; }
        public ReadOnlyMemory<byte> Raw { get; init; }  // entire NALU incl. header
        public ReadOnlyMemory<byte> Rbsp { get; init; } // payload after header, EPB removed

        public override string ToString() => $"{Type} (ref_idc={NalRefIdc}, size={Raw.Length})";
    }

    public static class H264NalParser
    {
        // ---- PUBLIC ---------------------------------------------------------

        /// <summary>Parse Annex‑B byte‑stream (0x000001 / 0x00000001 start codes).</summary>
        public static List<H264Nalu> ParseAnnexB(ReadOnlySpan<byte> data)
        {
            var list = new List<H264Nalu>();
            int i = 0;

            // Each pass finds the next start code from i, then the one after it; the unit is
            // everything between them, or runs to the end when no later code exists. Setting i to
            // the later code's position, not past it, lets the next pass find that same code as
            // its start.
            while (true)
            {
                int start = FindStartCode(data, i, out int scLen);
                if (start < 0) break;

                int next = FindStartCode(data, start + scLen, out _);
                var naluSpan = next < 0
                    ? data.Slice(start + scLen)
                    : data.Slice(start + scLen, next - (start + scLen));

                // Two start codes back to back give an empty unit. It is skipped because BuildNalu
                // rejects zero-length input.
                if (naluSpan.Length == 0) { i = next < 0 ? data.Length : next; continue; }

                list.Add(BuildNalu(naluSpan));
                i = next < 0 ? data.Length : next;
            }
            return list;
        }

        /// <summary>Parse AVCC (length‑prefixed) stream.</summary>
        public static List<H264Nalu> ParseAvcc(ReadOnlySpan<byte> data, int lengthSize)
        {
            // Only prefixes of 1 to 4 bytes get past this check, so the switch default below never
            // runs.
            if (lengthSize is < 1 or > 4) throw new ArgumentOutOfRangeException(nameof(lengthSize));
            var list = new List<H264Nalu>();
            int i = 0;

            while (i + lengthSize <= data.Length)
            {
                // Lengths are big-endian for every size; with lengthSize 3, bytes 00 01 2C give
                // 0x012C = 300.
                uint nalSize = lengthSize switch
                {
                    1 => data[i],
                    2 => BinaryPrimitives.ReadUInt16BigEndian(data.Slice(i, 2)),
                    3 => ((uint)data[i] << 16) | ((uint)data[i + 1] << 8) | data[i + 2],
                    4 => BinaryPrimitives.ReadUInt32BigEndian(data.Slice(i, 4)),
                    _ => 0
                };
                i += lengthSize;
                // Adding an int and a uint is evaluated as long, so a huge size cannot wrap around
                // this bound check. A zero length, or a unit that runs past the buffer, stops
                // parsing and keeps only the units read so far.
                if (nalSize == 0 || i + nalSize > data.Length) break; // corrupt tail
                var naluSpan = data.Slice(i, (int)nalSize);
                i += (int)nalSize;
                list.Add(BuildNalu(naluSpan));
            }
            return list;
        }

        /// <summary>Convenience: extract only SPS and PPS.</summary>
        public static (List<H264Nalu> SPS, List<H264Nalu> PPS) ExtractParameterSets(IEnumerable<H264Nalu> nalus)
        {
            var sps = new List<H264Nalu>();
            var pps = new List<H264Nalu>();
            // Types other than SPS and PPS are ignored, and each list keeps the input order.
            foreach (var n in nalus)
            {
                if (n.Type == H264NaluType.SPS) sps.Add(n);
                else if (n.Type == H264NaluType.PPS) pps.Add(n);
            }
            return (sps, pps);
        }

        // ---- PRIVATE: helpers ----------------------------------------------

        private static H264Nalu BuildNalu(ReadOnlySpan<byte> naluSpan)
        {
            // Neither parser here passes an empty span, since both skip or stop before reaching
            // one.
            if (naluSpan.Length < 1) throw new ArgumentException("NALU too short");

            byte b = naluSpan[0];
            // The header byte holds a 1-bit forbidden bit, 2 bits of nal_ref_idc and 5 bits of
            // unit type; for example, 0x67 gives ref_idc 3 and type 7.
            byte nalRefIdc = (byte)((b >> 5) & 0x3);
            var type = (H264NaluType)(b & 0x1F);

            // Raw copy (header + payload)
            var rawArray = naluSpan.ToArray();

            // RBSP (remove emulation prevention bytes)
            ReadOnlyMemory<byte> rbsp = ToRbsp(naluSpan);

            return new H264Nalu
            {
                Type = type,
                NalRefIdc = nalRefIdc,
                Raw = rawArray,
                Rbsp = rbsp
            };
        }

        /// <summary>Remove EPB (0x03 after 00 00) to produce RBSP (skipping header byte).</summary>
        private static ReadOnlyMemory<byte> ToRbsp(ReadOnlySpan<byte> nalu)
        {
            // Skip header
            var payload = nalu.Slice(1);

            // Removing bytes only shrinks the data, so the payload length bounds the output; a
            // one-byte unit gives an empty buffer.
            var outBuffer = new byte[payload.Length]; // upper bound
            int outPos = 0;
            int zeros = 0;
            for (int i = 0; i < payload.Length; i++)
            {
                byte b = payload[i];
                // zeros counts consecutive 0x00 bytes already written; a 0x03 after two of them is
                // the inserted escape and is dropped. Resetting the count lets each escape be
                // found on its own, so 00 00 03 00 00 03 01 becomes 00 00 00 00 01.
                if (zeros == 2 && b == 3)
                {
                    // skip EPB
                    zeros = 0;
                    continue;
                }
                outBuffer[outPos++] = b;
                zeros = (b == 0) ? zeros + 1 : 0;
            }
            // Trim
            if (outPos < outBuffer.Length)
            {
                Array.Resize(ref outBuffer, outPos);
            }
            return outBuffer; // implicit conversion to ReadOnlyMemory<byte>
        }

        // Find next Annex-B start code (3‑ or 4‑byte) returns global index
        private static int FindStartCode(ReadOnlySpan<byte> data, int from, out int scLen)
        {
            scLen = 0;
            // The 3-byte pattern is tested first at each index. For 00 00 00 01 that test fails at
            // the first zero, because the third byte is 0, and the 4-byte test reports the code
            // there, so the caller skips the right length.
            for (int i = from; i + 3 <= data.Length; i++)
            {
                if (i + 3 <= data.Length && data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1)
                {
                    scLen = 3;
                    return i;
                }
                if (i + 4 <= data.Length && data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 0 && data[i + 3] == 1)
                {
                    scLen = 4;
                    return i;
                }
            }
            // -1, with scLen left at 0, means there is no start code at or after from.
            return -1;
        }
    }
}
