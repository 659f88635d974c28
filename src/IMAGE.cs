using System;

namespace dalsavan
{
    /// <summary>
    /// An image in memory: pixels row by row (pic[i + j * imax]), its size, the date and
    /// exposure read from its header, and the display thresholds.
    /// </summary>
    public struct IMAGE
    {
        public int[] pic;
        public int imax;
        public int jmax;
        public string date;
        public double jd;
        public double exposure;
        public int sh;      // seuil haut d'affichage
        public int sb;      // seuil bas d'affichage
    }
}
