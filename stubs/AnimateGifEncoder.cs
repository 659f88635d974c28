// Stands in for AnimateGifEncoder, the outside animated GIF writer that AnimData.make_animated_gif
// uses (Start, SetDelay, SetRepeat, AddFrame, Finish). Each frame is encoded as a GIF by
// System.Drawing; its palette and LZW image data are then copied into one GIF89a file, behind a
// NETSCAPE2.0 loop block and a graphic control block that carries the frame delay.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace dalsavan
{
    public class AnimateGifEncoder
    {
        private FileStream fs;
        private int delay = 0;      // 1/100 s
        private int repeat = -1;    // -1: no loop block, 0: endless, n: n repeats
        private bool firstFrame = true;

        /// <summary>
        /// Creates the output file. Returns false if it cannot be created.
        /// </summary>
        public bool Start(string file)
        {
            try
            {
                fs = new FileStream(file, FileMode.Create, FileAccess.Write);
                firstFrame = true;
                return true;
            }
            catch (IOException)
            {
                fs = null;
                return false;
            }
        }

        /// <summary>
        /// Delay between frames in milliseconds.
        /// </summary>
        public void SetDelay(int ms)
        {
            delay = (int)Math.Round(ms / 10.0);
        }

        /// <summary>
        /// Number of times the animation plays again: 0 loops for ever.
        /// </summary>
        public void SetRepeat(int iter)
        {
            if (iter >= 0) repeat = iter;
        }

        public bool AddFrame(Image im)
        {
            if (im == null || fs == null) return false;
            byte[] gif;
            using (MemoryStream ms = new MemoryStream())
            {
                im.Save(ms, ImageFormat.Gif);
                gif = ms.ToArray();
            }

            // Logical screen descriptor of the single-frame GIF: size, flags, background, aspect.
            int p = 6;
            int width = gif[p] | gif[p + 1] << 8;
            int height = gif[p + 2] | gif[p + 3] << 8;
            int flags = gif[p + 4];
            p += 7;
            byte[] colorTable = null;
            int tableBits = 0;
            if ((flags & 0x80) != 0)
            {
                tableBits = flags & 7;
                colorTable = new byte[3 * (2 << tableBits)];
                Array.Copy(gif, p, colorTable, 0, colorTable.Length);
                p += colorTable.Length;
            }

            if (firstFrame)
            {
                // Header and screen descriptor without a global table: each frame brings its own.
                Write(new byte[] { (byte)'G', (byte)'I', (byte)'F', (byte)'8', (byte)'9', (byte)'a' });
                Write(new byte[] { (byte)width, (byte)(width >> 8), (byte)height, (byte)(height >> 8), (byte)(tableBits << 4), 0, 0 });
                if (repeat >= 0)
                {
                    Write(new byte[] { 0x21, 0xFF, 11 });
                    Write(System.Text.Encoding.ASCII.GetBytes("NETSCAPE2.0"));
                    Write(new byte[] { 3, 1, (byte)repeat, (byte)(repeat >> 8), 0 });
                }
                firstFrame = false;
            }

            // Skip the extensions of the single-frame file, up to its image descriptor.
            while (gif[p] == 0x21)
            {
                p += 2;
                while (gif[p] != 0) p += gif[p] + 1;
                p++;
            }
            if (gif[p] != 0x2C) return false;

            // Graphic control extension: no disposal, the delay, no transparency.
            Write(new byte[] { 0x21, 0xF9, 4, 0, (byte)delay, (byte)(delay >> 8), 0, 0 });

            // Image descriptor, with the frame's palette moved into a local table.
            byte[] desc = new byte[10];
            Array.Copy(gif, p, desc, 0, 10);
            p += 10;
            int localFlags = desc[9];
            if ((localFlags & 0x80) == 0 && colorTable != null)
                desc[9] = (byte)(0x80 | (localFlags & 0x40) | tableBits);
            Write(desc);
            if ((localFlags & 0x80) != 0)
            {
                int n = 3 * (2 << (localFlags & 7));
                Write(gif, p, n);
                p += n;
            }
            else if (colorTable != null)
            {
                Write(colorTable);
            }

            // LZW minimum code size and data sub-blocks, up to the block terminator.
            int start = p;
            p++;
            while (gif[p] != 0) p += gif[p] + 1;
            p++;
            Write(gif, start, p - start);
            return true;
        }

        /// <summary>
        /// Writes the trailer and closes the file.
        /// </summary>
        public bool Finish()
        {
            if (fs == null) return false;
            fs.WriteByte(0x3B);
            fs.Close();
            fs = null;
            return true;
        }

        private void Write(byte[] b)
        {
            fs.Write(b, 0, b.Length);
        }

        private void Write(byte[] b, int offset, int count)
        {
            fs.Write(b, offset, count);
        }
    }
}
