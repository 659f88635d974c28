/*
 * Resizes integer images held in an IMAGE struct and converts or combines spectra and images
 * stored as FITS files. The resizers replace the pixel buffer of the IMAGE passed by ref and
 * report the new width and height through im and jm: reduc2 shrinks, agran1 and agran2 enlarge by
 * nearest-neighbour and bilinear sampling, and agran3 enlarges with cubic B-spline weights, using
 * exten to fill a four-row buffer one source row at a time. The public routines read their inputs
 * through FileIO and write each result under a name built from the path plus a suffix. They log
 * progress to a TextBox in French or English according to Global.LANGUE and call DoEvents so the
 * box repaints during long runs. They return false when a load or write fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Timers;

namespace dalsavan
{
    partial class Processing
    {
        //_________________________________________________________________________________
        private bool reduc2(ref IMAGE p, double scale_x, double scale_y, int imax, int jmax, int i_out, int j_out, ref int im, ref int jm)
        {
            // Shrinks by spreading each input pixel over the four output cells around its scaled
            // position with bilinear weights. xout sums value times weight and psiacc sums the
            // weights alone, so the final division gives a weighted mean per cell. Returns true on
            // every path.
            int[] index = new int[imax + 2];
            double[] psi1 = new double[imax + 2];
            double[] psi2 = new double[imax + 2];
            // Output size is the scaled size capped by i_out and j_out; for example imax 100,
            // scale_x 0.5 and i_out 60 give io = min(60, 50) = 50.
            int io = (int)Math.Min(i_out, (int)(imax*scale_x));
            int jo = (int)Math.Min(j_out, (int)(jmax * scale_y));
            // Per-column target index and weights. With scale_x 0.5, i = 3 gives x = 1.5, index 1,
            // psi1 = 0.5*0.5 = 0.25 for cell 1 and psi2 = 0.25 for cell 2; i = 2 gives index 1
            // with psi1 0.5 and psi2 0.
            for (int i = 0; i < imax; i++)
            {
                double x = i * scale_x;
                index[i] = (int)x;
                x = 1 - (x - index[i]);
                psi1[i] = x * scale_x;
                psi2[i] = (1 - x) * scale_x;
            }
            double[] xout = new double[io * jo];
            double[] psiacc = new double[io * jo];
            for (int j = 0; j < jmax; j++)
            {
                double y = j*scale_y;
                int l = (int)y;
                // Rows whose target l is the last output row or beyond are skipped, so the l+1 row
                // written below always lies inside the output.
                if (l < jo - 1)
                {
                    // k1 walks the input row pixel by pixel and is advanced even for skipped
                    // columns, which keeps it aligned with i.
                    int k1 = j * imax;
                    int l1 = l * i_out;
                    int m1 = l*i_out;
                    y = y - l;
                    // psi3 weights the next output row (l+1) and psi4 the row l, both scaled by
                    // scale_y like the column weights.
                    double psi3 = y*scale_y;
                    double psi4 = (1 - y)*scale_y;
                    for (int i = 0; i < imax; i++)
                    {
                        int k = index[i];
                        // Same guard for columns: k must leave room for k+1.
                        if (k < io - 1)
                        {
                            double value = p.pic[k1];
                            // The four products psi1*psi4, psi2*psi4, psi1*psi3 and psi2*psi3 go
                            // to cells (k,l), (k+1,l), (k,l+1) and (k+1,l+1) in that order.
                            double psic = psi1[i]*psi4;
                            xout[l1 + k] = xout[l1 + k] + value * psic;
                            psiacc[m1 + k] = psiacc[m1 + k] + psic;
                            psic = psi2[i]*psi4;
                            xout[l1 + k + 1] = xout[l1 + k + 1] + value * psic;
                            psiacc[m1 + k + 1] = psiacc[m1 + k + 1] + psic;
                            psic = psi1[i]*psi3;
                            xout[l1 + k + i_out] = xout[l1 + k + i_out] + value * psic;
                            psiacc[m1 + k + i_out] = psiacc[m1 + k + i_out] + psic;
                            psic = psi2[i]*psi3;
                            xout[l1 + k + i_out + 1] = xout[l1 + k + i_out + 1] + value * psic;
                            psiacc[m1 + k + i_out + 1] = psiacc[m1 + k + i_out + 1] + psic;
                        }
                        k1++;
                    }
                }
            }
            // Cells that received no weight are set to 0 instead of dividing by zero; other
            // quotients are truncated toward zero.
            p.pic = new int[io*jo];
            for (int i = 0; i < io * jo; i++)
            {
                if (psiacc[i] != 0)
                    p.pic[i] = (int)(xout[i] / psiacc[i]);
                else
                    p.pic[i] = 0;
            }
            // The new size is stored both in the image and in the ref outputs, so later calls see
            // io and jo, not the caller's imax and jmax.
            im = io;
            jm = jo;
            p.imax = io;
            p.jmax = jo;
            return true;
        }
        //_________________________________________________________________________________
        private bool agran1(ref IMAGE p, double scale_x, double scale_y, int imax, int jmax, int i_out, int j_out, ref int im, ref int jm)
        {
            // Enlarges by nearest neighbour: each output pixel copies the source pixel under its
            // centre, so callers pass scale factors above 1.
            int[] index = new int[i_out + 2];
            int io = (int)Math.Min(i_out, (int)(imax * scale_x));
            int jo = (int)Math.Min(j_out, (int)(jmax * scale_y));
            int[] xout = new int[io * jo];
            for (int i = 0; i < io; i++)
            {
                // Maps the centre of output column i back to a source column. With scale_x 2,
                // columns 0 and 1 read source 0 (0.25, 0.75), and columns 2 and 3 read source 1
                // (1.25, 1.75).
                index[i] = (int)((i + 0.5) / scale_x);
            }
            for (int j = 0; j < jo; j++)
            {
                // Rows use the same centre rule; k1 is the start of that source row, with imax as
                // stride.
                int ind0 = (int)((j + 0.5) / scale_y);
                int k1 = ind0 * imax;
                int l1 = j * io;
                for (int i = 0; i < io; i++)
                {
                    xout[l1] = p.pic[k1 + index[i]];
                    l1++;
                }
            }
            // The result is copied into a fresh buffer of io*jo, which replaces the source pixels.
            p.pic = new int[io * jo];
            p.imax = io;
            p.jmax = jo;
            xout.CopyTo(p.pic, 0);
            im = io;
            jm = jo;
            return true;
        }
        //_________________________________________________________________________________
        private bool agran2(ref IMAGE p, double scale_x, double scale_y, int imax, int jmax, int i_out, int j_out, ref int im, ref int jm)
        {
            // Enlarges by bilinear interpolation of the 2x2 source block that lies below and to
            // the right of each output position.
            int[] index = new int[i_out + 2];
            double[] psi1 = new double[i_out + 2];
            double[] psi2 = new double[i_out + 2];
            int io = (int)Math.Min(i_out, (int)(imax * scale_x));
            int jo = (int)Math.Min(j_out, (int)(jmax * scale_y));
            for (int i = 0; i < io; i++)
            {
                // psi1 weights the left column and psi2 the right one. With scale_x 2, i = 3 gives
                // x = 1.5, index 1, psi1 = 0.5 and psi2 = 0.5; i = 2 gives psi1 = 1, psi2 = 0.
                double x = i / scale_x;
                index[i] = (int)x;
                psi1[i] = 1 - (x - index[i]);
                psi2[i] = 1 - psi1[i];
            }
            int[] xout = new int[io * jo];
            for (int j = 0; j < jo; j++)
            {
                double y = j / scale_y;
                int l = (int)y;
                // Output rows whose source row is the last one have no row below to blend with;
                // they are skipped and stay 0 from the array's zero initialisation.
                if (l < jmax - 1)
                {
                    double psi3 = y - l;
                    double psi4 = 1 - psi3;
                    int k1 = l * imax;
                    int l1 = j * io;
                    for (int i = 0; i < io; i++)
                    {
                        int k = index[i];
                        // Likewise output columns that map to the last source column stay 0.
                        if (k < imax - 1)
                        {
                            double z1 = p.pic[k1 + k];
                            double z2 = p.pic[k1 + k + 1];
                            double z3 = p.pic[k1 + imax + k];
                            double z4 = p.pic[k1 + imax + k + 1];
                            // z1 and z2 are on row l and z3 and z4 on row l+1. Each column pair is
                            // blended vertically with psi4 and psi3, then the two are blended
                            // horizontally with psi1 and psi2.
                            double z = psi1[i] * (psi4 * z1 + psi3 * z3) +  psi2[i] * (psi4 * z2 + psi3 * z4);
                            // Truncates toward zero rather than rounding.
                            xout[l1] = (int)z;
                        }
                        l1++;
                    }
                }
            }
            p.pic = new int[io * jo];
            p.imax = io;
            p.jmax = jo;
            xout.CopyTo(p.pic, 0);
            im = io;
            jm = jo;
            return true;
        }
        //_________________________________________________________________________________
        private bool agran3(ref IMAGE p, int iscale, int imax, int jmax, int i_out, int j_out, ref int im, ref int jm)
        {
            // Enlarges by the integer factor iscale with cubic B-spline weights. exten
            // interpolates whole source rows horizontally into four stacked rows of xden, and each
            // output row is a weighted sum of those four rows using the same weights vertically.
            double scale_x = iscale;
            double scale_y = iscale;
            int[] value = new int[20 * imax + 2];
            double[] xden = new double[160 * i_out + 2];
            double[] psi = new double[160 * iscale + 2];

            // Output column or row 0 lines up with source index idep (or jdep) = 2, because exten
            // reads two samples before its centre.
            int idep = 2;
            int jdep = 2;
            int io = (int)Math.Min(i_out, (int)(imax * scale_x));
            int jo = (int)Math.Min(j_out, (int)(jmax * scale_y));
            double tmp = 0;
            // tmp is 1 for even factors, shifting the sample positions. iscale 2 gives t = 0.5 and
            // 1.0; iscale 3 gives t = 0, 1/3 and 2/3.
            if (iscale == 2*(iscale/2))
                tmp = 1;
            for (int k = 0; k < iscale; k++)
            {
                double xx = (k + tmp) / scale_x;
                double xxx = xx * xx;
                double xxxx = xxx * xx;
                double xxxxx = (1 - xx)*(1-xx)*(1-xx);
                // The four values for each sub-position k are the uniform cubic B-spline pieces
                // and sum to 1. At t = 0 they are 1/6, 2/3, 1/6 and 0, so flat input stays flat.
                psi[k] = xxxxx / 6.0;
                psi[iscale + k] = 0.5 * xxxx - xxx + 2.0 / 3.0;
                psi[2 * iscale + k] = -0.5 * xxxx + 0.5 * xxx + 0.5 * xx + 1.0 / 6.0;
                psi[3 * iscale + k] = xxxx / 6.0;
            }
            int[] xout = new int[io * jo];
            // Clears the four buffer rows, each i_out long, that hold horizontally interpolated
            // source rows.
            for (int k = 0; k < 4 * i_out; k++)
                xden[k] = 0;
            for (int i = 0; i < imax; i++)
                value[i] = p.pic[i];
            // Source row 0 is interpolated into buffer row 0 and then copied into rows 1 to 3, so
            // the buffer starts out padded with that row.
            exten(psi, iscale, idep, io, imax, i_out, ref xden, 0, value);
            for (int i = 0; i < i_out; i++)
                xden[i_out + i] = xden[i];
            for (int i = 0; i < i_out; i++)
                xden[2 * i_out + i] = xden[i_out + i];
            for (int i = 0; i < i_out; i++)
                xden[3 * i_out + i] = xden[2 * i_out + i];
            // j1 remembers which source row was last pushed into the buffer, so a row is
            // interpolated only once for all iscale output rows that use it.
            int j1 = 0;
            for (int j = 0; j < jo; j++)
            {
                int k1 = j*io;
                int jj = j / iscale + jdep;
                // Output rows whose source row jj reaches jmax are not written and stay 0.
                if (jj < jmax)
                {
                    // On a new source row the buffer scrolls up one row and the new row is
                    // interpolated into the bottom row (index 3).
                    if (jj != j1)
                    {
                        j1 = jj;
                        int ll = j1*imax;
                        for (int i = 0; i < imax; i++)
                            value[i] = p.pic[ll + i];
                        for (int k=0; k < io; k++)
                        {
                            xden[k] = xden[i_out + k];
                            xden[i_out + k] = xden[2 * i_out + k];
                            xden[2*i_out + k] = xden[3 * i_out + k];
                        }
                        exten(psi, iscale, idep, io, imax, i_out, ref xden, 3, value);
                    }
                    // j2 is j modulo iscale, because (jj - jdep)*iscale equals (j/iscale)*iscale.
                    // For example iscale 3 and j = 7 give jj = 4 and j2 = 7 - 6 = 1.
                    int j2 = j - (jj - jdep) * iscale;
                    for (int i = 0; i < io; i++)
                    {
                        double tst = 0;
                        // Combines the four buffered rows with the basis values for sub-row j2,
                        // which is the vertical counterpart of exten's horizontal sum.
                        for (int k = 0; k < 4; k++)
                            tst = tst + xden[k * i_out + i] *  psi[k * iscale + j2];
                        xout[k1 + i] = (int)tst;
                    }
                }
            }

            p.pic = new int[io * jo];
            p.imax = io;
            p.jmax = jo;
            xout.CopyTo(p.pic, 0);
            im = io;
            jm = jo;
            return true;
        }
        //_________________________________________________________________________________
        private void exten(double[] psi, int iscale, int idep, int ifin, int imax, int i_out, ref double[] xden, int p, int[] value)
        {
            // Interpolates one source row into buffer row p. Each source column i from idep
            // produces iscale output columns ii = j + (i - idep)*iscale, each a weighted sum of
            // value[i-2] to value[i+1]. With iscale 2, i = 2 fills columns 0 and 1 from
            // value[0..3]. Stopping before imax-1 keeps value[i+1] in range, and columns at or
            // past ifin are dropped.
            for (int i = idep; i < imax - 1; i++)
            {
                int ii = 0;
                for (int j = 0; j < iscale; j++)
                {
                    ii = j + (i - idep)*iscale;
                    if (ii < ifin)
                    {
                        double x0 = 0;
                        for (int k = 0; k < 4; k++)
                            x0 = x0 + value[i + k - 2] * psi[k*iscale + j];
                        // Buffer row p starts at p*i_out, matching the layout agran3 scrolls
                        // through.
                        xden[p*i_out + ii] = x0;
                    }
                }
            }
        }
        //_________________________________________________________________________________
        public bool loadjpg(string path, string nom_in, string nom_out, ref FITS_2D header,
                            System.Windows.Forms.TextBox txtOut)
        {
            // Converts a JPEG into a single-channel 32-bit FITS image in which each pixel is the
            // sum of its red, green and blue values. Returns false if the file is missing, the
            // write fails or anything throws.
            try 
            {
                FileIO fileIO = new FileIO();
                MathUtil matUtil = new MathUtil();
                string fileName = path + nom_in + ".jpg";
                // Falls back to the .jpeg extension when no .jpg file exists; the second
                // File.Exists below decides which case runs.
                if (!File.Exists(fileName))
                    fileName = path + nom_in + ".jpeg";
                if (File.Exists(fileName))
                {
                    // The second Bitmap argument turns on colour management while decoding.
                    System.Drawing.Bitmap jpegImage = new Bitmap(File.OpenRead(fileName), true);
                    int imax_bmp = jpegImage.Width;
                    int jmax_bmp = jpegImage.Height;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Taille : " + imax_bmp.ToString() + " X " + jmax_bmp.ToString() + System.Environment.NewLine;
                    else
                        txtOut.Text = txtOut.Text + "Size: " + imax_bmp.ToString() + " X " + jmax_bmp.ToString() + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    // Lets the TextBox repaint before the pixel loop, which can take a while on
                    // large images because GetPixel is called once per pixel.
                    System.Windows.Forms.Application.DoEvents();
                    IMAGE p = new IMAGE();
                    int n = imax_bmp * jmax_bmp;
                    p.pic = new int[n];
                    int k = 0;
                    // Pixels are stored row by row from the top row, with k running 0..n-1. For
                    // 8-bit channels each value is between 0 and 765.
                    for (int j = 0; j < jmax_bmp; j++)
                    {
                        int i = 0;
                        while (i < imax_bmp)
                        {
                            System.Drawing.Color c = jpegImage.GetPixel(i, j);
                            p.pic[k] = c.R + c.G + c.B;
                            i++;
                            k++;
                        }
                    }
                    // No date, Julian date or exposure is known for a JPEG, so they are cleared;
                    // sh is set to 4096 and sb to 0.
                    p.date = null;
                    p.imax = imax_bmp;
                    p.jmax = jmax_bmp;
                    p.jd = 0;
                    p.exposure = 0;
                    p.sh = 4096;
                    p.sb = 0;
                    string fileOut = path + nom_out + Global.FITS;
                    // Writes under nom_out with the caller's header; a write failure returns false
                    // without a message here.
                    if (!fileIO.writeFits32(fileOut, p, header))
                        return false;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Fichier " + fileName + " nom trouvé.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "File " + fileName + " not found\r\n";
                    // Neither extension was found, so the name reported is the .jpeg one.
                    return false;
                }
            }
            catch (Exception erreur)
            {
                // Any exception, including decode errors, is shown in a message box and turned
                // into a false result.
                MessageBox.Show("Erreur : " + erreur.Message);
                return false;
            }
            return true;
        }
        
        //_________________________________________________________________________________
        public bool l_zeeman(string path, string nom_sortie, string ordre, 
                              System.Windows.Forms.TextBox txtOut)
        {
            // Combines four spectra (il, ir, ilp, irp) into normalised V and N ratios and their
            // mean I. The last three are first resampled onto the wavelength axis of il. Returns
            // false as soon as a load fails.
            FileIO fileIO = new FileIO();
            Processing traitement = new Processing();

            int ndata1 = 0;
            string fileIn = path + "il" + Global.FITS;
            // ChargeSpectreFits signals success with 0 and fills fileIO.spectre with ndata1 rows
            // of wavelength and value.
            if (fileIO.ChargeSpectreFits(fileIn, ref ndata1) != 0)
            {
                return false;
            }

            // Copies are needed because every later load overwrites fileIO.spectre.
            double[,] spectre1 = new double[ndata1, 2];
            double[,] spectre2 = new double[ndata1, 2];
            for (int i = 0; i < ndata1; i++)
            {
                spectre2[i, 0] = spectre1[i, 0] = fileIO.spectre[i, 0];
                spectre2[i, 1] = spectre1[i, 1] = fileIO.spectre[i, 1];
            }
            
            fileIn = path + "ir" + Global.FITS;
            int ndata2 = 0;
            if (fileIO.ChargeSpectreFits(fileIn, ref ndata2) != 0)
            {
                return false;
            }
            // The later loops read data1 for all ndata1 rows, so this one-row array relies on
            // SameBase replacing it through ref with values on the axis of spectre1.
            double[,] data1 = new double[1,2];
            double[,] data2 = new double[ndata2,2];
            for (int i = 0; i < ndata2;i++)
            {
                data2[i, 0] = fileIO.spectre[i,0];
                data2[i, 1] = fileIO.spectre[i,1];
            }
            // Resamples ir onto the il axis so the four spectra can be combined point by point.
            traitement.SameBase(spectre1, data2, ref data1, true);
            
            fileIn = path + "ilp" + Global.FITS;
            if (fileIO.ChargeSpectreFits(fileIn, ref ndata2) != 0)
            {
                return false;
            }
            double[,] data3 = new double[1, 2];
            double[,] data4 = new double[ndata2, 2];
            for (int i = 0; i < ndata2; i++)
            {
                data4[i, 0] = fileIO.spectre[i, 0];
                data4[i, 1] = fileIO.spectre[i, 1];
            }
            traitement.SameBase(spectre1, data4, ref data3, true);
            
            fileIn = path + "irp" + Global.FITS;
            if (fileIO.ChargeSpectreFits(fileIn, ref ndata2) != 0)
            {
                return false;
            }
            double[,] data5 = new double[1,2];
            double[,] data6 = new double[ndata2,2];
            for (int i = 0; i < ndata2; i++)
            {
                data6[i, 0] = fileIO.spectre[i, 0];
                data6[i, 1] = fileIO.spectre[i, 1];
            }
            traitement.SameBase(spectre1, data6, ref data5, true);
           

            // V = ((il - ir) + (ilp - irp)) / (sum of all four). For il 10, ir 6, ilp 9 and irp 7
            // the sum is 32 and V = (4 + 2)/32 = 0.1875. A zero sum gives an infinite or NaN
            // result rather than an exception.
            for (int i = 0; i < ndata1; i++)
                spectre2[i, 1] = (spectre1[i, 1]-data1[i,1] + (data3[i,1]-data5[i,1]))
                                 /(spectre1[i,1]+data1[i,1]+data3[i,1]+data5[i,1]);
            // A fresh buffer is filled with il's wavelengths and the new values, because
            // SauveSpectreFits writes fileIO.spectre.
            fileIO.spectre = new double[ndata1, 2];
            for (int i = 0; i < ndata1; i++)
            {
                fileIO.spectre[i, 0] = spectre1[i, 0];
                fileIO.spectre[i, 1] = spectre2[i, 1];
            }
            // The output name is nom_sortie followed by V and the ordre string.
            fileIn = path + nom_sortie + "V" + ordre + Global.FITS;
            fileIO.SauveSpectreFits(fileIn, ndata1);
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Stockes V : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Stokes V: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();

            // N pairs the spectra the other way: ((il - ilp) + (ir - irp)) / sum. The same example
            // gives (1 - 1)/32 = 0.
            for (int i = 0; i < ndata1; i++)
                spectre2[i, 1] = ((spectre1[i, 1]-data3[i,1]) + (data1[i,1]-data5[i,1]))
                                  / (spectre1[i, 1] + data1[i,1] + data3[i,1] + data5[i,1]);
            fileIO.spectre = new double[ndata1, 2];
            for (int i = 0; i < ndata1; i++)
            {
                fileIO.spectre[i, 0] = spectre1[i, 0];
                fileIO.spectre[i, 1] = spectre2[i, 1];
            }
            fileIn = path + nom_sortie + "N" + ordre + Global.FITS;
            fileIO.SauveSpectreFits(fileIn, ndata1);
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Stockes N : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Stokes N: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            for (int i = 0; i < ndata1; i++)
                spectre2[i, 1] = (spectre1[i, 1] + data1[i,1] + data3[i,1] + data5[i,1])/4.0; 
            fileIO.spectre = new double[ndata1, 2];
            for (int i = 0; i < ndata1; i++)
            {
                fileIO.spectre[i, 0] = spectre1[i, 0];
                fileIO.spectre[i, 1] = spectre2[i, 1];
            }
            fileIn = path + nom_sortie + "I" + ordre + Global.FITS;
            fileIO.SauveSpectreFits(fileIn, ndata1);
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Stockes I : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Stokes I: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            return true;
        }

        //_________________________________________________________________________________
        public bool l_wavelet(string path, string nom_entree, string nom_sortie, 
                              System.Windows.Forms.TextBox txtOut)
        {
            // Denoises one spectrum with a seven-scale a-trous wavelet transform. It writes each
            // raw detail scale, the residual, each soft-thresholded scale and the rebuilt
            // spectrum. Every file keeps the input's wavelength column, because only column 1 of
            // fileIO.spectre is overwritten.
            FileIO fileIO = new FileIO();
            Processing traitement = new Processing();

            int ndata = 0;
            int NMAX = 7;
            string fileIn = path + nom_entree + Global.FITS;
            if (fileIO.ChargeSpectreFits(fileIn, ref ndata) != 0)
            {
                return false;
            }
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Entrée : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Input: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();

            // CC[j] holds the smoothed signal at scale j and dd[j] the detail removed at that
            // scale. Coeff_IN and C hold copies of the current scale's values.
            double[] Coeff_IN = new double[ndata];
            double[] C = new double[ndata];
            double[] S = new double[ndata];
            double[,] CC = new double[NMAX, ndata];
            double[,] dd = new double[NMAX, ndata];

            for (int i = 0; i < ndata; i++)
                S[i] = fileIO.spectre[i, 1];
            for (int N_coefficient=0; N_coefficient<NMAX;N_coefficient++)
            {
                int j = N_coefficient;
                int step = (int)Math.Pow(2, j);
                // Inner taps are step = 2^j away and outer taps 2^(j+1) away, so the loop stays
                // 2^(j+1) from both ends. For j = 0 the taps are plus or minus 1 and 2, and i runs
                // from 2 to ndata-4.
                for (int i = (int)Math.Pow(2,j+1); i < ndata-(int)Math.Pow(2,j+1)-1; i++)
                {
                    if (N_coefficient == 0)
                    {
                        // The weights 3/8, 1/4, 1/4, 1/16 and 1/16 sum to 1, so a constant signal
                        // passes unchanged.
                        CC[N_coefficient, i] = .375 * S[i] +.25 * S[i - step] + .25 * S[i + step]
                        +.0625 * S[i - (int)Math.Pow(2, j + 1)] +.0625 * S[i + (int)Math.Pow(2,(j+1))] ;
                        dd[N_coefficient, i] = S[i] - CC[N_coefficient, i];
                        Coeff_IN[i] = dd[N_coefficient, i];
                        C[i] = CC[N_coefficient, i];
                    }
                    else
                    {
                        CC[N_coefficient, i] = .375 * CC[N_coefficient - 1, i]
                            + .25 * CC[N_coefficient - 1, i - step] + .25 * CC[N_coefficient - 1, i + step]
                            + .0625 * CC[N_coefficient - 1, i - (int)Math.Pow(2, j + 1)]
                            + .0625 * CC[N_coefficient - 1, i + (int)Math.Pow(2, (j + 1))];
                        // Each detail is the previous smoothing minus the current one, so S =
                        // dd[0] + ... + dd[NMAX-1] + CC[NMAX-1] inside the computed range; the
                        // rebuild below relies on this.
                        dd[N_coefficient, i] = CC[N_coefficient - 1, i] - CC[N_coefficient, i];
                        Coeff_IN[i] = dd[N_coefficient, i];
                        C[i] = CC[N_coefficient, i];
                    }
                }
                // Edge samples that the kernel cannot reach are given smoothed value 1 and detail
                // 0.
                for (int i = 0; i < (int)Math.Pow(2, j + 1); i++)
                {
                    CC[N_coefficient, i] = 1;
                    C[i] = 1;
                    Coeff_IN[i] = 0;
                    dd[N_coefficient, i] = 0;
                }
                for (int i = ndata-(int)Math.Pow(2, j + 1); i < ndata; i++)
                {
                    CC[N_coefficient, i] = 1;
                    C[i] = 1;
                    Coeff_IN[i] = 0;
                    dd[N_coefficient, i] = 0;
                }
                int j1 = N_coefficient + 1;
                // Raw details go to coef1 to coef7 with the numbering starting at 1.
                for (int i = 0; i < ndata; i++)
                    fileIO.spectre[i, 1] = dd[N_coefficient, i];
                fileIn = path + "coef" + j1.ToString() + Global.FITS;
                fileIO.SauveSpectreFits(fileIn, ndata);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Coefficient : " + fileIn + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Coefficient: " + fileIn + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            for (int i = 0; i < ndata; i++)
                fileIO.spectre[i, 1] = CC[NMAX - 1, i];
            fileIn = path + "residu" + Global.FITS;
            fileIO.SauveSpectreFits(fileIn, ndata);
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Résidu : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Residue: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            
            //compute sigma
            double[] donnee = new double[ndata];
            for (int i = 0; i < ndata; i++)
                donnee[i] = Math.Abs(dd[0, i]);   
            // The median of the absolute finest details divided by 0.6745 estimates the noise
            // standard deviation for Gaussian noise.
            double mad = hmedian(ref donnee)/0.6745;

            // threshold values 
            for (int N_coefficient = 0; N_coefficient < NMAX; N_coefficient++)
            {
                // thr = 0.9 * 2 * sigma * sqrt(2 ln n) / sqrt(n) * 2^(6 - scale). For n = 1024 and
                // sigma = 1 this is about 13.4 at scale 0 and 0.21 at scale 6, so the finest scale
                // is cut hardest.
                double thr = 2 * mad * Math.Sqrt(2 * Math.Log(ndata)) * Math.Pow(2, ((NMAX - N_coefficient) - 1) / 1) / Math.Sqrt(ndata) * .9;
                for (int i = 0; i < ndata; i++)
                {
                    // Soft thresholding: values within thr become 0 and others shrink toward zero
                    // by thr. With thr 13.4, a detail of 20 becomes 6.6 and one of -5 becomes 0.
                    if ((Math.Abs(dd[N_coefficient, i])) <= thr)
                    {
                        dd[N_coefficient, i] = 0;
                    }
                    else
                    {
                        dd[N_coefficient, i] = Math.Sign(dd[N_coefficient, i]) * (Math.Abs(dd[N_coefficient, i]) - thr);
                    }
                    fileIO.spectre[i, 1] = dd[N_coefficient, i];
                }
                int j1 = N_coefficient + 1;
                fileIn = path + "coeff" + j1.ToString() + Global.FITS;
                fileIO.SauveSpectreFits(fileIn, ndata);
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Coefficient filtré : " + fileIn + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Coefficient filtered: " + fileIn + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            // Weights applied to each filtered scale in the rebuild; with all seven at 1 the
            // rebuild is the plain sum.
            double[] constant = new double[NMAX];
            constant[0] = 1;
            constant[1] = 1;
            constant[2] = 1;
            constant[3] = 1;
            constant[4] = 1;
            constant[5] = 1;
            constant[6] = 1;
            //reforming the spectrum

            for (int i = 0; i < ndata; i++)
            {
                // Adds the filtered details of every scale to the final smoothed residual,
                // mirroring the telescoping sum of the transform.
                double some = 0;
                for (int j = 0; j < NMAX; j++)
                    some = some + dd[j, i] * constant[j];
                fileIO.spectre[i, 1] = some + CC[NMAX - 1, i];
            }
            fileIn = path + nom_sortie + Global.FITS;
            fileIO.SauveSpectreFits(fileIn, ndata);
            if (Global.LANGUE == "FR")
                txtOut.Text = txtOut.Text + "Sortie : " + fileIn + "\r\n";
            else
                txtOut.Text = txtOut.Text + "Output: " + fileIn + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            return true;
        }

        //_________________________________________________________________________________
        public bool cfa2rgb(string path, string entree, string sortie, ref FITS_2D header,
                            System.Windows.Forms.TextBox txtOut)
        {
            // Splits a single-plane colour-filter-array image into red, green and blue FITS files
            // named with _R, _V and _B suffixes.
            try
            {
                FileIO fileIO = new FileIO();
                string fileIn = path + entree + Global.FITS;
                string fileOutR = path + sortie + "_R" + Global.FITS;
                string fileOutV = path + sortie + "_V" + Global.FITS;
                string fileOutB = path + sortie + "_B" + Global.FITS;
                // Every field is assigned because IMAGE is used here as an uninitialised struct
                // local, which C# must see fully assigned before passing it by ref.
                IMAGE p;
                p.pic = null;
                p.date = null;
                p.imax = 0;
                p.jmax = 0;
                p.jd = 0;
                p.exposure = 0;
                p.sh = 4095;
                p.sb = 0;
                if (!fileIO.LoadImage(fileIn, ref p, ref header))
                    return false;
                IMAGE R, V, B;
                R.pic = null;
                R.date = null;
                R.imax = 0;
                R.jmax = 0;
                R.jd = 0;
                R.exposure = 0;
                R.sh = 4095;
                R.sb = 0;

                V.pic = null;
                V.date = null;
                V.imax = 0;
                V.jmax = 0;
                V.jd = 0;
                V.exposure = 0;
                V.sh = 4095;
                V.sb = 0;

                B.pic = null;
                B.date = null;
                B.imax = 0;
                B.jmax = 0;
                B.jd = 0;
                B.exposure = 0;
                B.sh = 4095;
                B.sb = 0;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Conversion..." + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Convertion..." + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                // compute_cfa2rgb sizes and fills the three planes; its result is not checked
                // because it returns true on every path.
                compute_cfa2rgb(p, ref R, ref V, ref B);
                //output
                if (!fileIO.writeFits32(fileOutR, R, header))
                    return false;
                else
                    txtOut.Text = txtOut.Text + "-> " + fileOutR + Environment.NewLine;
                // Each write failure returns false at once, and files already written stay on
                // disk.
                if (!fileIO.writeFits32(fileOutV, V, header))
                    return false;
                else
                    txtOut.Text = txtOut.Text + "-> " + fileOutV + Environment.NewLine;
                if (!fileIO.writeFits32(fileOutB, B, header))
                    return false;
                else
                    txtOut.Text = txtOut.Text + "-> " + fileOutB + Environment.NewLine;
                return true;
            }
            catch (Exception erreur)
            {
                // Shows the whole exception text, not only its message.
                MessageBox.Show("Erreur : "+ erreur);
                return false;
            }
        }

        //_________________________________________________________________________________
        public bool compute_cfa2rgb(IMAGE p, ref IMAGE R, ref IMAGE V, ref IMAGE B)
        {
            // Demosaics a Bayer mosaic in 2x2 cells, treating pixels whose column and row are both
            // even as red, both odd as blue and the rest as green. Missing colours are averages of
            // the nearest pixels of that colour.
            int ind = 2;                                // indicator: which pixel ?
            int off = 2;                                // (ind,off) = (j,i) quarter to treat
            int box_width = 3;                          // width of the 3x3 box
            int box_size = box_width * box_width;       // number of pixels in the box
            int imax = p.imax;
            int jmax = p.jmax;
            R.pic = new int[imax * jmax];
            R.imax = imax;
            R.jmax = jmax;
            V.pic = new int[imax * jmax];
            V.imax = imax;
            V.jmax = jmax;
            B.pic = new int[imax * jmax];
            B.imax = imax;
            B.jmax = jmax;
            // boxind gives offsets around a centre: J = 0 is the next row in memory, J = 1 the
            // same row and J = 2 the previous row, with columns -1, 0 and +1. xbox[4] is the
            // centre, xbox[3] its left neighbour, xbox[7] the one in the previous row and xbox[6]
            // the diagonal between them.
            int[] boxind = new int[box_size];
            double[] xbox = new double[box_size];
            // Tableau d'index pour les 3x3 pixels de la matrice 3x3
            int width = (int)(box_width / 2);
            for (int J = 0; J < box_width; J++)
            {
                for (int I = 0; I < box_width; I++)
                {
                    boxind[I + J * box_width] = (width - J) * imax + I - width;
                }
            }

            // Centres start at column and row 2 and step by 2, and k equals j_off + i. Each centre
            // also fills the pixel to its left, the one in the previous row and their diagonal.
            // Row 0, column 0 and edge pixels not reached by a cell stay 0.
            int k = 0;
            for (int j0 = off; j0 < jmax - width; j0 = j0 + 2)
            {
                int j_off = j0 * imax;
                k = j_off + width + ind - 1;
                int i = ind;
                while (i < imax - width)
                {
                    for (int I = 0; I < box_size; I++)
                        xbox[I] = p.pic[k + boxind[I]];
                    // The centre is a red site: green is the mean of its four side neighbours and
                    // blue the mean of its four diagonals.
                    double r = xbox[4];
                    double v = (xbox[1] + xbox[3] + xbox[5] + xbox[7]) / 4.0;
                    double b = (xbox[0] + xbox[2] + xbox[6] + xbox[8]) / 4.0;
                    // Adding 0.5 before truncation rounds non-negative means to the nearest
                    // integer.
                    R.pic[j_off+i] = (int)(r + 0.5);
                    V.pic[j_off+i] = (int)(v + 0.5);
                    B.pic[j_off+i] = (int)(b + 0.5);

                    // The left pixel (i-1, j0) is green: red averages columns i-2 and i on its
                    // row, and blue averages the pixels just before and after it in the
                    // neighbouring rows.
                    double d = (p.pic[k+boxind[3] - 1] + xbox[4]) / 2.0;
                    double e = (xbox[3]);
                    double f = (xbox[0] + xbox[6]) / 2.0;
                    R.pic[j_off + (i-1)] = (int)(d + 0.5);
                    V.pic[j_off + (i-1)] = (int)(e + 0.5);
                    B.pic[j_off + (i-1)] = (int)(f + 0.5);

                    // The pixel (i, j0-1) in the previous row is green: red averages rows j0 and
                    // j0-2 in column i, and blue averages its left and right neighbours.
                    double g = (xbox[4] + p.pic[k+boxind[7] - imax]) / 2.0;
                    double h = (xbox[7]);
                    double l = (xbox[6] + xbox[8]) / 2.0;
                    R.pic[j_off - imax + i] = (int)(g + 0.5);
                    V.pic[j_off - imax + i] = (int)(h + 0.5);
                    B.pic[j_off - imax + i] = (int)(l + 0.5);

                    // The diagonal pixel (i-1, j0-1) is a blue site: red averages the four reds at
                    // its corners and green its four side neighbours.
                    double m = (p.pic[k+boxind[3] - 1] + xbox[4] + p.pic[k+boxind[6] - imax - 1] +
                        p.pic[k+boxind[7] - imax]) / 4.0;
                    double n = (xbox[3] + p.pic[k+boxind[6] - 1] + xbox[7] 
                                + p.pic[k+boxind[6] - imax]) / 4.0;
                    double o = (xbox[6]);
                    R.pic[j_off - imax + (i - 1)] = (int)(m + 0.5);
                    V.pic[j_off - imax + (i - 1)] = (int)(n + 0.5);
                    B.pic[j_off - imax + (i - 1)] = (int)(o + 0.5);

                    // Moves to the next 2x2 cell; k follows i so the centre offset stays j_off +
                    // i.
                    i = i + 2;
                    k = k + 2;
                }
            }
            return true;
        }
        //____________________________________________________________________________________
        // la fonction cfa2rgb2 est utilisée pour le mode batch
        //_________________________________________________________________________________
        public bool cfa2rgb2(string path, string entree, string sortie, int nombre, ref FITS_2D header, 
                             TextBox txtOut)
        {
            // Batch form of cfa2rgb: converts files numbered 1 to nombre, writing three colour
            // planes for each, and stops at the first failure.
            try
            {
                FileIO fileIO = new FileIO();
                IMAGE p;
                p.pic = null;
                p.date = null;
                p.imax = 0;
                p.jmax = 0;
                p.jd = 0;
                p.exposure = 0;
                p.sh = 4095;
                p.sb = 0;
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Conversion..." + Environment.NewLine;
                else
                    txtOut.Text = txtOut.Text + "Convertion..." + Environment.NewLine;
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
                // Numbers are appended directly to the names, so entree "img" and i = 3 read
                // "img3" followed by Global.FITS, and the red output is sortie + "_R3".
                for (int i = 1; i <= nombre; i++)
                {
                    string fileIn = path + entree + i.ToString() + Global.FITS;
                    string fileOutR = path + sortie + "_R" + i.ToString() + Global.FITS;
                    string fileOutV = path + sortie + "_V" + i.ToString() + Global.FITS;
                    string fileOutB = path + sortie + "_B" + i.ToString() + Global.FITS;
                    // p is reused for every file; LoadImage overwrites it. A failure returns false
                    // and leaves earlier outputs in place.
                    if (!fileIO.LoadImage(fileIn, ref p, ref header))
                    {
                        return false;
                    }
                    // The three planes are reset on each pass before compute_cfa2rgb allocates new
                    // pixel buffers for them.
                    IMAGE R, V, B;
                    R.pic = null;
                    R.date = null;
                    R.imax = 0;
                    R.jmax = 0;
                    R.jd = 0;
                    R.exposure = 0;
                    R.sh = 4095;
                    R.sb = 0;

                    V.pic = null;
                    V.date = null;
                    V.imax = 0;
                    V.jmax = 0;
                    V.jd = 0;
                    V.exposure = 0;
                    V.sh = 4095;
                    V.sb = 0;

                    B.pic = null;
                    B.date = null;
                    B.imax = 0;
                    B.jmax = 0;
                    B.jd = 0;
                    B.exposure = 0;
                    B.sh = 4095;
                    B.sb = 0;
                    compute_cfa2rgb(p, ref R, ref V, ref B);
                    //output
                    if (!fileIO.writeFits32(fileOutR, R, header))
                        return false;
                    else
                        txtOut.Text = txtOut.Text + "-> " + fileOutR + Environment.NewLine;
                    if (!fileIO.writeFits32(fileOutV, V, header))
                        return false;
                    else
                        txtOut.Text = txtOut.Text + "-> " + fileOutV + Environment.NewLine;
                    if (!fileIO.writeFits32(fileOutB, B, header))
                        return false;
                    else
                        txtOut.Text = txtOut.Text + "-> " + fileOutB + Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur : " + erreur);
                return false;
            }
        }
        //_________________________________________________________________________________
        public bool compute_cfa2rgb(IMAGE p, ref IMAGE R, ref IMAGE V, ref IMAGE B, int nombre)
        {
            // Performs the same 2x2 demosaic as the four-argument overload and produces identical
            // planes; the extra nombre argument has no effect on the result.
            int ind = 2;                                // indicator: which pixel ?
            int off = 2;                                // (ind,off) = (j,i) quarter to treat
            int box_width = 3;                          // width of the 3x3 box
            int box_size = box_width * box_width;       // number of pixels in the box
            int imax = p.imax;
            int jmax = p.jmax;
            R.pic = new int[imax * jmax];
            R.imax = imax;
            R.jmax = jmax;
            V.pic = new int[imax * jmax];
            V.imax = imax;
            V.jmax = jmax;
            B.pic = new int[imax * jmax];
            B.imax = imax;
            B.jmax = jmax;
            int[] boxind = new int[box_size];
            double[] xbox = new double[box_size];
            // Tableau d'index pour les 3x3 pixels de la matrice 3x3
            int width = (int)(box_width / 2);
            for (int J = 0; J < box_width; J++)
            {
                for (int I = 0; I < box_width; I++)
                {
                    boxind[I + J * box_width] = (width - J) * imax + I - width;
                }
            }

            int k = 0;
            for (int j0 = off; j0 < jmax - width; j0 = j0 + 2)
            {
                int j_off = j0 * imax;
                k = j_off + width + ind - 1;
                int i = ind;
                while (i < imax - width)
                {
                    for (int I = 0; I < box_size; I++)
                        xbox[I] = p.pic[k + boxind[I]];
                    double r = xbox[4];
                    double v = (xbox[1] + xbox[3] + xbox[5] + xbox[7]) / 4.0;
                    double b = (xbox[0] + xbox[2] + xbox[6] + xbox[8]) / 4.0;
                    R.pic[j_off + i] = (int)(r + 0.5);
                    V.pic[j_off + i] = (int)(v + 0.5);
                    B.pic[j_off + i] = (int)(b + 0.5);

                    double d = (p.pic[k + boxind[3] - 1] + xbox[4]) / 2.0;
                    double e = (xbox[3]);
                    double f = (xbox[0] + xbox[6]) / 2.0;
                    R.pic[j_off + (i - 1)] = (int)(d + 0.5);
                    V.pic[j_off + (i - 1)] = (int)(e + 0.5);
                    B.pic[j_off + (i - 1)] = (int)(f + 0.5);

                    double g = (xbox[4] + p.pic[k + boxind[7] - imax]) / 2.0;
                    double h = (xbox[7]);
                    double l = (xbox[6] + xbox[8]) / 2.0;
                    R.pic[j_off - imax + i] = (int)(g + 0.5);
                    V.pic[j_off - imax + i] = (int)(h + 0.5);
                    B.pic[j_off - imax + i] = (int)(l + 0.5);

                    double m = (p.pic[k + boxind[3] - 1] + xbox[4] + p.pic[k + boxind[6] - imax - 1] +
                        p.pic[k + boxind[7] - imax]) / 4.0;
                    double n = (xbox[3] + p.pic[k + boxind[6] - 1] + xbox[7]
                                + p.pic[k + boxind[6] - imax]) / 4.0;
                    double o = (xbox[6]);
                    R.pic[j_off - imax + (i - 1)] = (int)(m + 0.5);
                    V.pic[j_off - imax + (i - 1)] = (int)(n + 0.5);
                    B.pic[j_off - imax + (i - 1)] = (int)(o + 0.5);

                    i = i + 2;
                    k = k + 2;
                }
            }
            return true;
        }
    }
}
