using System;
using System.IO;

namespace ccenemyedit {
  /// <summary>
  /// A write-only stream over another stream that packs one flag bit per item, lowest bit first,
  /// into a flag byte written ahead of its group of up to eight items. Bytes written while no
  /// group is open pass straight through.
  /// </summary>
  public class BitStream : Stream {
    private readonly Stream stream;
    private readonly bool closeStream;
    private readonly MemoryStream group = new MemoryStream();
    private int flags;
    private int bitCount;

    /// <param name="closeStream">true closes the underlying stream when this one is disposed.</param>
    public BitStream(Stream stream, bool closeStream) {
      this.stream = stream;
      this.closeStream = closeStream;
    }

    /// <summary>
    /// Starts the next item of the current group; the bytes written after it belong to that item.
    /// A full group is written out first.
    /// </summary>
    public void WriteBit(bool bit) {
      if (bitCount == 8)
        WriteGroup();
      if (bit)
        flags |= 1 << bitCount;
      bitCount++;
    }

    public override void Write(byte[] buffer, int offset, int count) {
      if (bitCount > 0)
        group.Write(buffer, offset, count);
      else
        stream.Write(buffer, offset, count);
    }

    /// <summary>
    /// Writes out the open group, even when it holds fewer than eight items.
    /// </summary>
    public override void Flush() {
      if (bitCount > 0)
        WriteGroup();
      stream.Flush();
    }

    private void WriteGroup() {
      stream.WriteByte((byte)flags);
      group.WriteTo(stream);
      group.SetLength(0);
      flags = bitCount = 0;
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        Flush();
        if (closeStream)
          stream.Dispose();
      }
      base.Dispose(disposing);
    }

    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { throw new NotSupportedException(); } }
    public override long Position {
      get { throw new NotSupportedException(); }
      set { throw new NotSupportedException(); }
    }
    public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
    public override void SetLength(long value) { throw new NotSupportedException(); }
  }
}
