using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// FITS reading and writing of spectra (BeSS keywords) for the windows and processings.
    /// It is FileIO's FITS code: readFits_Bess, writeFits_Bess(nom, data, header) and the
    /// spectre[n, 2] buffer come from FileIO; the members below write from memory.
    /// </summary>
    class FitsUtil : FileIO
    {
        /// <summary>
        /// Writes spectre (column 1, the values) as a BeSS FITS file with header.
        /// Returns 0 on success, -1 on error.
        /// </summary>
        public int writeFits_Bess(string nom, FITS header)
        {
            int n = spectre.GetLength(0);
            float[] data = new float[n];
            for (int i = 0; i < n; i++)
                data[i] = (float)spectre[i, 1];
            return writeFits_Bess(nom, data, header);
        }

        /// <summary>
        /// Writes the profile profil[n, 2] (wavelength, value) as chemin + nom + Global.FITS with
        /// header. The wavelength scale is taken from the profile: CRVAL1 its first wavelength,
        /// CDELT1 the mean step, CRPIX1 = 1.
        /// </summary>
        public bool WriteMemory2BeSS(double[,] profil, string chemin, string nom, FITS header)
        {
            int n = profil.GetLength(0);
            header.bitpix = -32;
            header.naxis = 1;
            header.naxis1 = n;
            header.naxis2 = 0;
            header.crpix1 = 1;
            header.crval1 = profil[0, 0];
            header.cdelt1 = (profil[n - 1, 0] - profil[0, 0]) / (n - 1);
            float[] data = new float[n];
            for (int i = 0; i < n; i++)
                data[i] = (float)profil[i, 1];
            return writeFits_Bess(chemin + nom + Global.FITS, data, header) == 0;
        }

        /// <summary>
        /// Writes the image jf (nx * ny pixels, row by row) as a 16-bit FITS image.
        /// Returns 0 on success, -1 on error.
        /// </summary>
        public int writeFits(string path, short[] jf, int nx, int ny)
        {
            IMAGE p = new IMAGE();
            p.imax = nx;
            p.jmax = ny;
            p.pic = new int[nx * ny];
            for (int i = 0; i < nx * ny; i++)
                p.pic[i] = jf[i];
            FITS_2D header = new FITS_2D();
            header.bscale = 1.0;
            header.bin1 = 1;
            header.bin2 = 1;
            header.date_obs = "";
            header.date_end = "";
            header.objname = "";
            header.observer = "";
            header.telescop = "";
            header.swcreate = "";
            header.sitename = "";
            header.sitelong = "";
            header.sitelat = "";
            header.siteelev = "";
            header.comment1 = "";
            header.comment2 = "";
            return writeFits16(path, p, header, false) ? 0 : -1;
        }
    }
}
