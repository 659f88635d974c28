/*
 * Groups every keyword of a 1D spectrum header in one struct. FileIO.readFits_Bess fills it card
 * by card, and FileIO.writeFits_Bess writes each field back as the card of the same name, leaving
 * text fields out when they are empty.
 */
using System;

namespace dalsavan
{
    /// <summary>
    /// Header of a 1D spectrum (BeSS keywords). The wavelength of pixel i (0-based) is
    /// crval1 + (i + 1 - crpix1) * cdelt1.
    /// </summary>
    public struct FITS
    {
        public int bitpix;
        public int naxis;
        public int naxis1;
        public int naxis2;
        public double crval1;
        public double cdelt1;
        /// <summary>
        /// Kept as an integer: readFits_Bess truncates a fractional CRPIX1. Example: crval1 = 4000,
        /// cdelt1 = 0.05 and crpix1 = 1 put pixel 20 at 4000 + (21 - 1) * 0.05 = 4001.0.
        /// </summary>
        public int crpix1;
        public string ctype1;
        public string cunit1;
        public string bunit;
        public string btype;
        public string objname;
        public string objra;
        public string objdec;
        public double objbmag;
        public double objvmag;
        public double objrv;
        public string sptype;
        public string date_obs;
        public double jd_obs;
        public double jd_mid;
        public double jd_hel;
        public double exptime;
        public string exptime2;
        public string observer;
        public string origin;
        public string version;
        public string comment1;
        public string comment2;
        public double longitude;
        public double latitude;
        public double altitude;
        public double resolution;
        public string o_cal;
        public string s_cal;
        public int q_cal;
        public string bss_inst;
        public string bss_site;
        public string bss_resolution;
        public string bss_wave_resolution;
        public string bss_typical_resolution;
        public double bss_vhel;
        public string bss_cosm;
        public string bss_tell;
        public string bss_norm;
        public string bss_ord;
    }
}
