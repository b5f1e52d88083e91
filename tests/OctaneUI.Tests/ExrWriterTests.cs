/*
 * Writes a 3 by 20 RGBA float image through ExrWriter and parses the output by hand. The test
 * checks the magic number and version, the header attributes, the channel list, the offset table,
 * and each block's first line, stored size and pixels. ZIP compression packs 16 lines per block,
 * so 20 rows give two blocks. The first block, of uniform grey, must shrink; the second, of noise,
 * must be kept raw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

namespace OctaneUI.Tests
{
    public class ExrWriterTests
    {
        const int Width = 3;
        const int Height = 20;
        /// <summary>
        /// Each row holds 16 bytes per pixel (four floats) plus 8 bytes of padding, 56 bytes in
        /// all. The writer must therefore step rows by the pitch, not by width times 16.
        /// </summary>
        const int Pitch = Width * 16 + 8;

        /// <summary>
        /// Even rows of one grey, so the first block shrinks; the last block's rows are noise,
        /// which does not, so it is stored as it is.
        /// </summary>
        static float Pixel(int x, int y, int channel)
        {
            if (y < 16)
                return channel == 3 ? 1 : 0.5f;
            // Seeding from the position and channel makes every call repeatable, so the check can
            // recompute the same value.
            return (float)new Random(y * 100 + x * 4 + channel).NextDouble();
        }

        [Fact]
        public void AWrittenImageReadsBackWithItsHeaderAndPixels()
        {
            var pixels = new byte[Pitch * Height];
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    for (int c = 0; c < 4; c++)
                        Buffer.BlockCopy(BitConverter.GetBytes(Pixel(x, y, c)), 0, pixels, y * Pitch + x * 16 + c * 4, 4);

            var stream = new MemoryStream();
            ExrWriter.Write(stream, Width, Height, Pitch, pixels);
            var reader = new BinaryReader(new MemoryStream(stream.ToArray()));

            // 20000630 is the OpenEXR magic number, and 2 is the version field.
            Assert.Equal(20000630, reader.ReadInt32());
            Assert.Equal(2, reader.ReadInt32());
            var header = new Dictionary<string, byte[]>();
            // Each attribute is a name, a type name, a 4-byte size and that many bytes. An empty
            // name ends the header.
            for (string name = ReadString(reader); name != ""; name = ReadString(reader))
            {
                ReadString(reader);
                header[name] = reader.ReadBytes(reader.ReadInt32());
            }
            // Compression code 3 is ZIP, which groups 16 scanlines per block.
            Assert.Equal(3, header["compression"][0]);
            // Four little-endian ints: xMin 0, yMin 0, xMax 2 and yMax 19.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, Width - 1, 0, 0, 0, Height - 1, 0, 0, 0 }, header["dataWindow"]);
            var channels = new BinaryReader(new MemoryStream(header["channels"]));
            foreach (var channel in new[] { "A", "B", "G", "R" })
            {
                Assert.Equal(channel, ReadString(channels));
                // Pixel type 2 is 32-bit float. The 12 bytes skipped hold the linear flag, three
                // reserved bytes and the x and y sampling.
                Assert.Equal(2, channels.ReadInt32());
                channels.ReadBytes(12);
            }

            long[] offsets = { reader.ReadInt64(), reader.ReadInt64() };
            int[] storedSizes = new int[2];
            for (int block = 0; block < 2; block++)
            {
                reader.BaseStream.Position = offsets[block];
                Assert.Equal(block * 16, reader.ReadInt32());
                // For the second block this gives 20 - 16 = 4 lines.
                int lines = Math.Min(16, Height - block * 16);
                storedSizes[block] = reader.ReadInt32();
                byte[] data = Decompress(reader.ReadBytes(storedSizes[block]), lines * Width * 16);
                for (int line = 0; line < lines; line++)
                    for (int c = 0; c < 4; c++)
                        for (int x = 0; x < Width; x++)
                        {
                            // Within a block, each line stores every x of one channel before the
                            // next channel, so the index is ((line*4 + c)*3 + x)*4.
                            float value = BitConverter.ToSingle(data, ((line * 4 + c) * Width + x) * 4);
                            // Channels are stored A, B, G, R, the reverse of the input's per-pixel
                            // order, hence 3 - c.
                            Assert.Equal(Pixel(x, block * 16 + line, 3 - c), value);
                        }
            }
            // The uniform block must come out below its raw 16 × 3 × 16 = 768 bytes.
            Assert.True(storedSizes[0] < 16 * Width * 16);
            // The noisy block is kept at its raw 4 × 3 × 16 = 192 bytes.
            Assert.Equal(4 * Width * 16, storedSizes[1]);
        }

        static string ReadString(BinaryReader reader)
        {
            var text = new StringBuilder();
            for (char c = (char)reader.ReadByte(); c != 0; c = (char)reader.ReadByte())
                text.Append(c);
            return text.ToString();
        }

        /// <summary>
        /// zlib, then the predictor and the even and odd halves undone; a block as large as the
        /// raw data was stored as it is.
        /// </summary>
        static byte[] Decompress(byte[] stored, int size)
        {
            // A block exactly the raw size counts as stored uncompressed, which matches the size
            // check at the end of the test.
            if (stored.Length == size)
                return stored;
            var predicted = new byte[size];
            // Skips the 2-byte zlib header and the 4-byte Adler-32 trailer, leaving raw deflate
            // data for DeflateStream.
            using (var inflate = new DeflateStream(new MemoryStream(stored, 2, stored.Length - 6), CompressionMode.Decompress))
                Assert.Equal(size, inflate.Read(predicted, 0, size));
            // Undoes the predictor. Each byte was stored as its difference from the previous byte
            // plus 128, so adding the running value and subtracting 128 restores it.
            for (int i = 1; i < size; i++)
                predicted[i] = (byte)(predicted[i] + predicted[i - 1] - 128);
            var data = new byte[size];
            // The first half holds the even-index bytes and the second the odd ones. For 768
            // bytes, half is 384, so byte 5 comes from 384 + 2.
            int half = (size + 1) / 2;
            for (int i = 0; i < size; i++)
                data[i] = predicted[(i % 2 == 0 ? 0 : half) + i / 2];
            return data;
        }
    }
}
