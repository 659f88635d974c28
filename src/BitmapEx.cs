/*
 * Holds an 8 or 16-bit picture as one managed byte array. Reading a file tries the built-in TIFF
 * parser first and falls back to System.Drawing, which yields 8-bit BGR. Native code reaches the
 * samples only between LockBits, which pins the array and sets Scan0, and UnlockBits, which
 * releases it. Save converts BGR back to RGB in a copy and writes a single-strip little-endian
 * TIFF: pixels first, then the tag directory, then any BitsPerSample array.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace dalsavan
{
    /// <summary>
    /// A TIFF picture of 8 or 16 bits per channel, 1 to 4 channels, that the savetiff and loadtiff
    /// commands fill and read through a raw pointer: rows follow one another from the top, each
    /// Width * ChannelCount samples long with no padding. Uncompressed TIFF files are read and
    /// written here; other TIFF files are read through System.Drawing as 8-bit BGR.
    /// </summary>
    public class BitmapEx
    {
        /// <summary>
        /// Samples row after row with no padding; 16-bit samples are kept low byte first, since
        /// ReadTiff swaps big-endian files and Save writes them unchanged into an "II" file.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Unallocated until the first LockBits.
        /// </summary>
        private GCHandle handle;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int ChannelCount { get; private set; }
        public int BitDepth { get; private set; }
        /// <summary>
        /// True when a 3 or 4 channel picture holds its colours in blue, green, red order.
        /// </summary>
        public bool IsBGR { get; private set; }
        /// <summary>
        /// Address of the first sample, valid between LockBits and UnlockBits.
        /// </summary>
        public IntPtr Scan0 { get; private set; }

        /// <summary>
        /// A blank 16-bit RGBA picture.
        /// </summary>
        public BitmapEx(int width, int height)
        {
            Width = width;
            Height = height;
            ChannelCount = 4;
            BitDepth = 16;
            IsBGR = false;
            // Two bytes for each of four channels, zero-filled: a 100 x 50 picture takes 40000
            // bytes.
            data = new byte[width * height * 4 * 2];
        }

        /// <summary>
        /// Reads a TIFF file.
        /// </summary>
        public BitmapEx(string filename)
        {
            byte[] file = File.ReadAllBytes(filename);
            // Only files ReadTiff rejects go through the System.Drawing decoder.
            if (!ReadTiff(file))
            {
                using (Bitmap bmp = new Bitmap(new MemoryStream(file)))
                {
                    Width = bmp.Width;
                    Height = bmp.Height;
                    ChannelCount = 3;
                    BitDepth = 8;
                    IsBGR = true;
                    data = new byte[Width * Height * 3];
                    // Format24bppRgb keeps each pixel in memory as blue, green, red, hence IsBGR.
                    // Stride is padded to a multiple of 4 bytes, so rows are copied one by one: a
                    // width of 5 gives 15 useful bytes in a 16-byte stride.
                    BitmapData bd = bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    for (int j = 0; j < Height; j++)
                        Marshal.Copy(IntPtr.Add(bd.Scan0, j * bd.Stride), data, j * Width * 3, Width * 3);
                    bmp.UnlockBits(bd);
                }
            }
        }

        public void LockBits()
        {
            // The guard keeps repeated LockBits calls on the one existing pin.
            if (!handle.IsAllocated) handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            Scan0 = handle.AddrOfPinnedObject();
        }

        public void UnlockBits()
        {
            if (handle.IsAllocated) handle.Free();
            // Once freed the array may move, so the old address is cleared.
            Scan0 = IntPtr.Zero;
        }

        /// <summary>
        /// Writes an uncompressed little-endian TIFF (RGB order, a fourth channel as alpha).
        /// </summary>
        public void Save(string filename)
        {
            int bytes = BitDepth / 8;
            int n = Width * Height * ChannelCount;
            // The channel swap works on a copy, so the picture in memory keeps its BGR order.
            byte[] pixels = (byte[])data.Clone();
            if (IsBGR && ChannelCount >= 3)
            {
                // k counts samples and steps one pixel at a time; for 16-bit RGB the pixel at k =
                // 3 swaps bytes 6-7 with bytes 10-11.
                for (int k = 0; k < n; k += ChannelCount)
                    for (int b = 0; b < bytes; b++)
                    {
                        byte t = pixels[k * bytes + b];
                        pixels[k * bytes + b] = pixels[(k + 2) * bytes + b];
                        pixels[(k + 2) * bytes + b] = t;
                    }
            }

            // The fourth channel adds the ExtraSamples tag; tags are written in ascending number
            // order.
            int ntags = ChannelCount == 4 ? 11 : 10;
            // The directory follows the 8-byte header and the pixels, moved to an even offset: 3
            // grey 8-bit pixels give ifd = 8 + 3 + 1 = 12.
            int ifd = 8 + pixels.Length + (pixels.Length & 1);
            // Past the directory: 2-byte entry count, 12 bytes per entry, 4-byte next-directory
            // offset; with 10 tags, extra = ifd + 126.
            int extra = ifd + 2 + 12 * ntags + 4;   // BitsPerSample values when more than two
            using (BinaryWriter w = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write)))
            {
                // Byte order "II", magic number 42, then the directory offset.
                w.Write((byte)'I'); w.Write((byte)'I'); w.Write((ushort)42); w.Write(ifd);
                w.Write(pixels);
                if ((pixels.Length & 1) == 1) w.Write((byte)0);
                w.Write((ushort)ntags);
                Tag(w, 256, 4, 1, (uint)Width);
                Tag(w, 257, 4, 1, (uint)Height);
                // One or two 16-bit values fit in the 4-byte field: the low half holds the first,
                // the high half the second.
                if (ChannelCount <= 2) Tag(w, 258, 3, ChannelCount, (uint)(BitDepth | BitDepth << 16));
                else Tag(w, 258, 3, ChannelCount, (uint)extra);
                Tag(w, 259, 3, 1, 1);                                   // no compression
                Tag(w, 262, 3, 1, ChannelCount >= 3 ? 2u : 1u);         // RGB or grey
                Tag(w, 273, 4, 1, 8);                                   // strip offset
                Tag(w, 277, 3, 1, (uint)ChannelCount);
                Tag(w, 278, 4, 1, (uint)Height);                        // one strip
                Tag(w, 279, 4, 1, (uint)pixels.Length);
                Tag(w, 284, 3, 1, 1);                                   // chunky
                if (ChannelCount == 4) Tag(w, 338, 3, 1, 2);            // unassociated alpha
                // A zero next-directory offset ends the chain and puts the BitsPerSample values
                // exactly at extra.
                w.Write(0);
                if (ChannelCount > 2)
                    for (int c = 0; c < ChannelCount; c++) w.Write((ushort)BitDepth);
            }
        }

        /// <summary>
        /// A 12-byte directory entry; a single SHORT is left-justified in the value field and
        /// padded with zero.
        /// </summary>
        private static void Tag(BinaryWriter w, ushort tag, ushort type, int count, uint value)
        {
            w.Write(tag);
            w.Write(type);
            w.Write(count);
            if (type == 3 && count == 1) { w.Write((ushort)value); w.Write((ushort)0); }
            else w.Write(value);
        }

        /// <summary>
        /// Reads the first image of an uncompressed, chunky, 8 or 16-bit TIFF. Returns false for
        /// any other kind.
        /// </summary>
        private bool ReadTiff(byte[] f)
        {
            if (f.Length < 8) return false;
            bool big;
            if (f[0] == 'I' && f[1] == 'I') big = false;
            else if (f[0] == 'M' && f[1] == 'M') big = true;
            else return false;
            // Both readers follow the byte order given by the header.
            Func<int, int> u16 = p => big ? (f[p] << 8 | f[p + 1]) : (f[p] | f[p + 1] << 8);
            Func<int, long> u32 = p => big ? ((long)f[p] << 24 | (long)f[p + 1] << 16 | (long)f[p + 2] << 8 | f[p + 3])
                                           : (f[p] | (long)f[p + 1] << 8 | (long)f[p + 2] << 16 | (long)f[p + 3] << 24);
            if (u16(2) != 42) return false;
            int ifd = (int)u32(4);
            int n = u16(ifd);
            // Defaults apply when a tag is absent; bits = 1 then fails the check below.
            int width = 0, height = 0, bits = 1, samples = 1, compression = 1, planar = 1;
            long[] offsets = null, counts = null;
            for (int i = 0; i < n; i++)
            {
                int e = ifd + 2 + 12 * i;
                int tag = u16(e), type = u16(e + 2);
                int count = (int)u32(e + 4);
                // Only SHORT values count as 2 bytes; every other type is read as 4 bytes.
                int size = type == 3 ? 2 : 4;
                // Values longer than 4 bytes sit at the offset stored in the field; shorter ones
                // sit in the field itself.
                int vp = count * size > 4 ? (int)u32(e + 8) : e + 8;
                Func<int, long> val = k => type == 3 ? u16(vp + 2 * k) : u32(vp + 4 * k);
                switch (tag)
                {
                    case 256: width = (int)val(0); break;
                    case 257: height = (int)val(0); break;
                    // Only the first channel's depth is read, and it is used for every channel.
                    case 258: bits = (int)val(0); break;
                    case 259: compression = (int)val(0); break;
                    case 277: samples = (int)val(0); break;
                    case 284: planar = (int)val(0); break;
                    case 273:
                        offsets = new long[count];
                        for (int k = 0; k < count; k++) offsets[k] = val(k);
                        break;
                    case 279:
                        counts = new long[count];
                        for (int k = 0; k < count; k++) counts[k] = val(k);
                        break;
                }
            }
            // Compressed files, planar multi-channel layouts and depths other than 8 or 16 are
            // left to the fallback decoder.
            if (compression != 1 || (bits != 8 && bits != 16) || samples < 1 || samples > 4 || (planar != 1 && samples > 1)
                || offsets == null || counts == null || width <= 0 || height <= 0) return false;

            Width = width;
            Height = height;
            ChannelCount = samples;
            BitDepth = bits;
            IsBGR = false;
            data = new byte[width * height * samples * bits / 8];
            int pos = 0;
            // Strips are joined in order until the array is full; any surplus is cut off, and any
            // shortfall stays zero.
            for (int s = 0; s < offsets.Length && pos < data.Length; s++)
            {
                int len = (int)Math.Min(counts[s], data.Length - pos);
                Array.Copy(f, offsets[s], data, pos, len);
                pos += len;
            }
            // Big-endian 16-bit samples are turned low byte first: bytes 01 02 become 02 01.
            if (big && bits == 16)
                for (int k = 0; k + 1 < data.Length; k += 2)
                {
                    byte t = data[k]; data[k] = data[k + 1]; data[k + 1] = t;
                }
            return true;
        }
    }
}
