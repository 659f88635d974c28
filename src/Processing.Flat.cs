using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// Flat-field of the Master tab: the flat of ComputeFlat (whole-image median, the slit row
        /// of param not used), then, with the column gain option, the column gain correction of
        /// rectify_flat over rows ymin..ymax, the spectrum being tilted by tilt degrees about the
        /// middle column.
        /// </summary>
        public bool ComputeFlat(string nom_in, string nom_dark, string nom_offset, string nom_out, int nombre, PARAM param,
            ref FITS_2D header, bool flag_crop, bool gain_colonne, int ymin, int ymax, double tilt, TextBox txtOut)
        {
            if (!ComputeFlat(nom_in, nom_dark, nom_offset, nom_out, nombre, ref header, txtOut))
                return false;
            if (!gain_colonne)
                return true;
            FileIO fileio = new FileIO();
            IMAGE img;
            img.pic = null; img.date = null; img.imax = 0; img.jmax = 0; img.jd = 0.0; img.exposure = 0.0; img.sh = 4095; img.sb = 0;
            if (!fileio.LoadImage(nom_out + Global.FITS, ref img, ref header))
                return false;
            if (!rectify_flat(ref img, img.imax / 2, tilt, 1, img.imax, ymin, ymax))
                return false;
            return fileio.writeFits32(nom_out + Global.FITS, img, header);
        }
    }
}
