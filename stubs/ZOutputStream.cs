// Replacement for zlib.net's ZOutputStream (zlib.net is not served): what is written to it is
// zlib data, inflated into the wrapped stream on Flush or Close by System.IO.Compression.ZLibStream.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        readonly Stream output;
        readonly MemoryStream pending = new MemoryStream();

        public ZOutputStream(Stream output) { this.output = output; }

        public override void Write(byte[] buffer, int offset, int count) => pending.Write(buffer, offset, count);

        public override void Flush()
        {
            if (pending.Length == 0) return;
            pending.Position = 0;
            // What was written is consumed, inflated or not, so a failed inflate is not retried on Close.
            try { using (var inflater = new ZLibStream(pending, CompressionMode.Decompress, true)) inflater.CopyTo(output); }
            finally { pending.SetLength(0); }
            output.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && output.CanWrite) Flush();
            base.Dispose(disposing);
        }

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
