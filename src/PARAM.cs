using System;

namespace dalsavan
{
    /// <summary>
    /// Parameters of a spectrum processing run (folders, binning zone, geometry, wavelength range).
    /// </summary>
    public struct PARAM
    {
        public string path;
        public string path_calib;
        public int pos_y;
        public int wide_y;
        public double slant;
        public double tilt;
        public double lambda1;
        public double lambda2;
        public double radius;
        public double coef_dark;
    }
}
