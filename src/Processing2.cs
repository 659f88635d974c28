/*
 * Measures the shift between two spectral profiles by cross-correlation. Each l_correl method
 * loads two profiles from path, either text .dat files or FITS files, and passes them to
 * Processing.SameBase2. It then keeps only the columns where both profiles have valid data, with a
 * border dropped on each side, and hands the value rows to a ComputeCorrel variant. The
 * ComputeCorrel variants mean-subtract and normalize the data and correlate it over a fixed lag
 * window; they save the curve to an @correl file in path, fit its peak with MipsParaFit, and
 * return the lag in input-sample units. The lambda-bounded overloads correlate only between
 * lambda1 and lambda2 and scale the lag by the mean x step, while the others return it unscaled.
 * Failures show a message box in the language chosen by Global.LANGUE and return false; -32000
 * marks a missing value throughout.
 */
#region "Using Directives"

using System;
using System.Windows.Forms;

using System.IO;

#endregion "Using Directives"

namespace dalsavan
{
    partial class Processing2
    {

        /// <summary>
        /// Returns true and sets decalage to the correlation lag in input-sample units of the
        /// trimmed profiles. It returns false after a message box when a file is missing or fails
        /// to load, or when ComputeCorrel fails. path is joined to the name by plain concatenation,
        /// so it must end with its own separator, and ".dat" is appended to each profile name.
        /// </summary>
        public bool l_correl3(string path, string profil1, string profil2, ref double decalage,TextBox txtOut)
        {
            FileIO f_io = new FileIO();

            string nom_profil = path + profil1 + ".dat";

            // A missing first file ends the call before the second name is built, so at most one
            // "not found" message appears.
            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                return false;
            }

            double[,] profil1_in = new double[1, 1];
            // ChargeSpectre replaces the 1x1 placeholder through the ref parameter. Below, row 0
            // is compared against the lambda bounds and row 1 holds the values that get
            // correlated, so the loaded array needs at least two rows.
            if (!f_io.ChargeSpectre(nom_profil, 2, ref profil1_in))
                return false;

            // taille1 bounds the scans of both profil1_in and profil2_base below.
            int taille1 = profil1_in.GetLength(1);

            nom_profil = path + profil2 + ".dat";
            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
            }

            double[,] profil2_in = new double[1, 1];
            if (!f_io.ChargeSpectre(nom_profil, 2, ref profil2_in))
                return false;

            int taille2 = profil2_in.GetLength(1);

            Processing proc = new Processing();

            double[,] profil2_base = new double[1, 1];

            // profil2_base is indexed below with the same column i as profil1_in and scanned up to
            // taille1, so it is used as if it shared profil1_in's column positions.
            proc.SameBase2(profil1_in, profil2_in, ref profil2_base, true);

            int cols1 = profil1_in.GetLength(1);

            int n_1 = 0;
            int n_fin = 0;
            int taille_1 = 0;

            // Skips the leading run of -32000 values; the second condition stops n_1 at taille1 -
            // 1 at most, so the scan never reads past the array.
            while (profil1_in[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            // Counts the contiguous valid columns from n_1 onward. The scan ends at the first
            // -32000 or at column taille1 - 1, which is not counted itself. Example: with taille1
            // = 10 and only columns 0 and 1 missing, n_1 = 2 and taille_1 = 7, covering columns 2
            // to 8.
            while (profil1_in[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            // Only the first and last x values of this run are read later, to bound the range both
            // profiles share.
            double[,] profil1_out = new double[2, taille_1];

            int rows = taille_1;
            for (int i = 0; i < taille_1; i++)
            {
                profil1_out[0, i] = profil1_in[0, i + n_1];
                profil1_out[1, i] = profil1_in[1, i + n_1];
            }

            // The counters are reset so the same two-step scan can run on profil2_base.
            n_1 = 0;
            n_fin = 0;
            taille_1 = 0;

            // The bound is still taille1, matching the shared column positions assumed above.
            while (profil2_base[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil2_base[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil2_out = new double[2, taille_1];

            for (int i = 0; i < taille_1; i++)
            {
                profil2_out[0, i] = profil2_base[0, i + n_1];
                profil2_out[1, i] = profil2_base[1, i + n_1];
            }

            int rows2 = taille_1;

            double lambda_min = 0;
            double lambda_max = 0;

            // lambda_min is the larger of the two starting x values and lambda_max the smaller of
            // the two ending ones, so together they bound where both valid runs overlap. Example:
            // runs over 4000 to 7000 and 4100 to 6900 give lambda_min = 4100 and lambda_max =
            // 6900.
            if (profil1_out[0, 0] < profil2_out[0, 0])
            {
                lambda_min = profil2_out[0, 0];
            }
            else
            {
                lambda_min = profil1_out[0, 0];
            }

            if (profil1_out[0, rows - 1] > profil2_out[0, rows2 - 1])
            {
                lambda_max = profil2_out[0, rows2 - 1];
            }
            else
            {
                lambda_max = profil1_out[0, rows - 1];
            }

            // ---------------------------
            // Calcul des tailles communes

            int border = 10;
            int colMin = 0;

            // colMin is the first column where both profiles lie strictly above lambda_min. If no
            // column qualifies it stays 0, and the border below then makes it 10.
            for (int i = 0; i < cols1; i++)
            {
                if (profil1_in[0, i] > lambda_min && profil2_base[0, i] > lambda_min)
                {
                    colMin = i;
                    break;
                }
            }

            colMin += border;

            int colMax = 0;

            // colMax is a count, not an index: it counts the columns from colMin onward whose x
            // values lie strictly below lambda_max in both profiles. Subtracting border trims the
            // upper edge by as much as colMin was pushed in at the lower edge. Example: colMin =
            // 130 and 700 qualifying columns give colMax = 690, so the copy covers columns 130 to
            // 819.
            for (int i = colMin; i < cols1; i++)
            {
                if (profil1_in[0, i] < lambda_max && profil2_base[0, i] < lambda_max)
                {
                    colMax++;
                }
            }

            colMax -= border;

            double[,] profil1_cmp = new double[2, colMax];
            double[,] profil2_cmp = new double[2, colMax];

            int k = 0;
            // Copies the window into arrays that start at 0, keeping the x and value rows of both
            // profiles side by side; k always equals i - colMin.
            for (int i = colMin; i < colMax + colMin; i++)
            {
                profil1_cmp[0, k] = profil1_in[0, i];
                profil1_cmp[1, k] = profil1_in[1, i];
                profil2_cmp[0, k] = profil2_base[0, i];
                profil2_cmp[1, k] = profil2_base[1, i];
                k++;
            }

            // Only the value rows reach the correlation. Both arrays get colMax entries, which
            // satisfies ComputeCorrel's equal-length check.
            double[] profil1_single = new double[colMax];

            for (int i = 0; i < colMax; i++)
            {
                profil1_single[i] = profil1_cmp[1, i];
            }

            double[] profil2_single = new double[colMax ];

            for (int i = 0; i < colMax; i++)
            {
                profil2_single[i] = profil2_cmp[1, i];
            }

            double position_correl = 0;

            // ComputeCorrel shows its own message on failure, so a false return is passed on here
            // without another one.
            if (!ComputeCorrel(path, profil1_single, profil2_single, ref position_correl, txtOut))
            {
                return false;
            }

            double R = (profil1_cmp[0, colMax - 1] -  profil1_cmp[0, 0]) / (colMax - 1);

            // decalage stays in input-sample units; no conversion to x units is applied in this
            // method.
            decalage = position_correl;
            
            return true;
        }

        /// <summary>
        /// Follows the same loading and trimming steps as l_correl3, but reads FITS files named
        /// with Global.FITS. The correlation is limited to the compared columns between lambda1 and
        /// lambda2, and the lag is converted to x units. rang is passed to ComputeCorrel_rang,
        /// which uses it only in the name of the saved correlation file.
        /// </summary>
        public bool l_correl4(string path, string profil1, string profil2,double lambda1, double lambda2, ref double decalage,int rang,TextBox txtOut)
        {
            FileIO f_io = new FileIO();

            string nom_profil = path + profil1 + Global.FITS;

            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                return false;
            }

            double[,] profil1_in = new double[1, 1];
            // Unlike ChargeSpectre, ChargeSpectreFits takes no row-count argument. Its result is
            // still read with row 0 as x and row 1 as the values.
            if (!f_io.ChargeSpectreFits(nom_profil, ref profil1_in))
                return false;

            int taille1 = profil1_in.GetLength(1);

            nom_profil = path + profil2 + Global.FITS;
            // The second file is checked only after the first has loaded, so a failure on either
            // one returns before SameBase2 runs.
            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
            }

            double[,] profil2_in = new double[1, 1];
            if (!f_io.ChargeSpectreFits(nom_profil, ref profil2_in))
                return false;

            int taille2 = profil2_in.GetLength(1);

            Processing proc = new Processing();

            double[,] profil2_base = new double[1, 1];

            // From here on, profil1_in and profil2_base are walked with one shared column index.
            proc.SameBase2(profil1_in, profil2_in, ref profil2_base, true);

            int cols1 = profil1_in.GetLength(1);

            int n_1 = 0;
            int n_fin = 0;
            int taille_1 = 0;

            // A profile whose values are all -32000 leaves n_1 at taille1 - 1, and the following
            // scan then gives taille_1 = 0.
            while (profil1_in[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil1_in[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil1_out = new double[2, taille_1];

            int rows = taille_1;
            for (int i = 0; i < taille_1; i++)
            {
                profil1_out[0, i] = profil1_in[0, i + n_1];
                profil1_out[1, i] = profil1_in[1, i + n_1];
            }

            n_1 = 0;
            n_fin = 0;
            taille_1 = 0;

            // Runs the same leading-skip and run-length scan on profil2_base, reusing n_1, n_fin
            // and taille_1 after the reset above.
            while (profil2_base[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil2_base[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil2_out = new double[2, taille_1];

            for (int i = 0; i < taille_1; i++)
            {
                profil2_out[0, i] = profil2_base[0, i + n_1];
                profil2_out[1, i] = profil2_base[1, i + n_1];
            }

            int rows2 = taille_1;

            double lambda_min = 0;
            double lambda_max = 0;

            // The overlap is the maximum of the two starts and the minimum of the two ends.
            if (profil1_out[0, 0] < profil2_out[0, 0])
            {
                lambda_min = profil2_out[0, 0];
            }
            else
            {
                lambda_min = profil1_out[0, 0];
            }

            if (profil1_out[0, rows - 1] > profil2_out[0, rows2 - 1])
            {
                lambda_max = profil2_out[0, rows2 - 1];
            }
            else
            {
                lambda_max = profil1_out[0, rows - 1];
            }

            // ---------------------------
            // Calcul des tailles communes

            int border = 10;
            // border is 10 here, so 10 columns are dropped on each side of the overlap; the .dat
            // overload of l_correl4 uses 50.
            int colMin = 0;

            for (int i = 0; i < cols1; i++)
            {
                if (profil1_in[0, i] > lambda_min && profil2_base[0, i] > lambda_min)
                {
                    colMin = i;
                    break;
                }
            }

            colMin += border;

            int colMax = 0;

            // Counting starts at colMin, which already includes the border. The border is
            // subtracted once more afterwards, so the window ends border columns before the last
            // column that qualifies.
            for (int i = colMin; i < cols1; i++)
            {
                if (profil1_in[0, i] < lambda_max && profil2_base[0, i] < lambda_max)
                {
                    colMax++;
                }
            }

            colMax -= border;

            double[,] profil1_cmp = new double[2, colMax];
            double[,] profil2_cmp = new double[2, colMax];

            int k = 0;
            for (int i = colMin; i < colMax + colMin; i++)
            {
                profil1_cmp[0, k] = profil1_in[0, i];
                profil1_cmp[1, k] = profil1_in[1, i];
                profil2_cmp[0, k] = profil2_base[0, i];
                profil2_cmp[1, k] = profil2_base[1, i];
                k++;
            }

            // BorneInf is the first compared column with x >= lambda1. It is 0 both when lambda1
            // is at or below the first x and when no x reaches lambda1.
            int BorneInf = 0;
            int BorneSup = colMax - 1;

            for (int i = 0; i < colMax; i++)
            {
                if (profil1_cmp[0, i] >= lambda1)
                {
                    BorneInf = i;
                    break;
                }
            }

            // BorneSup is searched from BorneInf onward. If lambda2 is never reached, it stays at
            // the last compared index.
            for (int i = BorneInf; i < colMax; i++)
            {
                if (profil1_cmp[0, i] >= lambda2)
                {
                    BorneSup = i;
                    break;
                }
            }

            // Both value arrays get the same length, so the equal-length check in
            // ComputeCorrel_rang passes.
            double[] profil1_single = new double[BorneSup - BorneInf + 1];

            k = 0;
            for (int i = BorneInf; i < BorneSup; i++)
            {
                profil1_single[k] = profil1_cmp[1, i];
                k++;
            }

            double[] profil2_single = new double[BorneSup - BorneInf + 1];

            k = 0;
            for (int i = BorneInf; i < BorneSup; i++)
            {
                profil2_single[k] = profil2_cmp[1, i];
                k++;
            }

            double position_correl = 0;

            // position_correl comes back in input-sample units of the lambda window.
            if (!ComputeCorrel_rang(path, profil1_single, profil2_single, ref position_correl,rang,txtOut))
            {
                return false;
            }

            // R is the mean x step per column, taken only from the end points of the window, so it
            // fits evenly spaced x values. Example: x from 6500 to 6600 with BorneSup - BorneInf =
            // 400 gives R = 0.25, so a lag of 2.5 samples yields decalage = 0.625 in x units.
            double R = (profil1_cmp[0, BorneSup] - profil1_cmp[0, BorneInf]) / (BorneSup - BorneInf);

            decalage = position_correl * R;

            return true;
        }

        public bool l_correl4_bis(string path, string profil1, string profil2, double lambda1, double lambda2, ref double decalage, int rang, TextBox txtOut)
        {
            FileIO f_io = new FileIO();

            string nom_profil = path + profil1 + Global.FITS;

            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            double[,] profil1_in = new double[1, 1];
            // The FITS loader again replaces the placeholder array through ref; a false return
            // ends the call with no extra message here.
            if (!f_io.ChargeSpectreFits(nom_profil, ref profil1_in))
                return false;

            int taille1 = profil1_in.GetLength(1);

            nom_profil = path + profil2 + Global.FITS;
            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            double[,] profil2_in = new double[1, 1];
            if (!f_io.ChargeSpectreFits(nom_profil, ref profil2_in))
                return false;

            int taille2 = profil2_in.GetLength(1);

            Processing proc = new Processing();

            double[,] profil2_base = new double[1, 1];

            // The columns of profil2_base are paired one to one with those of profil1_in in every
            // loop below.
            proc.SameBase2(profil1_in, profil2_in, ref profil2_base, true);

            int cols1 = profil1_in.GetLength(1);

            int n_1 = 0;
            int n_fin = 0;
            int taille_1 = 0;

            // Leading -32000 columns of profile 1 are skipped before its first valid run is
            // measured.
            while (profil1_in[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil1_in[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil1_out = new double[2, taille_1];

            int rows = taille_1;
            for (int i = 0; i < taille_1; i++)
            {
                profil1_out[0, i] = profil1_in[0, i + n_1];
                profil1_out[1, i] = profil1_in[1, i + n_1];
            }

            n_1 = 0;
            n_fin = 0;
            taille_1 = 0;

            // The second profile's valid run is measured with the same bound taille1 as the first.
            while (profil2_base[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil2_base[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil2_out = new double[2, taille_1];

            for (int i = 0; i < taille_1; i++)
            {
                profil2_out[0, i] = profil2_base[0, i + n_1];
                profil2_out[1, i] = profil2_base[1, i + n_1];
            }

            int rows2 = taille_1;

            double lambda_min = 0;
            double lambda_max = 0;

            // The common x range is where both valid runs overlap.
            if (profil1_out[0, 0] < profil2_out[0, 0])
            {
                lambda_min = profil2_out[0, 0];
            }
            else
            {
                lambda_min = profil1_out[0, 0];
            }

            if (profil1_out[0, rows - 1] > profil2_out[0, rows2 - 1])
            {
                lambda_max = profil2_out[0, rows2 - 1];
            }
            else
            {
                lambda_max = profil1_out[0, rows - 1];
            }

            // ---------------------------
            // Calcul des tailles communes

            int border = 10;
            int colMin = 0;

            // The lower edge is the first column above lambda_min in both profiles, moved in by
            // border = 10.
            for (int i = 0; i < cols1; i++)
            {
                if (profil1_in[0, i] > lambda_min && profil2_base[0, i] > lambda_min)
                {
                    colMin = i;
                    break;
                }
            }

            colMin += border;

            int colMax = 0;

            // Columns below lambda_max in both profiles are counted from colMin, and border is
            // then removed from that count.
            for (int i = colMin; i < cols1; i++)
            {
                if (profil1_in[0, i] < lambda_max && profil2_base[0, i] < lambda_max)
                {
                    colMax++;
                }
            }

            colMax -= border;

            double[,] profil1_cmp = new double[2, colMax];
            double[,] profil2_cmp = new double[2, colMax];

            int k = 0;
            // Each compared column keeps its x value, which the lambda1 and lambda2 searches below
            // rely on.
            for (int i = colMin; i < colMax + colMin; i++)
            {
                profil1_cmp[0, k] = profil1_in[0, i];
                profil1_cmp[1, k] = profil1_in[1, i];
                profil2_cmp[0, k] = profil2_base[0, i];
                profil2_cmp[1, k] = profil2_base[1, i];
                k++;
            }

            int BorneInf = 0;
            int BorneSup = colMax - 1;

            // The search for lambda1 starts at compared column 0; the search for lambda2 then
            // starts at BorneInf, so BorneSup is never smaller than BorneInf.
            for (int i = 0; i < colMax; i++)
            {
                if (profil1_cmp[0, i] >= lambda1)
                {
                    BorneInf = i;
                    break;
                }
            }

            for (int i = BorneInf; i < colMax; i++)
            {
                if (profil1_cmp[0, i] >= lambda2)
                {
                    BorneSup = i;
                    break;
                }
            }

            // Equal lengths are needed by ComputeCorrel_bis, which returns false otherwise.
            double[] profil1_single = new double[BorneSup - BorneInf + 1];

            k = 0;
            for (int i = BorneInf; i < BorneSup; i++)
            {
                profil1_single[k] = profil1_cmp[1, i];
                k++;
            }

            double[] profil2_single = new double[BorneSup - BorneInf + 1];

            k = 0;
            for (int i = BorneInf; i < BorneSup; i++)
            {
                profil2_single[k] = profil2_cmp[1, i];
                k++;
            }

            double position_correl = 0;

            // rang is passed on as index and only changes the saved file name.
            if (!ComputeCorrel_bis(path, profil1_single, profil2_single, ref position_correl, rang, txtOut))
            {
                return false;
            }

            // The lag is converted from samples to x units using the mean column spacing over the
            // lambda window.
            double R = (profil1_cmp[0, BorneSup] - profil1_cmp[0, BorneInf]) / (BorneSup - BorneInf);

            decalage = position_correl * R;

            return true;
        }

        /// <summary>
        /// Cross-correlates two equal-length value arrays and sets position to the lag, in input
        /// samples, at the fitted peak of the normalized correlation. Lags span plus or minus
        /// RangLarge resampled steps, which is plus or minus 40 input samples here. It returns
        /// false after a message box on a length mismatch or on any exception.
        /// </summary>
        public bool ComputeCorrel(string path, double[] profil01, double[] profil02, ref double position,TextBox txtOut)
        {
            try
            {
                FileIO   f_io = new FileIO();
                MathUtil mu   = new MathUtil();

                // Rapport is passed to ResampleVecteur, and the fitted lag is divided by it at the
                // end to return to input-sample units.
                int    Rapport = 8;
                int    RangLarge = 40 * Rapport;

                if (Global.LANGUE == "FR")
                {
                    // Only the message text depends on the language; the length check is the same
                    // in both branches.
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("Les deux spectres n'ont pas la même taille.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("The two spectra are not of the same size.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }

                double[] profil01_multi = new double[1];
                double[] profil02_multi = new double[1];

                ResampleVecteur(profil01, ref profil01_multi, Rapport);
                ResampleVecteur(profil02, ref profil02_multi, Rapport);

                // number comes from profil01_multi and also bounds every read of profil02_multi.
                int number = profil01_multi.Length;

                double total1 = 0;
                double total2 = 0;

                for (int i = 0; i < number; i++)
                {
                    total1 += profil01_multi[i];
                    total2 += profil02_multi[i];
                }

                total1 /= number;
                total2 /= number;

                // Removing each mean makes the sums below measure how the fluctuations match, so a
                // constant offset between the two spectra does not move the peak.
                for (int i = 0; i < number; i++)
                {
                    profil01_multi[i] -= total1;
                    profil02_multi[i] -= total2;
                }

                double norm1 = 0;
                double norm2 = 0;

                for (int i = 0; i < number; i++)
                {
                    norm1 = norm1 + profil01_multi[i] * profil01_multi[i];
                    norm2 = norm2 + profil02_multi[i] * profil02_multi[i];
                }

                // Dividing by norm keeps each coefficient within -1 to 1, because each lagged sum
                // covers only part of the products. A constant profile makes norm 0, and the
                // divisions then give NaN or infinity instead of throwing.
                double norm = Math.Sqrt(norm1 * norm2);

                double[,] result = new double[2 * RangLarge + 1, 2];
                int  indice = 0;

                // ------------
                // Corrélation 

                int sens = 0;

                // For each lag from -320 to 320, i runs from RangLarge to number - RangLarge - 1,
                // so i + rang stays within 0 to number - 1 and every lag sums number - 640
                // products. Example: 2000 resampled points give 1360 products per lag. With 640
                // points or fewer, no product is summed and every coefficient is 0.
                for (int rang = -RangLarge + sens; rang <= RangLarge + sens; rang++)
                {
                    double somme = 0;
                    for (int i = RangLarge; i < number - RangLarge; i++)
                    {
                        int j = i + rang;
                        if (j >= 0 && j < number)
                        {
                            somme = somme + profil01_multi[i] * profil02_multi[j];
                        }
                    }

                    double z = somme / norm;

                    // Each row of result holds a lag and its coefficient; indice ends at 2 *
                    // RangLarge + 1 = 641, which fills result exactly.
                    result[indice, 0] = rang;
                    result[indice, 1] = somme / norm;

                    indice++;
                }

                // The saved curve flips the sign of the lag, while position below uses the
                // unflipped lag: a peak at +16 in result appears at -16 in the file.
                f_io.spectre = new double[indice, 2];
                for (int i = 0; i < indice; i++)
                {
                    f_io.spectre[i, 0] = -result[i, 0];
                    f_io.spectre[i, 1] = result[i, 1];
                }

                // The name is fixed, so every call writes to the same @correl.dat in path.
                String nom_correl = path + "@correl.dat";
                f_io.SauveSpectre(nom_correl, indice);

                // -------------
                // Interpolation

                double[] y = new double[indice];
                double[] p = new double[4];
                double erreur = 0;
                double sigma;

                for (int i = 0; i < indice; i++)
                {
                    y[i]  = result[i,1];
                }

                // p[0] and p[1] become the highest coefficient and its row index, and ties keep
                // the first row. Coefficients lie within -1 to 1, so the -32000 start is always
                // replaced unless every value is NaN, which leaves p[1] at 0.
                p[0] = -32000;
                p[1] = 0;

                for (int i = 0; i < indice; i++)
                {
                    if (y[i] > p[0])
                    {
                        p[0] = y[i];
                        p[1] = i;
                    }
                }

                // Somme = 96 sets the starting width: p[2] = (96 / 1.665109) squared, about 3324,
                // so sigma starts near 57.7 resampled steps. p[3] starts as the mean of the two
                // end coefficients, and p[0] becomes the peak height above that level.
                double Somme = Rapport * 12;
                      
                p[2] = (Somme / 1.665109) * (Somme / 1.665109);
                p[3] = (y[0] + y[indice - 1]) / 2;              // C
                p[0] = p[0] - p[3];
                // p is an array, so MipsParaFit works on the same four values; p[1] is read
                // afterwards as the peak position in row units of result.
                mu.MipsParaFit(indice, y, p, ref erreur);

                sigma = Math.Sqrt(p[2]);

                // Adding result[0, 0] = -RangLarge turns the row index into a lag, and dividing by
                // Rapport gives input samples. Example: a fitted p[1] = 336.4 gives (336.4 - 320)
                // / 8 = 2.05.
                position = p[1] + result[0, 0];
                position = position / Rapport;

                if (Global.LANGUE == "FR")
                {
                    // The value is appended with four decimals and a CR LF line break.
                    txtOut.Text = txtOut.Text + "Delta X = " + position.ToString("0.0000") + " (unité d'échantillon)" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Delta X = " + position.ToString("0.0000") + " (sample unit)" + "\r\n";
                }

                // The caret moves to the end so ScrollToCaret shows the new line, and DoEvents
                // lets the form repaint while the caller is still busy.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception er)
            {
                // Any exception inside the try block ends here; this message is in French whatever
                // Global.LANGUE holds.
                MessageBox.Show("Erreur : " + er.Message);
                return false;
            }

            return true;
        }

        public bool ComputeCorrel_rang(string path, double[] profil01, double[] profil02, ref double position, int rang, TextBox txtOut)
        {
            try
            {
                FileIO f_io = new FileIO();
                MathUtil mu = new MathUtil();


                int Rapport = 8;
                // RangLarge = 640 also keeps 640 points at each end of the resampled arrays out of
                // the sums, so more than 1280 resampled points are needed for any product to
                // count.
                int RangLarge = 80 * Rapport;

                if (Global.LANGUE == "FR")
                {
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("Les deux spectres n'ont pas la même taille.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("The two spectra are not of the same size.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }

                // ----------------
                // Resampling 8 x 

                double[] profil01_multi = new double[1];
                double[] profil02_multi = new double[1];

                ResampleVecteur(profil01, ref profil01_multi, Rapport);
                ResampleVecteur(profil02, ref profil02_multi, Rapport);

                //--------------------
                // Normalisation

                int number = profil01_multi.Length;

                double total1 = 0;
                double total2 = 0;

                // The means and the norms are computed over all number points, including the ends
                // that the lag loop leaves out.
                for (int i = 0; i < number; i++)
                {
                    total1 = total1 + profil01_multi[i];
                    total2 = total2 + profil02_multi[i];
                }
                total1 = total1 / number;
                total2 = total2 / number;
                for (int i = 0; i < number; i++)
                {
                    profil01_multi[i] = profil01_multi[i] - total1;
                    profil02_multi[i] = profil02_multi[i] - total2;
                }

                double norm1 = 0;
                double norm2 = 0;
                for (int i = 0; i < number; i++)
                {
                    norm1 = norm1 + profil01_multi[i] * profil01_multi[i];
                    norm2 = norm2 + profil02_multi[i] * profil02_multi[i];
                }
                double norm = Math.Sqrt(norm1 * norm2);

                double[,] result = new double[2 * RangLarge + 1, 2];
                int indice = 0;

                // ------------
                // Corrélation 

                int sens = 0;

                // The loop variable is rang0 because rang is already the parameter; 1281 lags are
                // evaluated here.
                for (int rang0 = -RangLarge + sens; rang0 <= RangLarge + sens; rang0++)
                {
                    double somme = 0;
                    for (int i = RangLarge; i < number - RangLarge; i++)
                    {
                        int j = i + rang0;
                        if (j >= 0 && j < number)
                        {
                            somme = somme + profil01_multi[i] * profil02_multi[j];
                        }
                    }
                    double z = somme / norm;

                    result[indice, 0] = rang0;
                    result[indice, 1] = somme / norm;
                    indice++;
                }
                
                f_io.spectre = new double[indice, 2];
                for (int i = 0; i < indice; i++)
                {
                    f_io.spectre[i, 0] = -result[i, 0];
                    f_io.spectre[i, 1] = result[i, 1];
                }
                // The file name includes rang, so separate calls with different rang values keep
                // separate curves.
                String nom_correl = path + "@correl" + rang.ToString() + ".dat";
                f_io.SauveSpectre(nom_correl, indice);

                // -------------
                // Interpolation

                double[] y = new double[indice];    // val pics
                double[] p = new double[4];         // paramètres de la courbe 
                double erreur = 0;
                double sigma;

                for (int i = 0; i < indice; i++)
                {
                    y[i] = result[i, 1];
                }

                // The highest coefficient and its row seed the fit, as in ComputeCorrel.
                p[0] = -32000;
                p[1] = 0;

                for (int i = 0; i < indice; i++)
                {
                    if (y[i] > p[0])
                    {
                        p[0] = y[i];
                        p[1] = i;
                    }
                }

                // Somme = 160 gives p[2] = (160 / 1.665109) squared, about 9233, so sigma starts
                // near 96.1 resampled steps.
                double Somme = Rapport * 20;

                p[2] = (Somme / 1.665109) * (Somme / 1.665109);
                p[3] = (y[0] + y[indice - 1]) / 2;
                p[0] = p[0] - p[3];
                mu.MipsParaFit(indice, y, p, ref erreur);

                sigma = Math.Sqrt(p[2]);

                // Example: with RangLarge = 640, a fitted p[1] of 660 gives (660 - 640) / 8 = 2.5
                // input samples.
                position = p[1] + result[0, 0];
                position = position / Rapport;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Delta X = " + position.ToString("0.0000") + " (unité d'échantillon)" + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Delta X = " + position.ToString("0.0000") + " (sample unit)" + "\r\n";
                }

                // The text box is scrolled to the new line and repainted before the caller
                // continues.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

            }
            catch (Exception er)
            {
                MessageBox.Show("Erreur : " + er.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like ComputeCorrel_rang with a window of plus or minus 1040 resampled steps (130
        /// input samples), and index names the saved file. It writes no line to txtOut, so the
        /// result leaves only through position and the file.
        /// </summary>
        public bool ComputeCorrel_bis(string path, double[] profil01, double[] profil02, ref double position, int index, TextBox txtOut)
        {
            try
            {
                FileIO f_io = new FileIO();
                MathUtil mu = new MathUtil();


                int Rapport = 8;
                // With 1040 points kept out of the sums at each end, more than 2080 resampled
                // points are needed; result has 2081 rows.
                int RangLarge = 130 * Rapport;

                if (Global.LANGUE == "FR")
                {
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("Les deux spectres n'ont pas la même taille.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (profil01.Length != profil02.Length)
                    {
                        MessageBox.Show("The two spectra are not of the same size.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }

                // ----------------
                // Resampling 8 x 

                double[] profil01_multi = new double[1];
                double[] profil02_multi = new double[1];

                ResampleVecteur(profil01, ref profil01_multi, Rapport);
                ResampleVecteur(profil02, ref profil02_multi, Rapport);

                //--------------------
                // Normalisation

                int number = profil01_multi.Length;

                double total1 = 0;
                double total2 = 0;

                for (int i = 0; i < number; i++)
                {
                    total1 = total1 + profil01_multi[i];
                    total2 = total2 + profil02_multi[i];
                }
                total1 = total1 / number;
                total2 = total2 / number;
                // After this loop both arrays have zero mean, which the normalization below relies
                // on.
                for (int i = 0; i < number; i++)
                {
                    profil01_multi[i] = profil01_multi[i] - total1;
                    profil02_multi[i] = profil02_multi[i] - total2;
                }

                double norm1 = 0;
                double norm2 = 0;
                for (int i = 0; i < number; i++)
                {
                    norm1 = norm1 + profil01_multi[i] * profil01_multi[i];
                    norm2 = norm2 + profil02_multi[i] * profil02_multi[i];
                }
                double norm = Math.Sqrt(norm1 * norm2);

                double[,] result = new double[2 * RangLarge + 1, 2];
                int indice = 0;

                // ------------
                // Corrélation 

                int sens = 0;

                // The j bounds check never rejects a product, since i is kept at least RangLarge
                // away from both ends.
                for (int rang = -RangLarge + sens; rang <= RangLarge + sens; rang++)
                {
                    double somme = 0;
                    for (int i = RangLarge; i < number - RangLarge; i++)
                    {
                        int j = i + rang;
                        if (j >= 0 && j < number)
                        {
                            somme = somme + profil01_multi[i] * profil02_multi[j];
                        }
                    }
                    double z = somme / norm;

                    result[indice, 0] = rang;
                    result[indice, 1] = somme / norm;
                    indice++;

                }
                // The stored lags are negated, as in the other variants, so the file's sign is the
                // opposite of position's.
                f_io.spectre = new double[indice, 2];
                for (int i = 0; i < indice; i++)
                {
                    f_io.spectre[i, 0] = -result[i, 0];
                    f_io.spectre[i, 1] = result[i, 1];
                }

                // Example: index = 2 writes @correl2.dat in path.
                String nom_correl = path + "@correl" + index.ToString() + ".dat";
                f_io.SauveSpectre(nom_correl, indice);

                // -------------
                // Interpolation

                double[] y = new double[indice];    // val pics
                double[] p = new double[4];         // paramètres de la courbe 
                double erreur = 0;
                double sigma;

                for (int i = 0; i < indice; i++)
                {
                    y[i] = result[i, 1];
                }

                // The fit is seeded at the highest coefficient, with its row index as the starting
                // centre.
                p[0] = -32000;
                p[1] = 0;

                for (int i = 0; i < indice; i++)
                {
                    if (y[i] > p[0])
                    {
                        p[0] = y[i];
                        p[1] = i;
                    }
                }

                // The starting sigma is 160 / 1.665109, about 96.1 resampled steps, the same as in
                // ComputeCorrel_rang despite the wider window.
                double Somme = Rapport * 20;

                p[2] = (Somme / 1.665109) * (Somme / 1.665109);
                p[3] = (y[0] + y[indice - 1]) / 2;
                p[0] = p[0] - p[3];
                mu.MipsParaFit(indice, y, p, ref erreur);

                sigma = Math.Sqrt(p[2]);

                // Example: a fitted p[1] of 1020 gives (1020 - 1040) / 8 = -2.5 input samples.
                position = p[1] + result[0, 0];
                position = position / Rapport;
            }
            catch (Exception er)
            {
                // An exception ends the call with a French message and false; position is then not
                // assigned by this method.
                MessageBox.Show("Erreur : " + er.Message);
                return false;
            }

            return true;

        }
        /// <summary>
        /// Performs the same trimming as l_correl3 on .dat profiles, but with border = 50, and
        /// passes the correlation to ComputeCorrel_Alpy. decalage receives that call's position
        /// with no conversion.
        /// </summary>
        public bool l_correl4(string path, string profil1, string profil2, ref double decalage,TextBox txtOut)
        {
            FileIO f_io = new FileIO();

            string nom_profil = path + profil1 + ".dat";

            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
                return false;
            }

            double[,] profil1_in = new double[1, 1];
            // Passing 2 to ChargeSpectre matches the two rows, x and value, that the code below
            // reads.
            if (!f_io.ChargeSpectre(nom_profil, 2, ref profil1_in))
                return false;

            int taille1 = profil1_in.GetLength(1);

            nom_profil = path + profil2 + ".dat";
            if (!File.Exists(nom_profil))
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("Profil " + nom_profil + " non trouvée.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show("Profile " + nom_profil + " not found.",Global.APPLICATION, MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
            }

            double[,] profil2_in = new double[1, 1];
            if (!f_io.ChargeSpectre(nom_profil, 2, ref profil2_in))
                return false;

            int taille2 = profil2_in.GetLength(1);

            Processing proc = new Processing();

            double[,] profil2_base = new double[1, 1];

            // The lengths of profil1_in and profil2_base must agree, since both are indexed up to
            // cols1.
            proc.SameBase2(profil1_in, profil2_in, ref profil2_base, true);

            int cols1 = profil1_in.GetLength(1);

            int n_1 = 0;
            int n_fin = 0;
            int taille_1 = 0;

            // The first valid run of profile 1 starts after any leading -32000 values.
            while (profil1_in[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil1_in[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil1_out = new double[2, taille_1];

            int rows = taille_1;
            for (int i = 0; i < taille_1; i++)
            {
                profil1_out[0, i] = profil1_in[0, i + n_1];
                profil1_out[1, i] = profil1_in[1, i + n_1];
            }

            n_1 = 0;
            n_fin = 0;
            taille_1 = 0;

            // profil2_base is scanned with the same rule and the same bound as profil1_in.
            while (profil2_base[1, n_1] == -32000 && n_1 < taille1 - 1)
            {
                n_1++;
            }

            n_fin = n_1;
            taille_1 = 0;

            while (profil2_base[1, n_fin] != -32000 && n_fin < taille1 - 1)
            {
                n_fin++;
                taille_1++;
            }

            double[,] profil2_out = new double[2, taille_1];

            for (int i = 0; i < taille_1; i++)
            {
                profil2_out[0, i] = profil2_base[0, i + n_1];
                profil2_out[1, i] = profil2_base[1, i + n_1];
            }

            int rows2 = taille_1;

            double lambda_min = 0;
            double lambda_max = 0;

            // The overlap of the two runs sets lambda_min and lambda_max.
            if (profil1_out[0, 0] < profil2_out[0, 0])
            {
                lambda_min = profil2_out[0, 0];
            }
            else
            {
                lambda_min = profil1_out[0, 0];
            }

            if (profil1_out[0, rows - 1] > profil2_out[0, rows2 - 1])
            {
                lambda_max = profil2_out[0, rows2 - 1];
            }
            else
            {
                lambda_max = profil1_out[0, rows - 1];
            }

            // ---------------------------
            // Calcul des tailles communes

            int border = 50;
            // border = 50 drops 50 columns at each end of the overlap, so the overlap must span
            // more than 100 columns for colMax to stay positive.
            int colMin = 0;

            for (int i = 0; i < cols1; i++)
            {
                if (profil1_in[0, i] > lambda_min && profil2_base[0, i] > lambda_min)
                {
                    colMin = i;
                    break;
                }
            }

            colMin += border;

            int colMax = 0;

            // As in the other methods, colMax is a count of qualifying columns from colMin, not an
            // end index.
            for (int i = colMin; i < cols1; i++)
            {
                if (profil1_in[0, i] < lambda_max && profil2_base[0, i] < lambda_max)
                {
                    colMax++;
                }
            }

            colMax -= border;

            double[,] profil1_cmp = new double[2, colMax];
            double[,] profil2_cmp = new double[2, colMax];

            int k = 0;
            // The copy covers columns colMin to colMin + colMax - 1 of both profiles.
            for (int i = colMin; i < colMax + colMin; i++)
            {
                profil1_cmp[0, k] = profil1_in[0, i];
                profil1_cmp[1, k] = profil1_in[1, i];
                profil2_cmp[0, k] = profil2_base[0, i];
                profil2_cmp[1, k] = profil2_base[1, i];
                k++;
            }

            // The value rows of the window become the two equal-length arrays for the correlation.
            double[] profil1_single = new double[colMax];

            for (int i = 0; i < colMax; i++)
            {
                profil1_single[i] = profil1_cmp[1, i];
            }

            double[] profil2_single = new double[colMax];

            for (int i = 0; i < colMax; i++)
            {
                profil2_single[i] = profil2_cmp[1, i];
            }

            double position_correl = 0;

            // A false return from ComputeCorrel_Alpy ends the call here without a further message.
            if (!ComputeCorrel_Alpy(path, profil1_single, profil2_single, ref position_correl,txtOut))
            {
                return false;
            }

            double R = (profil1_cmp[0, colMax - 1] - profil1_cmp[0, 0]) / (colMax - 1);

            // The returned position is used as is, without scaling by any x step.
            decalage = position_correl;

            return true;
        }
    }
}
