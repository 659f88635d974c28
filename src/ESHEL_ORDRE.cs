using System;

namespace dalsavan
{
    /// <summary>
    /// One echelle order: its track on the image, extraction range and wavelength calibration.
    /// flag is 1 when the order is found, 2 when it is traced.
    /// </summary>
    public struct ORDRE
    {
        public int flag;
        public int pos_y;
        public int min_x;
        public int max_x;
        public double slant;
        public double[] poly_order;     // trace y(x) of the order
        public double rms_order;
        public double[] a;              // wavelength polynomial lambda(x)
        public double[] position_lines;
        public int nb_lines;
        public double rms_calib_spec;
        public double central_lambda;
        public double disp;
        public double fwhm;
    }

    /// <summary>
    /// Reduction parameters of the eShel spectrograph (setup window values and fixed defaults).
    /// </summary>
    public struct ESHEL
    {
        public int imax;
        public int jmax;
        public int sh;
        public int sb;
        public int spline_degre;
        public int calib_degre;
        public double coef_sigma;
        public int iter_sigma;
        public double delta_pos_x;
        public int crop_y;
        public int bordure;
        public bool bin_opt;
        public bool median_filter;
        public int median_filter_kernel_size;
        public bool sum_before;
        public bool compute_order_mergin;
        public bool smooth_blaze;
        public int min_order;
        public int max_order;
        public int wide_y;
        public int box_search;
        public int nb_iter;
        public int ordre_ref;
        public int ordre_ref_y;
        public double lambda1;
        public double lambda2;
        public double lambda3;
        public int ordre1;
        public int ordre2;
        public int ordre3;
        public int cosmic_ray;
        public double resolution;
        public double opt_coef;
        public double gain;
        public double RON;
        public bool test3;
        public double lambda_ref;
        public double thar_ref_x;
        public double seuil_ordre;
        public double alpha;
        public double gamma;
        public double m;
        public double pixel;
        public double focale;
    }
}
