using System;
using System.IO;

namespace ccenemyedit {
  /// <summary>
  /// Writes the .lzs layout: "sszl", the uncompressed length and a header word, each 32-bit
  /// little-endian, then LZSS items. Each item is a literal byte or a two-byte reference into a
  /// 4096-byte window that starts as zeros and takes the first byte at position 0xFEE: the low 8
  /// bits of the position, then its top 4 bits in the high nibble and the length less 3 in the low.
  /// </summary>
  public static class Lzss {
    private const int WindowSize = 4096;
    private const int WindowStart = 0xFEE;
    private const int MinMatch = 3;
    private const int MaxMatch = 18;

    /// <summary>
    /// Reads input to its end and writes it compressed; the flag bits go through a BitStream.
    /// </summary>
    public static void Compress(Stream input, Stream output, int header) {
      byte[] data;
      using (MemoryStream buffer = new MemoryStream()) {
        input.CopyTo(buffer);
        data = buffer.ToArray();
      }
      output.Write(new byte[] { (byte)'s', (byte)'s', (byte)'z', (byte)'l' }, 0, 4);
      WriteInt32(output, data.Length);
      WriteInt32(output, header);
      BitStream bits = output as BitStream ?? new BitStream(output, false);
      byte[] window = new byte[WindowSize];
      int r = WindowStart;
      int i = 0;
      while (i < data.Length) {
        int limit = Math.Min(MaxMatch, data.Length - i);
        int bestLength = 0, bestPosition = 0;
        for (int position = 0; position < WindowSize && bestLength < limit; position++) {
          int length = 0;
          while (length < limit && WindowByte(window, data, i, r, position, length) == data[i + length])
            length++;
          if (length > bestLength) {
            bestLength = length;
            bestPosition = position;
          }
        }
        if (bestLength >= MinMatch) {
          bits.WriteBit(false);
          bits.WriteByte((byte)bestPosition);
          bits.WriteByte((byte)((bestPosition >> 4 & 0xF0) | (bestLength - MinMatch)));
        } else {
          bestLength = 1;
          bits.WriteBit(true);
          bits.WriteByte(data[i]);
        }
        for (int k = 0; k < bestLength; k++) {
          window[r] = data[i++];
          r = (r + 1) % WindowSize;
        }
      }
      bits.Flush();
    }

    /// <summary>
    /// The byte a decoder reads at window position+offset while copying a match that it writes from
    /// r on: the bytes of data it has already copied in this match stand over the window's old ones.
    /// </summary>
    private static byte WindowByte(byte[] window, byte[] data, int start, int r, int position, int offset) {
      int copied = (position + offset - r) & (WindowSize - 1);
      return copied < offset ? data[start + copied] : window[(position + offset) & (WindowSize - 1)];
    }

    private static void WriteInt32(Stream output, int value) {
      for (int shift = 0; shift < 32; shift += 8)
        output.WriteByte((byte)(value >> shift));
    }
  }
}
