// Stands in for LIBDCRAW, the outside camera RAW decoder wrapper (Libdcraw32 and Libdcraw64 with
// getDLLVersion and fileRaw2Cfa, and the DataInfo it fills) that FileIO uses to read RAW frames as
// an undemosaiced CFA mosaic. Both classes hand the work on to Debian's libraw (package libraw20)
// through its C API.
using System;
using System.Runtime.InteropServices;

namespace LIBDCRAW
{
    /// <summary>
    /// What the decoder reports about a RAW frame.
    /// </summary>
    public struct DataInfo
    {
        public int width;
        public int height;
        public float shutter;       // seconds
        public float iso_speed;
        public char[] make;         // NUL padded
        public char[] model;        // NUL padded
        public uint filters;        // CFA layout, 2 bits per pixel colour (0 R, 1 G, 2 B, 3 G2)
        public long timestamp;      // seconds since 1970-01-01
    }

    public class Libdcraw32
    {
        public int getDLLVersion()
        {
            return LibRaw.Version();
        }

        /// <summary>
        /// Decodes a RAW file into its CFA mosaic (visible area, one sample per photosite, row by
        /// row from the top). Returns 0 on success or a negative libraw error code.
        /// </summary>
        public int fileRaw2Cfa(string filename, ref DataInfo info, out int[] pic)
        {
            return LibRaw.Raw2Cfa(filename, ref info, out pic);
        }
    }

    public class Libdcraw64
    {
        public int getDLLVersion()
        {
            return LibRaw.Version();
        }

        public int fileRaw2Cfa(string filename, ref DataInfo info, out int[] pic)
        {
            return LibRaw.Raw2Cfa(filename, ref info, out pic);
        }
    }

    internal static class LibRaw
    {
        const string LIB = "libraw.so.20";

        [DllImport(LIB)] static extern IntPtr libraw_init(uint flags);
        [DllImport(LIB)] static extern int libraw_open_file(IntPtr lr, [MarshalAs(UnmanagedType.LPStr)] string file);
        [DllImport(LIB)] static extern int libraw_unpack(IntPtr lr);
        [DllImport(LIB)] static extern int libraw_raw2image(IntPtr lr);
        [DllImport(LIB)] static extern void libraw_close(IntPtr lr);
        [DllImport(LIB)] static extern int libraw_versionNumber();
        [DllImport(LIB)] static extern int libraw_get_iheight(IntPtr lr);
        [DllImport(LIB)] static extern int libraw_get_iwidth(IntPtr lr);
        [DllImport(LIB)] static extern IntPtr libraw_get_iparams(IntPtr lr);
        [DllImport(LIB)] static extern IntPtr libraw_get_imgother(IntPtr lr);

        // Offsets in libraw_iparams_t (guard[4], make[64], model[64], software[64], two normalized
        // names [64], four unsigned, int colors, unsigned filters) and in libraw_imgother_t
        // (iso_speed, shutter, aperture, focal_len, time_t timestamp).
        const int IPARAMS_MAKE = 4, IPARAMS_MODEL = 68, IPARAMS_FILTERS = 344;
        const int OTHER_ISO = 0, OTHER_SHUTTER = 4, OTHER_TIMESTAMP = 16;
        const int LIBRAW_UNSPECIFIED_ERROR = -1;

        public static int Version()
        {
            return libraw_versionNumber();
        }

        public static int Raw2Cfa(string filename, ref DataInfo info, out int[] pic)
        {
            pic = null;
            IntPtr lr = libraw_init(0);
            if (lr == IntPtr.Zero) return LIBRAW_UNSPECIFIED_ERROR;
            try
            {
                int res = libraw_open_file(lr, filename);
                if (res != 0) return res;
                res = libraw_unpack(lr);
                if (res != 0) return res;
                // raw2image lays the visible area out as image[row * iwidth + col][colour], only
                // the photosite's own colour being set.
                res = libraw_raw2image(lr);
                if (res != 0) return res;

                int w = libraw_get_iwidth(lr);
                int h = libraw_get_iheight(lr);
                IntPtr image = Marshal.ReadIntPtr(lr);
                if (image == IntPtr.Zero) return LIBRAW_UNSPECIFIED_ERROR;
                short[] quad = new short[4 * w * h];
                Marshal.Copy(image, quad, 0, quad.Length);
                pic = new int[w * h];
                for (int k = 0; k < w * h; k++)
                    pic[k] = (ushort)quad[4 * k] + (ushort)quad[4 * k + 1] + (ushort)quad[4 * k + 2] + (ushort)quad[4 * k + 3];

                IntPtr ip = libraw_get_iparams(lr);
                IntPtr other = libraw_get_imgother(lr);
                info.width = w;
                info.height = h;
                info.make = ReadChars(ip, IPARAMS_MAKE, 64);
                info.model = ReadChars(ip, IPARAMS_MODEL, 64);
                info.filters = (uint)Marshal.ReadInt32(ip, IPARAMS_FILTERS);
                info.iso_speed = ReadFloat(other, OTHER_ISO);
                info.shutter = ReadFloat(other, OTHER_SHUTTER);
                info.timestamp = IntPtr.Size == 8 ? Marshal.ReadInt64(other, OTHER_TIMESTAMP) : Marshal.ReadInt32(other, OTHER_TIMESTAMP);
                return 0;
            }
            finally
            {
                libraw_close(lr);
            }
        }

        static char[] ReadChars(IntPtr p, int offset, int n)
        {
            byte[] b = new byte[n];
            Marshal.Copy(IntPtr.Add(p, offset), b, 0, n);
            // The C string ends at its first NUL; the rest of the array stays NUL.
            char[] c = new char[n];
            for (int i = 0; i < n && b[i] != 0; i++) c[i] = (char)b[i];
            return c;
        }

        static float ReadFloat(IntPtr p, int offset)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(p, offset)), 0);
        }
    }
}
