/*
 * Extracts one-dimensional profiles from two-dimensional spectral images, measures lines in them,
 * and turns measured line positions into wavelength calibrations. The image methods (l_add,
 * l_noise, l_median) collapse a band of rows in each column into a profile array. Their file
 * wrappers load a FITS image into an IMAGE and save the profile as .dat. The line finders share
 * one window convention: 1-based inclusive bounds, swapped if reversed, widened to at least five
 * pixels and pulled back inside the array. They then run either a pixel extremum search or a
 * Gaussian fit through MipsParaFit. The calibration methods chain a coarse extremum search with a
 * Gaussian fit, then pass a wavelength polynomial to pic2data3, where a zero taille_finale is
 * replaced by the output length so later spectra keep that length.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace dalsavan
{
    partial class Processing
    {
        // composante poids suivant l'axe X (dispersion) en utilisant la zone centrale y de l'image 2D
        public void compo_poids(double[,] profil, int nbprofil, ref double[] weigth)
        {
            // profil is indexed [profile, spatial], so its total element count divided by nbprofil
            // gives the spatial length.
            int sizespat = profil.Length / nbprofil;
            // y1..y2-1 is the central half of the spatial axis; for sizespat = 100 this gives y1 =
            // 25, y2 = 75, so 50 rows are summed.
            int y1 = sizespat / 2 - (int)(0.25 * sizespat);
            int y2 = sizespat / 2 + (int)(0.25 * sizespat);
            double[] mean = new double[nbprofil];

            double sum = 0.0;
            for (int i = 0; i < nbprofil; i++)
            {
                double s = 0;
                for (int j = y1; j < y2; j++)
                {
	                s += profil[i, j];
                }
	            mean[i] = s;
                // sum is the flux of every profile over the central band, used below so the
                // weights first add up to 1.
                sum += mean[i];
            }
            // on le normalise
            double maxi = -10000.0;
            for (int i = 0; i < nbprofil; i++)
            {
                // If sum is zero, the weights become infinite or NaN.
                mean[i] /= sum;
                weigth[i] = mean[i];
                // maxi starts at -10000, far below any normalised weight, so the first profile
                // always sets it.
                if (mean[i] > maxi)
                    maxi = mean[i];
            }
            // on divise par la valeur max
            for (int i = 0; i < nbprofil; i++)
                weigth[i] /= maxi;
        }

        public void get_profil_mean_mediane(double[,] profil, int nbprofil, ref double[] mean, ref double[] mediane)
        {
            // Same central-half band as compo_poids, so both methods measure the same rows.
            int sizespat = profil.Length / nbprofil;
            int y1 = sizespat / 2 - (int)(0.25 * sizespat);
            int y2 = sizespat / 2 + (int)(0.25 * sizespat);

            for (int i = 0; i < nbprofil; i++)
            {
                double s = 0.0;
                for (int j = y1; j < y2; j++)
                {
                    s += profil[i, j];
                }
                // Sums rows y1..y2-1 and divides by y2 - y1 + 1; for sizespat = 100 that is 50
                // rows over 51.
                mean[i] = s / (y2 - y1 + 1);
            }

            // One buffer is reused for every profile, because hmedian receives it by ref and each
            // iteration overwrites all sizespat entries first.
            double[] spatialprofil = new double[sizespat];
            for (int i = 0; i < nbprofil; i++)
            {
                for (int j = 0; j < sizespat; j++)
                    spatialprofil[j] = profil[i, j];
                // Unlike the mean, the median covers the full spatial length, not only the central
                // band.
                mediane[i] = hmedian(ref spatialprofil);
            }
        }

        // égalise les profils spatiaux afin d'avoir flux identique en chaque point spatial
        public void egalise_profil(double[,] profil, int nbprofil)
        {
            int sizespat = profil.Length / nbprofil;
            // mean_all ends as the total flux divided by nbprofil, which is the average spatial
            // sum of one profile.
            double mean_all = 0.0;
            for (int i = 0; i < sizespat; i++)
            {
                for (int j = 0; j < nbprofil; j++)
                    mean_all += profil[j,i];
            }
            mean_all /= nbprofil;

            for (int i = 0; i < nbprofil; i++)
            {
                double mean_spa = 0.0;
                for (int j = 0; j < sizespat; j++)
                {
                    mean_spa += profil[i, j];
                }
                // Scales each profile so that its spatial sum equals mean_all; a profile that sums
                // to zero gets an infinite or NaN factor.
                double c = mean_all / mean_spa;
                for (int j = 0; j < sizespat; j++)
                {
                    profil[i, j] *= c;
                }
            }
        }

        // profil en addition dans l'axe dispersion

        public void l_add(IMAGE p, ref double[] profil, int y1, int y2)
        {
            // y1 and y2 may be given in either order; after the swap y1 <= y2.
            if (y1 > y2) {
		        int b = y1;
		        y1 = y2;
		        y2 = b;
	        }

            // pic is row-major with width imax, so pixel (x, y) sits at x + y * imax.
            for (int x = 0; x < p.imax; x ++)
	        {
		        double val = 0.0;
		        // Rows run from zero-based y1-1 to y2-2, so 1-based rows y1..y2-1 are summed; y1 =
		        // 10, y2 = 20 adds ten rows. y1 must be at least 1.
		        for (int y = y1 - 1; y < y2 - 1; y ++)
                    val += p.pic[x + y * p.imax];
		        profil[x] = val;
	        }
        }

        // profil en bruit dans l'axe dispersion

        public void l_noise(IMAGE p, ref double[] profil, int y1, int y2)
        {
            // Same row range and ordering rules as the summing l_add.
            if (y1 > y2)
            {
                int b = y1;
                y1 = y2;
                y2 = b;
            }
            for (int x = 0; x < p.imax; x++)
            {
                double val = 0.0;
                int n = 0;
                for (int y = y1 - 1; y < y2 - 1; y++)
                {
                    val += (double)p.pic[x + y * p.imax];
                    n++;
                }
                // The first pass gives the mean, and the second pass sums squared deviations from
                // it.
                double mean = (val / n);

                val = 0.0;
                for (int y = y1 - 1; y < y2 - 1; y++)
                    val += Math.Pow(((double)p.pic[x + y * p.imax] - mean), 2);
                // Dividing by n - 1 gives the sample standard deviation, so at least two rows (y2
                // - y1 >= 2) are needed for a finite value.
                double v = (val / (n - 1));

                profil[x] = Math.Sqrt(v);
            }
        }

        // calcul le profil en addition d'une image et le sauve dans un fichier

        public bool l_add(string path, string nom_image, string nom_profil, int y1, int y2)
        {
            // Builds the FITS name as path + nom_image + Global.FITS, with no separator added, so
            // path must end in its own separator.
            FileIO lire_image = new FileIO();
            string nomt = path + nom_image + Global.FITS;

            IMAGE p;
            // Every IMAGE field is assigned before the struct is passed by ref, as C# requires for
            // a local struct; sh and sb start at 4095 and 0.
            p.pic = null;
            p.date = null;
            p.imax = 0;
            p.jmax = 0;
            p.jd = 0.0;
            p.exposure = 0.0;
            p.sh = (int)4095;
            p.sb = (int)0;

            // Loading also fills the class-level header_tmp, which other methods of the class may
            // read afterwards.
            if (! lire_image.LoadImage(nomt, ref p, ref header_tmp))
                return false;

            // The profile has one value per column, so its length follows the loaded image width.
            double[] profil = new double[p.imax];

            this.l_add(p, ref profil, y1, y2);
            nomt = path + nom_profil + ".dat";
            // Returns false on a failed load or save and true only after both succeed.
            if (! lire_image.SauveRawSpec(nomt, profil))
                return false;

            return true;
        }

        // calcul un profil de bruit dans le cas d'images de flat field

        public bool l_noise(string path, string nom_image, string nom_profil, int y1, int y2)
        {
            // Mirrors the summing l_add wrapper but writes the per-column standard deviation
            // instead of the sum.
            FileIO lire_image = new FileIO();
            string nomt = path + nom_image + Global.FITS;

            IMAGE p;
            p.pic = null;
            p.date = null;
            p.imax = 0;
            p.jmax = 0;
            p.jd = 0.0;
            p.exposure = 0.0;
            p.sh = (int)4095;
            p.sb = (int)0;

            if (!lire_image.LoadImage(nomt, ref p, ref header_tmp))
                return false;

            double[] profil = new double[p.imax];
            this.l_noise(p, ref profil, y1, y2);
            nomt = path + nom_profil + ".dat";
            if ( !lire_image.SauveRawSpec(nomt, profil))
                return false;

            return true;
        }

        // profil en médiane dans l'axe dispersion

        public void l_median(IMAGE p, ref double[] profil, int y1, int y2)
        {
            if (y1 > y2) {
		        int b = y1;
		        y1 = y2;
		        y2 = b;
	        }

            // tt is allocated once and reused for every column; the loop writes indices 0..y2-y1-1
            // from rows y1-1..y2-2.
            int[] tt = new int[y2 - y1 + 1];
            for (int x = 0; x < p.imax; x++)
            {
                for (int y = y1 - 1; y < y2 - 1; y++)
                    tt[y - y1 + 1] = (int) p.pic[x + y * p.imax];
	            profil[x] = (double) hmedian(ref tt);
            }

        }

        
        //  etend le profil en utilisant norme comme valeur maxi
        public void l_expand(double[] profil, ref IMAGE p, int norme)
        {
            double val = 0.0;
            for (int x = 0; x < p.imax; x++)
                val += profil[x];

            // fact = norme * imax / sum, so each row's average becomes norme; for profil {1, 3},
            // imax 2 and norme 100, fact is 50 and the row is 50, 150.
            double fact = (double)norme / val * (double)p.imax;
            for (int x = 0; x < p.imax; x++)
            {
                for (int y = 0; y < p.jmax; y++)
                {
                    // Every row of the image gets the same scaled profile, truncated to int.
                    p.pic[x + y * p.imax] = (int)(fact * profil[x]);
                }
            }
        }

        //  cherchelaposition du minimum de pixel pour une raie en absorption
        public void line_pos_absorption0(double[] profil, int x1, int x2, ref int position)
        {
            int n,m;
            // All line finders take x1 and x2 as 1-based inclusive pixel numbers.
            if (x1 > x2)
	        {
                m = x1;
		        x1 = x2;
		        x2 = m;        
            }

            // A window narrower than five pixels is re-centred on its midpoint; x1 = 20, x2 = 21
            // becomes 18..22.
            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
		        x1 = m - 2;
		        x2 = m + 2;
            }

            // Windows that start before pixel 1 become 1..6, and those running past the end become
            // Length-5..Length, so the window always fits the array.
            if (x1 < 1)
	        {
		        x1 = 1;
		        x2 = x1 + 5;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        x1 = x2 - 5;
            }


            // position is only written when a pixel beats mini, so values above 1e11 leave the
            // caller's position unchanged.
            double mini = 1e11;
            for (n = x1 - 1; n < x2; n++)
	        {
		        if (profil[n] < mini)
		        {
		            // position is reported 1-based, one more than the array index n.
		            position = n + 1;
		            mini = profil[n];
                }
            }
        }

        //  cherchelaposition du maximum de pixel pour une raie en emission
        public void line_pos_emission(double[] profil, int x1, int x2, ref int position)
        {
            int size, n, m;
            if (x1 > x2)
            {
                m = x1;
                x1 = x2;
                x2 = m;
            }

	        // size is taken before the five-pixel widening, and the edge clamps below reuse it
	        // instead of a fixed width of five.
	        size = (x2 - x1) + 1;

            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
                x1 = m - 2;
                x2 = m + 2;
            }

            if (x1 < 1)
	        {
		        x1 = 1;
		        // Near the start the window becomes 1..size; for x1 = -3, x2 = 4 (size 8) it
		        // becomes 1..8.
		        x2 = size;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        // Near the end x1 = Length - size, so the scan starts at index Length - size - 1.
		        x1 = profil.Length - size;
            }


            // Ties keep the first pixel reached, so the lowest-indexed maximum wins.
            double maxi = -1.032768e6;
            for (n = x1 - 1; n < x2; n++)
            {
                if (profil[n] > maxi)
                {
                    position = n + 1;
                    maxi = profil[n];
                }
            }
        }

        //  cherche la position du centre et la largeur à mi-hauteur d'une raie en absorption avec x1 et x2 definis par l'utilisateur
        public void line_pos_absorption(double[] profil, int x1, int x2, ref double psf_fwhmx, ref double psf_posx)
        {
            int n, size, m, j;
            double psf_pixx, a, ecart;
            // profil_mod holds the window copied from index 0, so fitted positions are relative to
            // the window start.
            double[] profil_mod = new double[profil.Length]; // simule un profil en emission
            double[] p = new double[4];
	        ecart = 0.0;

            if (x1 > x2)
	        {
                m = x1;
		        x1 = x2;
		        x2 = m;        
            }

            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
		        x1 = m - 2;
		        x2 = m + 2;
            }

            if (x1 < 1)
	        {
                x1 = 1;
		        x2 = x1 + 5;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        x1 = x2 - 5;
            }


	        m = 0;
            // r is the mean of the two window edge pixels, used as the local continuum level.
            double r = (profil[x1 - 1] + profil[x2 - 1]) / 2;
            for (n = x1 - 1; n < x2; n++)
            {
                // Each value becomes 2.2r - profil[n], turning a dip into a peak on a positive
                // pedestal; edges at 100 and a core at 60 become 120 and 160.
                profil_mod[m] = r - profil[n] + 1.2 * r; // transforme le profil d'absorption en profil d'emission
                m++;
            }

	        size = x2 - x1 + 1;
	        // Initial guesses for the Gaussian model p[0]*exp(-(x-p[1])^2/p[2]) + p[3]: the
	        // brightest pixel's value and its window index.
	        p[0] = -32000.0;
	        p[1] = 0.0;
	        for (n = 0; n < size; n++)    // trouve la position du maximum de pixel dans le profil en emission
	        {
	            if (profil_mod[n] > p[0])
		        {
        		    p[0] = profil_mod[n];
		            p[1] = (double)n;
                }
	        }

            // The starting width parameter is 3 here and 4 in the emission fits.
            p[2] = 3.0;
            p[3] = (profil_mod[0] + profil_mod[size - 1]) / 2.0;

            // The amplitude guess is the peak height above the mean of the two window edges.
            p[0] = p[0] - p[3];
            // This loop runs exactly once, so MipsParaFit is called once.
            for (j = 0; j < 1; j++)
	        {
		        MipsParaFit(size, profil_mod, p, ref ecart);
            }


            a = Math.Sqrt(p[2]) * 1.0;
            // For exp(-x^2/p[2]) the FWHM equals 2*sqrt(ln 2)*sqrt(p[2]), which is
            // 1.665109*sqrt(p[2]).
            double psf_fwhmx2 = 1.665109 * a;
            // p[1] is a zero-based window index and the window starts at index x1-1, so p[1] + x1
            // is the 1-based centre; p[1] = 3 with x1 = 10 gives 13.
            psf_pixx = p[1] + x1;
            psf_fwhmx = psf_fwhmx2;
            psf_posx = psf_pixx;
        }


        // calcul la largeur équivalente dans le profil
        public  void equivalent_width(double[] profil, int x1, int x2, double dlambda, ref double ew)
        {
            int n,m;
            if (x1 > x2)
            {
                m = x1;
                x1 = x2;
                x2 = m;
	        }
            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
                x1 = m - 2;
                x2 = m + 2;
            }

            if (x1 < 1)
	        {
		        x1 = 1;
		        x2 = x1 + 5;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        x1 = x2 - 5;
            }

            // p1 and p2 are the zero-based ends of the window; the loop below covers p1..p2-1,
            // leaving out the last pixel.
            int p1 = x1 - 1;
            int p2 = x2 - 1;
            double fcont1 = profil[p1];
            double fcont2 = profil[p2];

            double area = 0.0;
            double fcont = 0.0;
            double fflux = 0.0;
            for (n = p1; n < p2; n++)
            {
                // The continuum is taken as 1, so the profile must already be normalised to its
                // continuum.
                fcont = 1.0; // on normalise le continu
                fflux = profil[n];
                // Each pixel adds its depth below 1; for x1 = 10, x2 = 14 and four pixels at 0.8,
                // area is 0.8, and dlambda 0.5 gives ew 0.4.
                area += (fcont - fflux) / fcont;
            }

            ew = area * dlambda;
        }

        // calcul le rapport S/B dans le spectre 1D, x1 et x2 sont donnés par l'utilisateur
        public void compute_snr(double[] profil, int x1, int x2, ref double snr, ref double snr2, ref double snr3, ref double sum, ref double average, ref double median, ref double std, ref double max, ref double min)
        {
            int n, m, p;
            if (x1 > x2)
            {
                m = x1;
		        x1 = x2;
                x2 = m;
	        }

            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
		        x1 = m - 2;
                x2 = m + 2;
            }

            // x1 >= 3 and x2 <= Length - 2 keep n - 2 and n + 2 inside the array in the
            // second-difference loop near the end.
            if (x1 < 3)
                x1 = 3;

	        if (x2 > profil.Length - 2)
                x2 = profil.Length - 2;

            int p1 = x1 - 1;
            int p2 = x2 - 1;
	        // p is at least 1, so spectre and the fit arrays are never empty even when p2 <= p1.
	        p = Math.Max(p2 - p1, 1);
            double[] spectre = new double[p];

            double v, va = 0.0;
            double vb = 0.0;
            // mini and maxi start at plus and minus 100000, so values outside that range on every
            // pixel leave them at those start values.
            double mini = 100000.0;
            double maxi = -100000.0;
	        m = 0;
            // The statistics cover 0-based pixels p1..p2-1. Every entry of spectre is filled
            // before the median.
            for (n = p1; n < p2; n++)
            {
                v = profil[n];
                va += v;
                vb += v * v;
                spectre[m] = v;
                if (v > maxi)
                    maxi = v;
                if (v < mini)
                    mini = v;
                m++;
            }
	        // When the range is empty, m is forced to 1 so the divisions give zero instead of NaN.
	        if (m == 0)
		        m = 1;
	        double f = ((double) va / (double) m);
	        // Population standard deviation from the sum of squares; Math.Abs guards the tiny
	        // negatives that rounding can produce.
	        double std1 = Math.Sqrt(Math.Abs(vb / (double) m - f * f));

	        // snr is mean over standard deviation of the raw pixels, so a sloping continuum lowers
	        // it.
	        if (std1 != 0)
                snr = f / std1;
	        else
                snr = 0.0;

            sum = va;
            average = f;
            median = hmedian(ref spectre);
            std = std1;
            max = maxi;
            min = mini;


	        // correction du continuum seulement les 3 premiers degrés
	        MathLib ma = new MathLib();

	        // ndeg = 1 fits a straight line, so only coefficients[0] and coefficients[1] are used
	        // below.
	        int ndeg = 1;
	        double[] coefficients = new double[]{ 0, 0, 0, 0, 0 };

	        double[] yd = new double[m];
	        double[] xd = new double[m];
	        double[] weights = new double[m];
	        m = 0;
            for (n = p1; n < p2; n++)
	        {
		        // x runs from 0 at p1, and the detrending loop below uses the same counter so the
		        // line is evaluated at matching points.
		        xd[m] = m;
		        yd[m] = profil[n];
		        weights[m] = 1.0;
		        m++;
	        }
            double eqm = 0.0;
            ma.fitPoly(m, ndeg, xd, yd, weights, coefficients, ref eqm);

            // suppression du continuum
            va = 0.0;
            vb = 0;
            m = 0;
            for (n = p1; n < p2; n++)
            {
                // Subtracts the fitted line and adds back the raw mean f, so snr2 keeps the signal
                // level but loses the slope from its noise.
                v = profil[n] - ((m * coefficients[1]) + coefficients[0]) + f;
                va += v;
                vb += v * v;
                m++;
            }
	        if ( m == 0)
		        m = 1;
	        f = ((double) va / (double) m);
	        std1 = Math.Sqrt(Math.Abs(vb / (double) m - f * f));

	        if (std1 != 0)
                snr2 = f / std1;
	        else
                snr2 = 0.0;

        	// valeur moyenne du véritable flux

            double med = median;

	        m = 0;
	        double pd;
            for (n = p1; n < p2; n++)
            {
                // |2f[n] - f[n-2] - f[n+2]| cancels any locally linear trend, so what remains
                // mostly reflects pixel-to-pixel noise.
                pd = Math.Abs(2.0 * profil[n] - profil[n - 2] - profil[n + 2]);
        	    spectre[m] = pd;
                m++;
	        }

            // calcul du bruit pour le snr3
	        double s = 1.482602 / Math.Sqrt(6.0) * hmedian(ref spectre);
	        // A zero noise estimate gives an infinite snr3.
	        snr3 = med / s;
        }

        //  cherche le sommet d'une raie d'émission 1D et son FWHM
        public void line_pos(double[] profil, int x1, int x2, ref double psf_fwhmx, ref double psf_posx)
        {
            int n, size, m, j;
            double psf_pixx, a, ecart;
            // Same window convention as the other finders, but the window is fitted as emission
            // without inversion.
            double[] profil2 = new double[profil.Length];
            double[] p = new double[4];
	        ecart = 0.0;

            if (x1 > x2)
            {
                m = x1;
		        x1 = x2;
		        x2 = m;
	        }

            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
		        x1 = m - 2;
		        x2 = m + 2;
            }

            if (x1 < 1)
	        {
		        x1 = 1;
		        x2 = x1 + 5;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        x1 = x2 - 5;
            }


	        m = 0;
            for (n = x1 - 1; n < x2; n++)
            {
                profil2[m] = profil[n];
                m++;
            }

	        size = x2 - x1 + 1;
	        p[0] = -32000.0;
	        p[1] = 0.0;
	        for (n = 0; n < size; n++)
	        {
		        if (profil2[n] > p[0])
		        {
		            p[0] = profil2[n];
		            p[1] = (double)n;
                }
	        }

            // Starting width parameter 4 corresponds to an initial FWHM of about 3.3 pixels.
            p[2] = 4.0;
            p[3] = (profil2[0] + profil2[size - 1]) / 2.0;

            p[0] = p[0] - p[3];
            for (j = 0; j < 1; j++)
	        {
		        MipsParaFit(size, profil2, p, ref ecart);
            }

            a = Math.Sqrt(p[2]) * 1.0;
            double psf_fwhmx2 = 1.665109 * a;
            // Converts the zero-based window index back to a 1-based pixel position, as in
            // line_pos_absorption.
            psf_pixx = p[1] + x1;
            psf_fwhmx = psf_fwhmx2;
            psf_posx = psf_pixx;
        }

        //   cherche le centre d'une raie d'émission avec le maxi, le background et la FWHM
        public void line_pos(double[] profil, int x1, int x2, ref double psf_fwhmx, ref double psf_posx, ref double psf_max, ref double psf_background)
        {
            int n, size, m, j;
            double ecart;
            // Same fit as the shorter line_pos overload, but it also returns the fitted amplitude
            // and background.
            double[] profil2 = new double[profil.Length];
            double[] p = new double[4];
	        ecart = 0.0;

            if (x1 > x2)
            {
                m = x1;
		        x1 = x2;
		        x2 = m;
	        }

            if (x2 - x1 + 1 < 5)
            {
                m = ((x2 + x1) / 2);
		        x1 = m - 2;
		        x2 = m + 2;
            }

            if (x1 < 1)
	        {
		        x1 = 1;
		        x2 = x1 + 5;
            }

            if (x2 > profil.Length)
	        {
	            x2 = profil.Length;
		        x1 = x2 - 5;
            }


	        m = 0;
            for (n = x1 - 1; n < x2; n++)
            {
                profil2[m] = profil[n];
                m++;
            }

	        size = x2 - x1 + 1;
	        p[0] = -32000.0;
	        p[1] = 0.0;
	        for (n = 0; n < size; n++)
	        {
		        if (profil2[n] > p[0])
		        {
		            p[0] = profil2[n];
		            p[1] = (double)n;
                }
	        }

            p[2] = 4.0;
            p[3] = (profil2[0] + profil2[size - 1]) / 2.0;

            p[0] = p[0] - p[3];
            for (j = 0; j < 1; j++)
	        {
		        MipsParaFit(size, profil2, p, ref ecart);
            }


            double aa, fwhm, mypos;
            aa = Math.Sqrt(p[2]) * 1.0;
            fwhm = 1.665109 * aa;
            mypos = p[1] + x1;
            psf_fwhmx = fwhm;
            psf_posx = mypos;
            // psf_max is the fitted amplitude above the background, not the peak value, and
            // psf_background is the fitted constant p[3].
            psf_max = p[0];
            psf_background = p[3];
        }

        // fit un profil gaussien à une raie d'émission dont on connais les contours

        private void MipsParaFit(int n, double[] y, double[] p, ref double ecart)
        {
	        // p holds amplitude, centre, width parameter and background, in that order; it is
	        // refined in place and also serves as the starting guess.
	        int i, j, k;
	        double s = 0.0, t, rms;
            double f, amp, dl, dld, f1, f2, ap;
	        double[] dd = new double[4];

            // ecart starts at 1 and is later set to the root mean square of the residuals, using n
            // - 4 degrees of freedom.
            ecart = 1.0;
	        double d = 4.0;
	        double epsc = 0.005;
	        double dx = 0.5;
	        int ifitmax = 250;

	        // dd holds one relative step per parameter, starting at 0.5, so the first trial moves
	        // a parameter to half its value.
	        for (j=0; j < d; j++)
		        dd[j] = dx;

	        k = 0;
	        t = 1.0e10;

	        while (true)
	        {
		        // Coordinate descent: each parameter in turn is moved to f * (1 - dd[j]) until a
		        // trial no longer increases the squared error.
		        for (j=0; j < d; j++)
		        {
			        f = p[j];

                    while (true)
			        {
				        s = 0.0;
				        for (i=0; i < n; i ++)
				        {
					        ap = i;
					        // The fit stops at once if the width parameter falls below 0.05,
					        // leaving p as it is at that moment.
					        if (p[2] < 0.05)
						        return;
					        amp = p[0] * Math.Exp(- (ap - p[1]) * (ap - p[1]) / p[2]) + p[3];
					        s += (y[i] - amp) * (y[i] - amp);
				        }
				        f1 = s;

				        // A parameter that is zero cannot move, since f * (1 - dd) stays zero; f2
				        // then equals f1 and the loop moves on.
				        p[j] = f * (1.0 - dd[j]);
				        s = 0.0;
				        for (i=0; i < n; i ++)
				        {
					        dl = i;
					        if (p[2] < 0.05)
						        return;
					        amp = p[0] * Math.Exp(- (dl - p[1]) * (dl - p[1]) / p[2]) + p[3];
					        s += (y[i] - amp) * (y[i] - amp);
				        }
                        rms = Math.Sqrt(s / (n - d));
				        ecart = rms;
				        f2 = s;
				        // A worse trial restores p[j] and flips and halves the step; a better one
				        // keeps the move, grows the step by 1.2 and breaks out.
				        if (f2 > f1)
					        dd[j] = - dd[j] / 2.0;
				        if (f2 < f1)
					        dd[j] = dd[j] * 1.2;
				        if (f2 > f1)
					        p[j] = f;
                        if (f2 <= f1)
                            break;
			        }
		        }

		        k ++;

		        // Stops after 250 full sweeps, on an exact fit, or when the squared error changes
		        // by less than 0.5 percent between sweeps.
		        if (k == ifitmax)
			        return;

                if (s == 0)
                    return;

                // t starts at 1e10, so the first sweep can only stop here if s is close to 1e10.
                dld = Math.Abs(t - s) / s;
		        if (dld < epsc)
			        return;

		        t = s;
	        }
        }

        // calibration en longueur d'onde avec 150 l/mm en utilisant la raie du NEON à 5852.488 A et sa position approchée, le degré de la polynome est supposé 4
        public void  l_calib_free_150(double[] etoile, double[] neon, double pixel_size, double pos_first_line, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol)
        {
            double psf_fwhmx = 0.0;
            double psf_posx = 0.0;
            double x;
            int index_posx;
            int x1;
            int x2;
            int position = 0;

            // A pixel size of zero defaults to 9; xpixsize scales linearly with it, giving 2.8 at
            // 9.
            if (pixel_size == 0)
	            pixel_size = 9.0;

            // positionnne les raies en longueur d'onde, axe X
            double xpixsize = 2.8 * pixel_size / 9.0;


            double[] p = new double[5];
        	// p[4] is forced to zero, so a4 is not passed to pic2data3 here.
        	p[4] = 0.0;
	        p[3] = a3;
	        p[2] = a2;
	        p[1] = a1;
	        p[0] = a0;

            double posx = 0.0;


            // calibration avec la raie d'emission du NEON
            x = pos_first_line;
            // First pass: brightest neon pixel within six pixels of the approximate position;
            // second pass: Gaussian fit centred on that pixel.
            x1 = (int)(x - 6);
            x2 = (int)(x + 6);

            line_pos_emission(neon, x1, x2, ref position);
            index_posx = (int)(position);
            x1 = (int)(index_posx - 6);
            x2 = (int)(index_posx + 6);
            line_pos(neon, x1, x2, ref psf_fwhmx, ref psf_posx);
            // posx receives the fitted FWHM, not the position, and is what compute_resolution gets
            // below.
            posx = psf_fwhmx;


            double xdeb = 0.0;

            // The neon line's fitted position psf_posx is anchored to 5852.488, and a0 is passed
            // plus one; xdeb receives a value that this method does not use.
            pic2data3(etoile, ref resultat, p[4], p[3], p[2], p[1], 5852.488, psf_posx, p[0] + 1.0, xpixsize, flag_interpol, ref xdeb);

            // p's elements went to pic2data3 by value, so a3..a0 come back as they were passed in.
            a3 = p[3];
            a2 = p[2];
            a1 = p[1];
            a0 = p[0];

            // calcul le pouvoir de résolution

	        compute_resolution(a4, a3, a2, a1, p[0], 0.0, posx, etoile.Length, ref resolution);
        }

        // calibration en longueur d'onde avec 150 l/mm sans spectre de référence et sans lambda central, le degré de la polynome est supposé 4
        public void l_calib_free_raw(double[] etoile, double pixel_size, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale)
        {
            if (pixel_size == 0)
                pixel_size = 9.0;

            // positionne les raies en longueur d'onde, axe X
            double xpixsize = a1 / 2.0;

            double lambda_first_line = 1.0;
            // posx is the polynomial evaluated at 1, which is simply a4 + a3 + a2 + a1 + a0.
            double posx = a4 * lambda_first_line * lambda_first_line * lambda_first_line * lambda_first_line +
                          a3 * lambda_first_line * lambda_first_line * lambda_first_line +
                          a2 * lambda_first_line * lambda_first_line + 
                          a1 * lambda_first_line +
                          a0 ;

            double[] p = new double[5];
            p[4] = a4;
            p[3] = a3;
            p[2] = a2;
            p[1] = a1;
            p[0] = a0;

            // When taille_finale is zero, pic2data3_raw picks the output size and it is saved as
            // resultat.Length / 2; later calls pass it in so spectra share one length.
            if (taille_finale == 0)
            {
                pic2data3_raw(etoile, ref resultat, p[4], p[3], p[2], p[1], p[0], posx, xpixsize / 2.0, flag_interpol);
                taille_finale = resultat.Length / 2;
            }
            else
                pic2data3_raw(etoile, ref resultat, p[4], p[3], p[2], p[1], p[0], posx, xpixsize / 2.0, flag_interpol, taille_finale);

            a4 = p[4];
            a3 = p[3];
            a2 = p[2];
            a1 = p[1];
            a0 = p[0];

            // This path measures no line, so resolution and rms are reported as zero.
            resolution = 0.0;
            rms = 0.0;
        }

        // calibration en longueur d'onde free locale avec une raie d'émission ou une raie en absorption en utilisant la position du centre et sa longueur d'onde, dans le cas de raie faible ou de profondeur d'absorption faible

        public void l_calib_free_local(double[] etoile, double pixel_size, double lambda_first_line, double pos_first_line, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale, bool flag_absorption, ref double new_a0)
        {
            double[] p = new double[5];	
            double psf_fwhmx = 0.0, psf_posx = 0.0;
	        double x;
            int x1, x2;
            double posx = 0.0;

            if (pixel_size == 0)
	            pixel_size = 9.0;
	        // pixel_size is defaulted but never used afterwards; the step passed on comes from a1
	        // instead.
	        double xpixsize = a1 / 2.0;
            p[4] = a4;
            p[3] = a3;
            p[2] = a2;
            p[1] = a1;
            p[0] = a0;

            // calibration avec la raie d'emission ou d'absorption
            x = pos_first_line;
            // The line is fitted directly in the star spectrum within seven pixels of
            // pos_first_line, without a coarse extremum search first.
            x1 = (int)(x - 7);
            x2 = (int)(x + 7);

            // Absorption lines are inverted and fitted with a starting width of 3; emission lines
            // are fitted as they are.
            if (flag_absorption)
                line_pos_absorption(etoile, x1, x2, ref psf_fwhmx, ref psf_posx);
            else
                line_pos(etoile, x1, x2, ref psf_fwhmx, ref psf_posx);
            posx = psf_fwhmx;

            if (taille_finale == 0)
            {
                // The fitted centre is tied to lambda_first_line; new_a0 receives the offset that
                // pic2data3 returns.
                pic2data3(etoile, ref resultat, p[4], p[3], p[2], p[1], lambda_first_line, psf_posx, p[0] + 1.0, xpixsize / 2.0, flag_interpol, ref new_a0);
                taille_finale = resultat.Length / 2;
            }
            else
                pic2data3(etoile, ref resultat, p[4], p[3], p[2], p[1], lambda_first_line, psf_posx, p[0] + 1.0, xpixsize / 2.0, flag_interpol, taille_finale, ref new_a0);

            a4 = p[4];
            a3 = p[3];
            a2 = p[2];
            a1 = p[1];
            a0 = p[0];

            // calcul le pouvoir de résolution
            compute_resolution(a4, a3, a2, a1, p[0], 0.0, posx, etoile.Length, ref resolution);
        }

        // calibration en longueur d'onde dans le cas du 2400 l/mm en utilisant les raies d'émission du NEON et un lambda central et sa positon, le degré de la polynome est supposé 4
        public void l_calib_free_2400(double[] etoile, double[] neon, double pixel_size, double lambda_first_line, double pos_first_line, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref int taille_finale, ref double new_a0)
        {
            double psf_fwhmx = 0.0, psf_posx = 0.0, x;
	        int position, x1, x2, index_posx;
            double posx = 0.0;

	        position = 0;
            
            if (pixel_size == 0)
	            pixel_size = 9.0;

            // As in the local version, the step comes from a1 and pixel_size only gets its
            // default.
            double xpixsize = a1 / 2.0;

            double[] p = new double[5];
            p[4] = a4;
            p[3] = a3;
            p[2] = a2;
            p[1] = a1;
            p[0] = a0;

            // calibration avec les raies d'emission du NEON
            x = pos_first_line;
            // Coarse search in the neon spectrum within seven pixels, then a Gaussian fit within
            // seven pixels of the brightest pixel found.
            x1 = (int)(x - 7);
            x2 = (int)(x + 7);

            line_pos_emission(neon, x1, x2, ref position);
            index_posx = (int)(position);
            x1 = (int)(index_posx - 7);
            x2 = (int)(index_posx + 7);
            line_pos(neon, x1, x2, ref psf_fwhmx, ref psf_posx);

    	    // posx again carries the neon FWHM into compute_resolution.
    	    posx = psf_fwhmx;

            if (taille_finale == 0)
            {
                pic2data3(etoile, ref resultat, p[4], p[3], p[2], p[1], lambda_first_line, psf_posx, p[0] + 1.0, xpixsize / 2.0, flag_interpol, ref new_a0);
                taille_finale = resultat.Length / 2;
            }
            else
                pic2data3(etoile, ref resultat, p[4], p[3], p[2], p[1], lambda_first_line, psf_posx, p[0] + 1.0, xpixsize / 2.0, flag_interpol, taille_finale, ref new_a0);

            a4 = p[4];
            a3 = p[3];
            a2 = p[2];
            a1 = p[1];
            a0 = p[0];

            // calcul le pouvoir de résolution
            compute_resolution(a4, a3, a2, a1, p[0], 0.0, posx, etoile.Length, ref resolution);
        }


        // calibration en longueur d'onde pour le 2400 l/mm au télescope en utilisant les raies d'absorption atmosphériques de O2, la raie à 6574.852 A étant à la position pos_first_line
        public void  l_calib_2400_tel(double[] etoile, double pixel_size, double pos_first_line, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol)
        {
            int i, x1, x2, index_posx;
            double psf_fwhmx = 0.0, psf_posx = 0.0, xpos;
            // Sized 20, which is more than the 13 lines listed, so every line that passes the edge
            // test has room.
            double[] myposx = new double[20];
            double[] plambda = new double[20];
            double[] poids = new double[20];
            double xpixsize, x, xerr;
	        int position, npe, ib;
	        ib = 0;
	        position = 0;
             
            if (pixel_size == 0)
	            pixel_size = 9.0;

            // positionne les raies en longueur d'onde, axe X
            xpixsize = 0.1157 * pixel_size / 9.0;

	        // npe = 2 makes both fits below quadratic.
	        npe = 2; // 2400 l/mm telescope seulement		
	        int NRAIE = 13;
            double[] lambda = new double[NRAIE];

	
            for ( i=0; i < NRAIE; i ++)
		        lambda[i] = 0.0;

	        // raies en absorption O2 atmosphère
            lambda[0] = 6574.852;
	        lambda[1] = 6543.907;
	        lambda[2] = 6548.622;
	        lambda[3] = 6552.629;
	        lambda[4] = 6572.086;
	        lambda[5] = 6532.359;
	        lambda[6] = 6580.785;
	        lambda[7] = 6586.57;
	        lambda[8] = 6599.325;
	        lambda[9] = 6490.794;
	        lambda[10] = 6508.605;
	        lambda[11] = 6512.134;
	        lambda[12] = 6523.848;

	
            ib = 0;

            for ( i=0; i < NRAIE; i ++)
            {
                xpos = pos_first_line + (lambda[i] - lambda[0]) / xpixsize;

                // Lines predicted within seven pixels of either edge are skipped, so ib counts
                // only lines that were fitted.
                if (xpos < 7 || xpos > etoile.Length - 7)
		            continue;


	            // calibration avec les raies d'absorption
	            x = xpos;
	            index_posx = (int) x;
	            x1 = index_posx - 5;
	            x2 = index_posx + 5;

	            // The minimum within five pixels refines the prediction before the
	            // inverted-Gaussian fit around that minimum.
	            line_pos_absorption0(etoile, x1, x2, ref position);

	            index_posx = (int) position;
	            x1 = index_posx - 5;
	            x2 = index_posx + 5;

	            line_pos_absorption(etoile, x1, x2, ref psf_fwhmx, ref psf_posx);
            
                myposx[ib] = psf_posx;
                plambda[ib] = lambda[i];
                poids[ib] = 1.0;
                ib ++;
            }

            // From here on NRAIE is the number of lines actually measured; at least one is needed,
            // since the removal step indexes NRAIE - 1.
            NRAIE = ib;

            // enlève le pire point en utilisant le calcul avec toutes les RT pour simplifier
            MathLib ma = new MathLib();

            // fit une quadratique
	        double[] coefficients = new double[]{ 0, 0, 0, 0, 0 };
	
            ma.fitPoly(NRAIE, npe, myposx, plambda, poids, coefficients, ref rms);

	        // enlève le point le plus éloigné du fit
            double var;
	        // prms starts at 1e-10, so if no residual exceeds it the first point, index 0, is the
	        // one removed.
	        double prms = 1e-10;
	        int ipmax = 0;
            for ( i=0; i < NRAIE; i ++)
	        {
                var = coefficients[2] * myposx[i] * myposx[i] + coefficients[1] * myposx[i] + coefficients[0];
                xerr = plambda[i] - var;
		        if (Math.Abs(xerr) > prms)
		        {
		            prms = Math.Abs(xerr);
		            ipmax = i;
		        }
	        }
	        // The worst point is overwritten by the last one and the count drops by one; poids is
	        // left alone because every weight is 1.
	        plambda[ipmax] = plambda[NRAIE - 1];
	        myposx[ipmax] = myposx[NRAIE - 1];
	        NRAIE --;

            coefficients = new double[]{ 0, 0, 0, 0, 0 };
            ma.fitPoly(NRAIE, npe, myposx,plambda,poids,coefficients, ref rms);

            // ecrit le spectre

            double lambda0 = 0.0;
            // lambda0 goes in as the reference and also receives pic2data3's output through ref,
            // after its input value has been read.
            pic2data3(etoile, ref resultat, coefficients[4], coefficients[3], coefficients[2], coefficients[1], coefficients[0], lambda0, coefficients[0] + 1.0, xpixsize, flag_interpol, ref lambda0);

            // Only the quadratic terms are returned, and resolution is not measured on this path.
            a4 = 0.0;
            a3 = 0.0;
            a2 = coefficients[2];
            a1 = coefficients[1];
            a0 = coefficients[0];

	        resolution = 0.0;
        }



        public bool l_calib_file(string nom_liste, double[] etoile, double[] neon, double pixel_size, double lambda_first_line, double pos_first_line, ref double[,] resultat, ref double a4, ref double a3, ref double a2, ref double a1, ref double a0, ref double rms, ref double resolution, bool flag_interpol, ref double[] liste_lambda, ref double[] liste_position, ref int taille_finale)
        {
            double psf_fwhmx = 0.0, psf_posx = 0.0;
            double x, xpos;
            int x1, x2;
            int position = 0;

            FileIO lire_liste = new FileIO();
            // t is replaced by the list contents; t[0] holds the polynomial order, t[1] the
            // dispersion, and t[2..] the line wavelengths.
            double[] t = new double[1];
            if (!lire_liste.ChargeListe(nom_liste, ref t))
                return false;

            // n is the number of wavelengths; a list with fewer than two numbers gives a negative
            // size and the array allocation throws.
            int n = t.Length - 2;

            double[] lambda = new double[n];
            for (int i = 2; i < n + 2; i++)
                lambda[i - 2] = t[i];
            int nbpolyn = (int)t[0];
            double a_disp = t[1];

            // Only polynomial orders 1 to 4 are accepted, matching the five coefficient slots;
            // other values show a message in the current language and return false.
            if (nbpolyn < 1 || nbpolyn > 4)
            {
                if (Global.LANGUE == "FR")
                 MessageBox.Show("Ordre du polynôme dans le fichier " + nom_liste + " incorrect (doit être compris entre 1 et 4).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid polynom order in the file " + nom_liste + " (valid values between 1 and 4).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            // Dispersions above 500 are refused; zero or negative values are not checked here.
            if (a_disp > 500.0)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Valeur de la dispersion spectrale incorrecte dans le fichier " + nom_liste + ".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid dispersion value in the file " + nom_liste + ".", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            double[] posi = new double[n];
            double[] resx = new double[n];
            liste_lambda = new double[n];
            liste_position = new double[n];

            double lambda0 = 0.0;
            for (int i = 0; i < n; i++)
	        {
		        // Predicted position by linear dispersion from the reference line at
		        // pos_first_line.
		        xpos = pos_first_line + (lambda[i] - lambda_first_line) / a_disp;
		        // Each line must fall between pixel 3 and Length - 4 of the neon spectrum; the
		        // first one outside stops the whole calibration.
		        if (xpos < 3 || xpos > neon.Length - 4)
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("La longueur d'onde " + lambda[i].ToString() + " A  dans le fichier " + nom_liste + " est incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("The wavelength " + lambda[i].ToString() + " A  in the file " + nom_liste + " is not valid.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // calibration avec les raies d'emission
		        x = xpos;

                // Dispersions below 0.08 use a coarse search of plus or minus 10 pixels, and the
                // others plus or minus 12.
                if (a_disp < 0.08)
                {
                    x1 = (int)(x - 10);
                    x2 = (int)(x + 10);
                    line_pos_emission(neon, x1, x2, ref position);
                }
                else
                {
                    x1 = (int)(x - 12);
                    x2 = (int)(x + 12);
                    line_pos_emission(neon, x1, x2, ref position);
                }

                // The Gaussian fit always uses plus or minus six pixels around the brightest
                // pixel, whatever the dispersion.
                x1 = (int)(position - 6);
                x2 = (int)(position + 6);

                line_pos(neon, x1, x2, ref psf_fwhmx, ref psf_posx);

		        // Positions are rounded to three decimals before the fit, and every weight is 1.
		        resx[i] = Math.Round(psf_posx, 3);
		        posi[i] = 1.0;

                // lambda0 sums the FWHM of each line; after division by n it is the mean width
                // passed to compute_resolution.
                lambda0 += psf_fwhmx;

		        liste_lambda[i] = Math.Round(lambda[i], 3);
                // Reported positions are converted to zero-based by subtracting 1, while the fit
                // itself uses the 1-based values.
                liste_position[i] = Math.Round(psf_posx - 1, 3);
            }

   	        lambda0 = lambda0 / n;

            MathLib ma = new MathLib();
            double[] coefficients = new double[]{ 0, 0, 0, 0, 0 };
            // Wavelength as a polynomial of 1-based pixel position, of order nbpolyn, with rms
            // filled by fitPoly.
            ma.fitPoly(n, nbpolyn, resx, lambda, posi, coefficients, ref rms);

            double new_lambda0 = 0.0;
            if (taille_finale == 0)
            {
                // pic2data3 gets a0 plus 2 here, where the other calibrations add 1, and half the
                // dispersion from the list file.
                pic2data3(etoile, ref resultat, coefficients[4], coefficients[3], coefficients[2], coefficients[1], coefficients[0], 0.0, coefficients[0] + 2.0, a_disp / 2.0, flag_interpol, ref new_lambda0);
                taille_finale = resultat.Length / 2;
            }
            else
                pic2data3(etoile, ref resultat, coefficients[4], coefficients[3], coefficients[2], coefficients[1], coefficients[0], 0.0, coefficients[0] + 2.0, a_disp / 2.0, flag_interpol, taille_finale, ref new_lambda0);

            a4 = coefficients[4];
            a3 = coefficients[3];
            a2 = coefficients[2];
            a1 = coefficients[1];
            a0 = coefficients[0];

            // calcul le pouvoir de résolution
            compute_resolution(a4, a3, a2, a1, coefficients[0], 0.0, lambda0, etoile.Length, ref resolution);
            // true is returned only after every line was found inside the frame and the fit and
            // resampling ran.
            return true;
        }
    }
}
