/*
 * Visu turns spectrum and image data into pictures and keeps no state between calls.
 * plot_spectre_manu writes a gnuplot script for a .dat file and runs pgnuplot on it. The
 * PlotProfil methods map a two-column array (x in column 0, intensity in column 1) to points
 * appended to a GraphicsPath. PlotProfil2 returns through ref the intensity range that PlotProfil3
 * accepts, so calling them in that order puts two curves on one vertical scale. Display renders an
 * IMAGE pixel array into a 24-bit bitmap, either grey or tinted per column by wavelength.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace dalsavan
{	
    class Visu
    {
        /// <summary>
        /// Returns false only when pgnuplot.exe is not found or an exception is caught. A missing
        /// .dat file shows a message but still returns true.
        /// </summary>
        public bool plot_spectre_manu(string path, string name_plot, double x1,double y1, double x2,double y2,string titre)
        {
            try
            {
                // The executable is looked for first under c:\gnuplot\bin and then under
                // c:\gnuplot\binary. The folder that is found is reused when starting the process.
                string exe = "bin";
                string pgnuplot = "c:\\gnuplot\\" + exe + "\\pgnuplot.exe";
                if (!File.Exists(pgnuplot))
                {
                    exe = "binary";
                    pgnuplot = @"c:\gnuplot\" + exe + @"\pgnuplot.exe";
                    if (!File.Exists(pgnuplot))
                    {
                        System.Windows.Forms.MessageBox.Show("Le fichier " + pgnuplot + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return(false);
                    }
                }
                FileIO fichier = new FileIO();
                // The path is concatenated directly with name_plot, so it must already end with a
                // directory separator.
                string fichiergp = path + name_plot + ".dat";
                StreamWriter writer;
                Process process;
                if (File.Exists(fichiergp))
                {
                    // Every call overwrites the same script file, c:\gnuplot\gnuplot.txt.
                    writer = new StreamWriter(@"c:\gnuplot\gnuplot.txt");
                    string s = "cd '" + path + "'";
                    writer.WriteLine(s);
                    // Arguments are passed to std.gnu in the order data file, title, x1, x2, y1,
                    // y2 and PNG name. This differs from the parameter order x1, y1, x2, y2.
                    s = @"call 'c:\gnuplot\std.gnu'" + " " + "'" + fichiergp + "'" + " ";
                    s = s + "'" + titre + "'" + " ";
                    s = s + "'" + x1.ToString() + "'" + " ";
                    s = s + "'" + x2.ToString() + "'" + " ";
                    s = s + "'" + y1.ToString() + "'" + " ";
                    s = s + "'" + y2.ToString() + "'" + " ";
                    s = s + "'" + name_plot + ".png'";
                    writer.WriteLine(s);
                    // In gnuplot, "pause -1" waits for the user before the script ends.
                    s = "pause -1";
                    writer.WriteLine(s);
                    // Fermer le fichier
                    writer.Close();
                    writer.Dispose();
                    // process
                    process = new Process();
                    process.StartInfo.FileName = @"c:\gnuplot\" + exe + @"\pgnuplot.exe";
                    process.StartInfo.Arguments = @"c:\gnuplot\gnuplot.txt";
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    process.Start();
                    // WaitForExit blocks the calling thread, and so the UI, until pgnuplot exits.
                    process.WaitForExit();
                    int Code_Image = process.ExitCode;
                    // Cloturer le process
                    process.Close();
                }
                else System.Windows.Forms.MessageBox.Show("Le fichier " + fichiergp + " est introuvable.");
                return true;
            }
            catch (Exception e) // Traitement des exceptions
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e);
                return (false);
            }
        }

        /// <summary>
        /// The intensity range is found over indices 3 to nb_point-4 only, so the three points at
        /// each end cannot stretch the scale. A flat non-zero curve gets min set to 0, and a curve
        /// that is flat at zero returns false without drawing anything.
        /// </summary>
        public bool PlotProfil2(double[,] spectre, int nb_point,GraphicsPath gplot, int h, int pos_x, double scale, ref double min,ref double max)
        { /* normalise images to fit height */
            try
            {
                int marge = 0;
                int h1 = h - 2 * marge - 1;
                // Extraction min max spectre 
                min =  1.0E+8;
                max = -1.0E+8;
                for (int i = 3; i < nb_point - 3; i++)
                {
                    if (spectre[i, 1] > max) max = spectre[i, 1];
                    if (spectre[i, 1] < min) min = spectre[i, 1];
                }
                if (max == min && max != 0)
                {
                    min = 0.0;
                }
                else
                {
                    if (max == min && max == 0) return (false);
                }
                double zoom = scale;
                double ymin = min;
                double ymax = max;
                // The range is spread over 110% of the height, and margeY lifts every point by 5%
                // of the range. With h=101, min=0 and max=10: facy = 100/11 ≈ 9.09, value 0 maps
                // to y ≈ 96.5 and value 10 maps to y ≈ 5.5.
                double facy = (double)(h1) / (1.10 * (ymax - ymin));
                double margeY = 0.05 * (ymax - ymin);
                double x_dec = spectre[pos_x, 0];
                double y = ymin;
                float gh_margin_i = marge;
                float gh_margin_j = marge;
                System.Drawing.PointF[] spectrePt = new System.Drawing.PointF[nb_point];
                for (int i = 0; i < nb_point; i++)
                {
                    // Point pos_x lands at x=0 and each further index moves right by scale pixels.
                    // With scale 2, index pos_x+10 lands at x=20, and indices before pos_x get
                    // negative x.
                    double x = (i - pos_x) * zoom;
                    double y1 = (spectre[i, 1] - y + margeY) * facy;
                    float h_i = (float)x + gh_margin_i;
                    float h_j = h - ((float)y1 + gh_margin_j);
                    // Vertical coordinates are clamped to 0..4095. Horizontal ones are not
                    // clamped.
                    if (h_j < 0) h_j = 0;
                    if (h_j > 4095) h_j = 4095;
                    spectrePt[i] = new System.Drawing.PointF(h_i, h_j);
                }
                gplot.AddLines(spectrePt);
            }
            catch (Exception e) // Traitement des exceptions
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e);
                return (false);
            }
            return true;
        }

        /// <summary>
        /// Uses the same mapping as PlotProfil2, but takes min and max from the caller, for
        /// instance the values PlotProfil2 returned. There is no check that max differs from min
        /// here.
        /// </summary>
        public bool PlotProfil3(double[,] spectre, int nb_point, GraphicsPath gplot, int h, int pos_x, double scale,double min,double max)
        { 
            try
            {
                int marge = 0;
                int h1 = h - 2 * marge - 1;
                
                double zoom = scale;
                double ymin = min;
                double ymax = max;
                double facy = (double)(h1) / (1.10 * (ymax - ymin));
                double margeY = 0.05 * (ymax - ymin);
                double x_dec = spectre[pos_x, 0];
                double y = ymin;
                float gh_margin_i = marge;
                float gh_margin_j = marge;
                System.Drawing.PointF[] spectrePt = new System.Drawing.PointF[nb_point];
                for (int i = 0; i < nb_point; i++)
                {
                    double x = (i - pos_x) * zoom;
                    double y1 = (spectre[i, 1] - y + margeY) * facy;
                    float h_i = (float)x + gh_margin_i;
                    float h_j = h - ((float)y1 + gh_margin_j);
                    if (h_j < 0) h_j = 0;
                    if (h_j > 4095) h_j = 4095;
                    spectrePt[i] = new System.Drawing.PointF(h_i, h_j);
                }
                gplot.AddLines(spectrePt);
            }
            catch (Exception e) // Traitement des exceptions
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e);
                return (false);
            }
            return true;
        }

        /// <summary>
        /// Clears g to white, draws a blue border and scales x linearly from the first to the last
        /// x value across width w1, so x values are expected in ascending order. Intensity uses the
        /// full range of all points and is not clamped. The same points are drawn in Firebrick on g
        /// and appended to gplot.
        /// </summary>
        public bool PlotProfil(double[,] spectre, int nb_point, Graphics g, GraphicsPath gplot, int w, int h)
        { /* normalise images to fit height */
            try
            {
                int marge = 0;
                int w1 = w - 2 * marge - 1;
                int h1 = h - 2 * marge - 1;
                Pen p = new Pen(Color.Blue);
                g.Clear(Color.White);
                g.DrawRectangle(p, marge, marge, w1, h1);
                g.SmoothingMode = SmoothingMode.HighSpeed;
                // Extraction min max spectre 
                double min = 1.0E+8;
                double max = -1.0E+8;
                for (int i = 0; i < nb_point; i++)
                {
                    if (spectre[i, 1] > max) max = spectre[i, 1];
                    if (spectre[i, 1] < min) min = spectre[i, 1];
                }
                double xmin = spectre[0, 0];
                double xmax = spectre[nb_point - 1, 0];
                double ymin = min;
                double ymax = max;
                double facx = (double)(w1) / (xmax - xmin);
                double facy = (double)(h1) / (1.10 * (ymax - ymin));
                double margeY = 0.05 * (ymax - ymin);
                double x = xmin;
                double y = ymin;
                xmin = (spectre[0, 0] - x) * facx;
                ymin = (spectre[0, 1] - y) * facy;
                float gh_margin_i = marge;
                float gh_margin_j = marge;
                p = new Pen(Color.Firebrick);
                PointF[] spectrePt = new PointF[nb_point];
                for (int i = 0; i < nb_point; i++)
                {
                    double x1 = (spectre[i, 0] - x) * facx;
                    double y1 = (spectre[i, 1] - y + margeY) * facy;
                    float h_i = (float)x1 + gh_margin_i;
                    float h_j = h - ((float)y1 + gh_margin_j);
                    spectrePt[i] = new PointF(h_i, h_j);
                }
                g.DrawLines(p, spectrePt);
                gplot.AddLines(spectrePt);
                p.Dispose();
            }
            catch (Exception e) // Traitement des exceptions
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + e);
                return (false);
            }
            return true;
        }

      /// <summary>
      /// Returns null when there is no pixel data. Otherwise it returns a newly created bitmap that
      /// the caller owns. The display range runs from p.sb to p.sh, and a zero range is replaced by
      /// 0.01 to avoid division by zero.
      /// </summary>
      public Bitmap Display(IMAGE p, Bitmap _bmpBuffer, PictureBox picture, bool flag_rainbow, double lambda1, double lambda2)
      {
          if (p.pic == null) return null;
          double val;
          double r; 
          double? b;

          Byte R;
          Byte G;
          Byte B;
          double dyn = 1.0 * (p.sh - p.sb);
          if (dyn == 0.0) dyn = 0.01;
          // Rows of a 24-bit bitmap are padded to a multiple of 4 bytes, and 3*imax + imax%4 gives
          // exactly that length. For example, imax=5 gives 15+1 = 16 bytes and imax=6 gives 18+2 =
          // 20 bytes.
          int reste = p.imax % 4;
          int mod = 3 * p.imax + reste;
          double[] lambdaR = new double[p.imax];
          double[] lambdaG = new double[p.imax];
          double[] lambdaB = new double[p.imax];
          // Each column gets red, green and blue weights from its position in lambda1..lambda2,
          // with x = lambda1 + i*(lambda2-lambda1)/imax. For x=4650 the weights are R=0,
          // G=(4650-4400)/500=0.5 and B=1.
          if (flag_rainbow == true)
          {
              double dx = (lambda2 - lambda1) / p.imax;
              for (int i = 0; i < p.imax; i++)
              {
                  double x = lambda1 + i * dx;
                  if (x < 3800.0)
                  {
                      lambdaR[i] = 1.0;
                      lambdaG[i] = 0.0;
                      lambdaB[i] = 1.0;
                  }
                  else if (3800.0 <= x && x < 4400.0)
                  {
                      lambdaR[i] = (4400.0 - x) / 600.0;
                      lambdaG[i] = 0.0;
                      lambdaB[i] = 1.0;
                  }
                  else if (4400.0 <= x && x < 4900.0)
                  {
                      lambdaR[i] = 0.0;
                      lambdaG[i] = (x - 4400.0) / 500.0;
                      lambdaB[i] = 1.0;
                  }
                  else if (4900.0 <= x && x < 5100.0)
                  {
                      lambdaR[i] = 0.0;
                      lambdaG[i] = 1.0;
                      lambdaB[i] = (5100.0 - x) / 200.0;
                  }
                  else if (x >= 5100.0 && x < 5800.0)
                  {
                      lambdaR[i] = (x - 5100.0) / 700.0;
                      lambdaG[i] = 1.0;
                      lambdaB[i] = 0.0;
                  }
                  else if (x >= 5800.0 && x < 6450.0)
                  {
                      lambdaR[i] = 1.0;
                      lambdaG[i] = (6450.0 - x) / 650.0;
                      lambdaB[i] = 0.0;
                  }
                  else if (x >= 6450.0)
                  {
                      // Above 6450 the red weight falls linearly and reaches 0 at 9000. Beyond
                      // 9000 it turns negative, and the clamp later sends that channel to 0.
                      lambdaR[i] = (9000.0 - x) / 2550.0;
                      lambdaG[i] = 0.0;
                      lambdaB[i] = 0.0;
                  }
              }
          }
          // The Graphics object only supplies the resolution for the new bitmap. The finally block
          // disposes it.
          Graphics g = picture.CreateGraphics();
          try
          {
              _bmpBuffer = new Bitmap(
              p.imax,
              p.jmax, g);
              Rectangle r2 = new Rectangle(
                  0, 0,
                  p.imax,
                  p.jmax);
              BitmapData _bmData =
                  _bmpBuffer.LockBits(r2,
                  ImageLockMode.ReadWrite,
                  PixelFormat.Format24bppRgb);
              // Writing through a raw pointer needs the project to be compiled with unsafe code
              // allowed.
              unsafe
              {
                  Byte* _pbScan0 = (Byte*)_bmData.Scan0.ToPointer();
                  int imax = p.imax;
                  int jmax = p.jmax;
                  int sb = p.sb;
                  if (flag_rainbow == false)
                  {
                      for (int jj = 0; jj < jmax; jj++)
                      {
                          int stride = jj * mod;
                          for (int ii = 0; ii < imax; ii++)
                          {
                              // Bitmap row jj reads image row jmax-jj-1, so image row 0 appears at
                              // the bottom of the picture.
                              int index = ii + imax * (jmax - jj - 1);
                              // Linear stretch clamped to 0..255. With sb=100, sh=1100 and a pixel
                              // of 600, val = 255*500/1000 = 127.5, stored as 127.
                              val = 255.0 * (p.pic[index] - sb) / dyn;
                              if (val < 0.0)
                                  R = 0;
                              else if (val > 255.0)
                                  R = 255;
                              else R = (Byte)val;
                              // Pixels equal to -99999 bypass the stretch and are written as the
                              // fixed colour B=0, G=60, R=255.
                              if (p.pic[index] != -99999)
                              {
                                  _pbScan0[stride++] = R; //B
                                  _pbScan0[stride++] = R; //G
                                  _pbScan0[stride++] = R; //R
                              }
                              else
                              {
                                  _pbScan0[stride++] = 0; //B
                                  _pbScan0[stride++] = 60; //G
                                  _pbScan0[stride++] = 255; //R
                              }
                          }
                      }
                  }
                  else
                  {
                      for (int jj = 0; jj <jmax; jj++)
                      {
                          int stride = jj * mod;
                          for (int ii = 0; ii < imax; ii++)
                          {
                              int index = ii + imax * (jmax - jj - 1);
                              // Each channel weights the pixel, truncates the result to an integer
                              // and then stretches it like the grey case. The variable names are
                              // crossed: B holds the lambdaR result and R holds the lambdaB
                              // result.
                              r = p.pic[index] * lambdaR[ii];
                              b = (int)r;
                              val = 255.0 * ((int)b - sb) / dyn;
                              if (val < 0.0)
                                  B = 0;
                              else if (val > 255.0)
                                  B = 255;
                              else B = (Byte)val;
                              r = p.pic[index] * lambdaG[ii];
                              b = (int)r;
                              val = 255.0 * ((int)b - sb) / dyn;
                              if (val < 0.0)
                                  G = 0;
                              else if (val > 255.0)
                                  G = 255;
                              else G = (Byte)val;
                              r = p.pic[index] * lambdaB[ii];
                              b = (int)r;
                              val = 255.0 * ((int)b - sb) / dyn;
                              if (val < 0.0)
                                  R = 0;
                              else if (val > 255.0)
                                  R = 255;
                              else R = (Byte)val;
                              // Memory order is blue, green, red, so writing R then G then B puts
                              // the lambdaB value in the blue byte and the lambdaR value in the
                              // red byte.
                              if (p.pic[index] != -99999)
                              {
                                  _pbScan0[stride++] = R; //B
                                  _pbScan0[stride++] = G; //G
                                  _pbScan0[stride++] = B; //R
                              }
                              else
                              {
                                  _pbScan0[stride++] = 0; //B
                                  _pbScan0[stride++] = 60; //G
                                  _pbScan0[stride++] = 255; //R
                              }
                          }
                      }
                  }
              }
              // The bits must be unlocked before the bitmap is returned or drawn.
              _bmpBuffer.UnlockBits(_bmData);
          }
          finally
          {
              if (g != null)
                  ((IDisposable)g).Dispose();
          }
          return _bmpBuffer;         
      }
    }
}
