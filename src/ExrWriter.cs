using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace OctaneUI
{
    /// <summary>
    /// Writes an RGBA float image as a scanline OpenEXR file: FLOAT channels, ZIP compression in
    /// blocks of 16 lines, increasing Y.
    /// </summary>
    static class ExrWriter
    {
        const int LinesPerBlock = 16;
        const int FloatPixelType = 2;
        const byte ZipCompression = 3;

        /// <summary>
        /// pixels holds R, G, B, A floats per pixel, rows pitch bytes apart.
        /// </summary>
        internal static void Write(Stream stream, int width, int height, int pitch, byte[] pixels)
        {
            var writer = new BinaryWriter(stream);
            // The OpenEXR magic number, then version 2 with no flag bits: a single-part scanline
            // file.
            writer.Write(20000630);
            writer.Write(2);

            // The size must match the bytes written. Each entry is a one-letter name plus NUL (2),
            // type (4), pLinear and reserved (4), and x and y sampling (8), giving 18. Four
            // entries plus the closing NUL give 73.
            WriteAttribute(writer, "channels", "chlist", 18 * 4 + 1, w =>
            {
                // Channels are stored in alphabetical order.
                foreach (var name in new[] { "A", "B", "G", "R" })
                {
                    WriteString(w, name);
                    w.Write(FloatPixelType);
                    // One int covers the pLinear byte and the three reserved bytes.
                    w.Write(0);
                    w.Write(1);
                    w.Write(1);
                }
                w.Write((byte)0);
            });
            // ZIP compresses 16 lines a chunk, which LinesPerBlock must match.
            WriteAttribute(writer, "compression", "compression", 1, w => w.Write(ZipCompression));
            // Both windows are inclusive, so the maximum corner is width - 1, height - 1.
            WriteAttribute(writer, "dataWindow", "box2i", 16, w => WriteBox(w, width, height));
            WriteAttribute(writer, "displayWindow", "box2i", 16, w => WriteBox(w, width, height));
            // 0 is increasing Y, the order the chunks are written in.
            WriteAttribute(writer, "lineOrder", "lineOrder", 1, w => w.Write((byte)0));
            WriteAttribute(writer, "pixelAspectRatio", "float", 4, w => w.Write(1.0f));
            WriteAttribute(writer, "screenWindowCenter", "v2f", 8, w => { w.Write(0.0f); w.Write(0.0f); });
            WriteAttribute(writer, "screenWindowWidth", "float", 4, w => w.Write(1.0f));
            // A NUL after the last attribute ends the header.
            writer.Write((byte)0);

            // Rounds up: a height of 100 gives 7 blocks, the last holding 4 lines.
            int blockCount = (height + LinesPerBlock - 1) / LinesPerBlock;
            long offsetTable = stream.Position;
            var offsets = new long[blockCount];
            // Zeros hold the offset table's place until each chunk's position is known. The stream
            // must be seekable.
            writer.Write(new byte[8 * blockCount]);

            for (int block = 0; block < blockCount; block++)
            {
                offsets[block] = stream.Position;
                int firstLine = block * LinesPerBlock;
                byte[] data = Compress(BlockData(width, pitch, pixels, firstLine, Math.Min(LinesPerBlock, height - firstLine)));
                // Each chunk is its first line's y, the byte count, then the data.
                writer.Write(firstLine);
                writer.Write(data.Length);
                writer.Write(data);
            }

            stream.Position = offsetTable;
            foreach (var offset in offsets)
                writer.Write(offset);
            // Leaves the stream after the last chunk rather than after the table.
            stream.Seek(0, SeekOrigin.End);
            writer.Flush();
        }

        static void WriteString(BinaryWriter writer, string text)
        {
            writer.Write(Encoding.ASCII.GetBytes(text));
            writer.Write((byte)0);
        }

        static void WriteAttribute(BinaryWriter writer, string name, string type, int size, Action<BinaryWriter> value)
        {
            WriteString(writer, name);
            WriteString(writer, type);
            writer.Write(size);
            value(writer);
        }

        static void WriteBox(BinaryWriter writer, int width, int height)
        {
            writer.Write(0);
            writer.Write(0);
            writer.Write(width - 1);
            writer.Write(height - 1);
        }

        /// <summary>
        /// Each line holds all A values, then B, G and R.
        /// </summary>
        static byte[] BlockData(int width, int pitch, byte[] pixels, int firstLine, int lineCount)
        {
            var data = new byte[lineCount * width * 16];
            int position = 0;
            for (int line = firstLine; line < firstLine + lineCount; line++)
            {
                // Indices 3, 2, 1, 0 pick A, B, G, R out of RGBA, the order of the channel list.
                foreach (int channel in new[] { 3, 2, 1, 0 })
                {
                    for (int x = 0; x < width; x++)
                    {
                        Buffer.BlockCopy(pixels, line * pitch + x * 16 + channel * 4, data, position, 4);
                        position += 4;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// OpenEXR's ZIP: the bytes split into even and odd halves, each byte stored as the
        /// difference to the one before, then zlib. Data that does not shrink is stored as it is.
        /// </summary>
        static byte[] Compress(byte[] data)
        {
            var predicted = new byte[data.Length];
            // Odd lengths give the even half the extra byte: for 5 bytes, bytes 0, 2, 4 go to 0..2
            // and bytes 1, 3 to 3..4.
            int half = (data.Length + 1) / 2;
            for (int i = 0; i < data.Length; i++)
                predicted[(i % 2 == 0 ? 0 : half) + i / 2] = data[i];
            // Runs backward so each difference uses the unchanged byte before it. Byte 0 is kept,
            // and the sum wraps modulo 256.
            for (int i = predicted.Length - 1; i > 0; i--)
                predicted[i] = (byte)(predicted[i] - predicted[i - 1] + 128);

            var output = new MemoryStream();
            // DeflateStream writes raw deflate, so the zlib header and the big-endian Adler-32 of
            // the input are added by hand.
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            // The output is left open so it can still be read once disposing has flushed the
            // deflate data.
            using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, true))
                deflate.Write(predicted, 0, predicted.Length);
            uint adler = Adler32(predicted);
            output.WriteByte((byte)(adler >> 24));
            output.WriteByte((byte)(adler >> 16));
            output.WriteByte((byte)(adler >> 8));
            output.WriteByte((byte)adler);

            // A chunk no smaller than the raw lines keeps the unpredicted bytes, since readers
            // take an equal-sized chunk as uncompressed.
            return output.Length < data.Length ? output.ToArray() : data;
        }

        static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte value in data)
            {
                // Reducing after every byte keeps a and b below 65521, so neither overflows.
                a = (a + value) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }
    }
}
