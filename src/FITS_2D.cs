using System;

namespace dalsavan
{
    /// <summary>
    /// Header of a 2D FITS image, one field per keyword kept by the readers and writers of FileIO.
    /// </summary>
    public struct FITS_2D
    {
        public int naxis;
        public int naxis1;
        public int naxis2;
        public int bitpix;
        public double bscale;
        public double bzero;
        public int bin1;
        public int bin2;
        public double exptime;
        public string date_obs;
        public string date_end;
        public string objname;
        public string observer;
        public string telescop;
        public string swcreate;
        public string sitename;
        public string sitelong;
        public string sitelat;
        public string siteelev;
        public string comment1;
        public string comment2;
    }
}
