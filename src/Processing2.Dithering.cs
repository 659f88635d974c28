/*
 * Image and spectrum operations that load files named from a directory prefix, transform the data,
 * write a result file and report progress in a WinForms text box. dithering2D stacks a numbered
 * image series onto a finer grid, using per-image shifts read from shift.lst. DivFit fits a
 * nine-parameter surface to selected pixels and hands the division to Processing.DivImg. The l_*
 * methods load a one-dimensional spectrum into FileIO.spectre (column 0 wavelength, column 1
 * intensity), change it in place and save it. Errors become a message box and a false return.
 * FileIO and MathLib objects are created locally in each method, so no state carries over between
 * calls.
 */
using System;
using System.Linq;
using System.IO;

namespace dalsavan
{
    partial class Processing2
    {
      /// <summary>
      /// Dithering 
      /// </summary>
      public bool dithering2D(string path, string nom_in, string nom_out, double resolution, int nb_pic,
                               ref FITS_2D header, System.Windows.Forms.TextBox txtOut)
      {
         
         // Any exception raised inside, such as a missing shift.lst or an unparsable number, is
         // caught below, shown with its full text in a message box and turned into a false return.
         try
         {
            txtOut.Text = txtOut.Text + "Dithering... \r\n";
            // Moving the caret to the end and scrolling keeps the newest progress line visible.
            // DoEvents lets the form repaint, since the whole method runs on the UI thread.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            
            // Tailles du noyau d'interpolation
            double a = 1.2;
            // a is the side of the square footprint each input pixel is spread over, measured in
            // output pixels. inv_aa divides overlap areas so that a footprint lying wholly on the
            // output grid sums to a weight of 1 (1.44 × 1/1.44).
            double demi_a = a / 2.0;
            double inv_aa = 1.0 / (a * a);
            
            // --- contrôles ---
            
            if (nb_pic < 1)
            {
               // Zero or negative image counts stop here, before any file is touched.
               System.Windows.Forms.MessageBox.Show("Nombre d'images incorrect.",
                            Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
               return (false);
            }
            
            int k;
            string nom_im;
            // Inputs are named path + nom_in + k + Global.FITS for k from 1 to nb_pic. All of them
            // must exist before processing starts, so a gap in the series aborts early.
            for (k = 1; k <= nb_pic; k++)
            {
               nom_im = path + nom_in + k.ToString() + Global.FITS;
               if (!File.Exists(nom_im))
               {
                  if (Global.LANGUE == "FR")
                  {
                     System.Windows.Forms.MessageBox.Show("L\'image " + nom_im + " est introuvable.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
                  }
                  else
                  {
                     System.Windows.Forms.MessageBox.Show("Image " + nom_im + " not found.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
                  }
                  return (false);
               }
            }
            
            // The shift file sits in the same directory. Each non-blank line holds the dx and dy
            // shift of one image, and the k-th such line belongs to image k.
            string nom_shift = path + "shift.lst";
            
            // Vérifie le fichier de décalage
            StreamReader lecture;
            
            int nc = 2;
            string[] columns;
            string line;
            char[] separators = new char[] { ' ', '\t'};
            
            // The first pass only validates the column count and counts non-blank lines, so that
            // the count can be checked against nb_pic and used to size dx and dy.
            lecture = new StreamReader(nom_shift);
            int nbl = 0;
            
            while ((line = lecture.ReadLine()) != null)
            {
               line = line.Trim();
               if (line.Length != 0)
               {
                  // Splitting on spaces and tabs with empty entries removed lets columns be
                  // separated by any run of blanks: "0.5 \t -1.25" gives two columns.
                  columns = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                  if (columns.Length != nc)
                  {
                     System.Windows.Forms.MessageBox.Show("Le nombre de colonnes est différent de " + nc.ToString() + "\r\ndans la ligne : " + line + "\r\ndu fichier : " + 
                     nom_shift,
                             Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Hand);
                     lecture.Close();
                     lecture.Dispose();
                     return (false);
                  }
                  
                  nbl++;
               }
                      
            }
            
            lecture.Close();
            lecture.Dispose();
            
            // Blank lines are not counted, so a trailing empty line is harmless, but every image
            // needs exactly one shift line.
            if (nbl != nb_pic)
            {
               if (Global.LANGUE == "FR")
               {
                  System.Windows.Forms.MessageBox.Show("Nombre d\'images et le nombre de lignes dans le fichier de décalage est incohérent.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
               }
               else
               {
                  System.Windows.Forms.MessageBox.Show("Incoherent number of images and number of lines in shift file.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
               }
               return (false);
            }
           
            // Allocation
            double[] dx = new double[nbl];
            double[] dy = new double[nbl];
            
            // Charge les décalages
            
            lecture = new StreamReader(nom_shift);
            
            nbl = 0;
            
            while ((line = lecture.ReadLine()) != null)
            {
               line = line.Trim();
               if (line.Length != 0)
               {
                  columns = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                  if (columns.Length != nc)
                  {
                     System.Windows.Forms.MessageBox.Show("Le nombre de colonnes est différent de " + nc.ToString() + "\r\ndans la ligne : " + line + "\r\ndu fichier : " + 
                     nom_shift,
                             Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Hand);
                     lecture.Close();
                     lecture.Dispose();
                     return (false);
                  }
                  dx[nbl] = Convert.ToDouble(columns[0]);
                  dy[nbl] = Convert.ToDouble(columns[1]);
                  nbl++;
               }
                      
            }
            lecture.Close();
            lecture.Dispose();
               
            // Images à sommer
            
            FileIO file_io = new FileIO();
            // One IMAGE value is reused for every load and, at the end, as the output buffer
            // written to disk.
            IMAGE pix_entree = new IMAGE();
            pix_entree.pic = null;
            pix_entree.date = null;
            pix_entree.imax = 0;
            pix_entree.jmax = 0;
            pix_entree.jd = 0.0;
            pix_entree.exposure = 0.0;
            pix_entree.sh = 4095;
            pix_entree.sb = 0;
            
            // Image 1 is loaded here only to fix the input size and the reference mean. It is
            // loaded again inside the main loop and stacked like the others.
            nom_im = path + nom_in + "1" + Global.FITS;
            
            if (!file_io.LoadImage(nom_im, ref pix_entree, ref header))
            {
               return (false);
            }
            
            // nx, ny and ndim come from image 1 and are used to index every later image, so the
            // whole series is expected to share one size.
            int nx = pix_entree.imax;
            int ny = pix_entree.jmax;
            int ndim = nx * ny;
            
            // Output size is truncated to whole pixels. Resolution 2.0 with nx = 512 gives 1024;
            // resolution 1.5 with nx = 101 gives 151 (151.5 truncated).
            int nx_out = (int)(resolution * nx);
            int ny_out = (int)(resolution * ny);
            int ndim_out = nx_out * ny_out;
            
            // Allocation
            
            double[] somme = new double[ndim_out];
            // somme holds the running weighted mean at each output pixel and poids the total
            // weight gathered there. Both start at zero.
            double[] poids = new double[ndim_out];
            
            
            int i;
            
            // Moyenne image de reférence

            double moy_re = 0.0;
            // The mean of image 1 is the brightness reference that every image is scaled to.
            for (i = 0; i < ndim; i++)
            {
               moy_re += pix_entree.pic[i];
            }
            moy_re /= ndim;
            
            // Facteur de brillance
            double moy_k;
            double facteur_k;
            int im, ii, jj, jjn, kk;
            int j, jm, ik, ip;
            double xk, yk, fk;
            double jk_deb, jk_fin;
            double ik_deb, ik_fin;
            double surf_commune;
            double prov_som;
            double val_som;
            
            // Main loop: each image is loaded, scaled to the reference mean and spread onto the
            // output grid with its own shift.
            for (k = 1; k <= nb_pic; k++)
            {
               nom_im = path + nom_in + k.ToString() + Global.FITS;
               
               if (!file_io.LoadImage(nom_im, ref pix_entree, ref header))
               {
                  return (false);
               }
               
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Traitement de l'image " + nom_im + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Process image " + nom_im + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               // Moyenne image
                  
               moy_k = 0.0;
               for (i = 0; i < ndim; i++)
               {
                  moy_k += pix_entree.pic[i];
               }
               
               moy_k /= ndim;
               // For example, a reference mean of 1000 and an image mean of 800 give facteur_k =
               // 1.25. For image 1 the factor is exactly 1.
               facteur_k = moy_re / moy_k;
               
               // Normalisation et ajout itératif
               
               for (jj = 0; jj < ny; jj++)
               {
                  im = jj * nx;
                  // yk is the footprint centre in output coordinates, where output row j covers
                  // [j, j + 1). Resolution 2, jj = 3 and dy = 0.25 give yk = 2 × 3.25 + 0.5 = 7.0
                  // and kk = 7.
                  yk = resolution * (jj + dy[k-1]) + 0.5;
                  kk = (int)yk;
                  
                  for (ii = 0; ii < nx; ii++)
                  {
                     fk = pix_entree.pic[im + ii] * facteur_k;
                     // Same mapping along X with the dx of image k. ik is the output column
                     // holding the footprint centre.
                     xk = resolution * (ii + dx[k - 1]) + 0.5;
                     ik = (int)xk;
                     
                     // 3 points en Y
                     
                     for (jjn = -1; jjn <= 1; jjn++)
                     {
                        j = kk + jjn;
                        // Rows above the grid are skipped. Rows only increase, so the first row
                        // past the bottom ends the loop.
                        if (j < 0) continue;
                        if (j > ny_out - 1) break;
                        jm = j * nx_out;
                        
                        // 3 points en X
                        
                        for (i = -1; i <= 1; i++)
                        {
                           // Columns are clipped the same way as rows: negative ones are skipped
                           // and the first one past the right edge ends the loop.
                           ip = ik + i;
                           if (ip < 0) continue;
                           if (ip > nx_out - 1) break;
                        
                           // Noyau d'intégration (polygone rectangulaire)
                              
                           ik_deb = System.Math.Max(xk - demi_a, (double)ip);
                           ik_fin = System.Math.Min(xk + demi_a, (double)(ip + 1));
                              
                           jk_deb = System.Math.Max(yk - demi_a, (double)j);
                           jk_fin = System.Math.Min(yk + demi_a, (double)(j + 1));
                              
                           // Worked case: xk = yk = 7.0 gives overlaps of 0.6 with columns 6 and 7
                           // and none with 8 (7.6 < 8). So four output pixels each get 0.6 × 0.6 /
                           // 1.44 = 0.25.
                           if (ik_fin > ik_deb && jk_fin > jk_deb)
                           {
                              // Surface commune 
                              
                              surf_commune = (ik_fin - ik_deb) * (jk_fin - jk_deb) * inv_aa;
                              
                              // Apporte l'image pondérée
                              
                              prov_som = somme[jm + ip];
                              val_som = poids[jm + ip];
                              poids[jm + ip] = val_som + surf_commune;
                              // This is an incremental weighted mean. A pixel holding 100 with
                              // weight 0.5 that receives 200 with weight 0.25 becomes (100 × 0.5 +
                              // 200 × 0.25) / 0.75 ≈ 133.3 with weight 0.75. val_som keeps the old
                              // weight, and the positive-overlap test keeps the divisor above
                              // zero.
                              somme[jm + ip] = (prov_som * val_som + surf_commune * fk) / (val_som + surf_commune);
                           }
                        }
                     }
                  }
               }
            }
            
            // The rounded means replace the pixel data. Output pixels that no footprint reached
            // keep 0.
            pix_entree.pic = new int[ndim_out];
            pix_entree.imax = nx_out;
            pix_entree.jmax = ny_out;
            
            int nn;
            
            for (nn = 0; nn < ndim_out; nn++)
            {
               pix_entree.pic[nn] = (int)Math.Round(somme[nn]);
            }
            
            // The output name is path + nom_out + Global.FITS. The header passed by ref through
            // the LoadImage calls is the one written with it.
            nom_im = path + nom_out + Global.FITS;
            txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + nom_im + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            
            // A failed write yields false; otherwise control falls through to the true return.
            if (!file_io.writeFits32(nom_im, pix_entree, header))
            {
               return (false);
            }
               
          }
          
          catch (Exception ex)
          {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex);
             return (false);
          }

          return (true);
      } // dithering
      
      
      /// <summary>
      /// Test de la méthode moindre carrés
      /// </summary>
      public void test()
      {
           // The nine samples on a 3 × 3 grid lie exactly on the plane Z = 100 − 8X + 12Y: (1, 0)
           // gives 92, (0, 1) gives 112 and (2, 2) gives 108.
           int nparam = 4;
           int ndata = 9;
           double[] X = new double[ndata];
           double[] Y = new double[ndata];
           double[] Z = new double[ndata];
           
           X[0] = 0; Y[0] = 0; Z[0] = 100;
           X[1] = 1; Y[1] = 0; Z[1] = 92;
           X[2] = 2; Y[2] = 0; Z[2] = 84;
           X[3] = 0; Y[3] = 1; Z[3] = 112;
           X[4] = 1; Y[4] = 1; Z[4] = 104;
           X[5] = 2; Y[5] = 1; Z[5] = 96;
           X[6] = 0; Y[6] = 2; Z[6] = 124;
           X[7] = 1; Y[7] = 2; Z[7] = 116;
           X[8] = 2; Y[8] = 2; Z[8] = 108;
           
           
           double[] Z_hat = new double[ndata];
           // model has one row per sample and one column per parameter. Z_hat holds the values
           // handed to the solver.
           double[,] model = new double[ndata, nparam];
           double[] sigma = new double[ndata];
           double[] paramfit = new double[nparam];
           
           int i;
           
           // A sigma of 1 gives every sample equal weight in the fit.
           for (i = 0; i < ndata; i++) sigma[i] = 1.0;

           MathLib smath = new MathLib();
           
           // fmodele receives model and Z_hat before they reach GeneralLeastSquare together with
           // sigma, so the two calls must stay in this order. The solver writes nparam
           // coefficients into paramfit, shown here as four numbers.
           smath.fmodele(nparam, X, Y, Z, model, Z_hat);
                     
           smath.GeneralLeastSquare(Z_hat, sigma, model, ndata, nparam, paramfit);

           System.Windows.Forms.MessageBox.Show(paramfit[0].ToString() + "  " + 
                     paramfit[1].ToString() + " " + paramfit[2].ToString() + " " + 
                     paramfit[3].ToString());
      }
     
     
      /// <summary>
      /// Ajuste un modèle synthétique à 9 paramètres sur l'image et divise l'image par ce modèle
      /// </summary>
      public bool DivFit(string path, string image, string result, ref FITS_2D header)
      {
         try
         {
            FileIO file_io = new FileIO();
            string nom_ref = path + image + Global.FITS;
            IMAGE tab;
            // tab is declared without new, which C# allows only for a struct. That is why every
            // field is assigned before tab is passed by ref.
            tab.pic = null;
            tab.date = null;
            tab.imax = 0;
            tab.jmax = 0;
            tab.jd = 0.0;
            tab.exposure = 0.0;
            tab.sh = 4095;
            tab.sb = 0;
                  
            // Charge l'image
            if (!file_io.LoadImage(nom_ref, ref tab, ref header))
            {
               return (false);
            }
            
            int nx = tab.imax;
            int ny = tab.jmax;
            
            int n, j, k;
            int ikm, ikp, ijm, ijp;
            int nbp = 0;
            
            // The first pass only counts usable pixels. Just interior pixels are tested, so all
            // four neighbours exist. A pixel counts when its value exceeds 10 and it differs from
            // each neighbour by less than 200.
            for (j = 1; j < ny - 1; j++)
            {
               for (k = 1; k < nx - 1; k++)
               {
                  ikm = k + j * nx;
                  // ikm first holds the centre index. ikp, ijm and ijp are the differences to the
                  // right, left and next-row neighbours, taken before the following statement
                  // overwrites ikm with the previous-row difference, so these four statements must
                  // stay in this order.
                  ikp = System.Math.Abs(tab.pic[k + 1 + j * nx] - tab.pic[ikm]);
                  ijm = System.Math.Abs(tab.pic[k - 1 + j * nx] - tab.pic[ikm]);
                  ijp = System.Math.Abs(tab.pic[k + (j + 1) * nx] - tab.pic[ikm]);
                  ikm = System.Math.Abs(tab.pic[k + (j - 1) * nx] - tab.pic[ikm]);
                  
                  // For example, a centre of 500 with neighbours 480, 520, 690 and 510 is kept
                  // (largest difference 190). A neighbour of 710 (difference 210) rejects it.
                  if (tab.pic[k + j * nx] > 10 && ikp < 200 && ijm < 200 
                                          && ijp < 200 && ikm < 200 )
                  {
                     nbp++;
                  }
               }
            }
            
            // Ajuste au modèle à 9 paramètres
            int nparam = 9;
            double[] xp = new double[nbp];
            double[] yp = new double[nbp];
            double[] fp = new double[nbp];
            n = 0;
            // Second pass, using the same test, to fill the arrays sized by the count. The two
            // tests must stay identical or n will not match nbp. Samples take pixel coordinates
            // from 1, those at which SyntheImage evaluates the model.
            for (j = 1; j < ny - 1; j++)
            {
               for (k = 1; k < nx - 1; k++)
               {
                  ikm = k + j * nx;
                  ikp = System.Math.Abs(tab.pic[k + 1 + j * nx] - tab.pic[ikm]);
                  ijm = System.Math.Abs(tab.pic[k - 1 + j * nx] - tab.pic[ikm]);
                  ijp = System.Math.Abs(tab.pic[k + (j + 1) * nx] - tab.pic[ikm]);
                  ikm = System.Math.Abs(tab.pic[k + (j - 1) * nx] - tab.pic[ikm]);
                  
                  if (tab.pic[k + j * nx] > 10 && ikp < 200 && ijm < 200 
                                          && ijp < 200 && ikm < 200 )
                  {
                     xp[n] = k + 1;
                     yp[n] = j + 1;
                     fp[n] = tab.pic[k + j * nx];
                     n++;
                  }
               }
            }
            // The model has one row per selected pixel and nine parameter columns. A sigma of 1
            // weights every pixel equally.
            double[] synimage = new double[nbp];
            double[,] model = new double[nbp, nparam];
            double[] sigma = new double[nbp];
            double[] paramfit = new double[nparam];
            
            int i;
            
            for (i = 0; i < nbp; i++) sigma[i] = 1.0;

            MathLib smath = new MathLib();
            
            // fmodele receives the samples, GeneralLeastSquare fits the nine coefficients into
            // paramfit, and SyntheImage uses them with tab. Because IMAGE is a struct passed by
            // value, SyntheImage can change the caller's image only through the shared pic array;
            // tab.imax and tab.jmax stay as loaded.
            smath.fmodele(nparam, xp, yp, fp, model, synimage);
                      
            smath.GeneralLeastSquare(synimage, sigma, model, nbp, nparam, paramfit);
            
            smath.SyntheImage(nparam, tab, paramfit);
            
            // Sauve l'image
        
            string nom_sortie = path + "@synthe" + Global.FITS;
            
            // The model image is written as @synthe in the working directory, replacing any
            // earlier file of that name. That is the name handed to DivImg below.
            if (!file_io.writeFits32(nom_sortie, tab, header))
            {
               return (false);
            }
            
            double val_moy = 0.0;
            
            for (j = 0; j < ny; j++)
            {
               for (k = 0; k < nx; k++)
               {
                  val_moy += tab.pic[k + j * nx];
               }
            }
            
            // 1.0 * nx is evaluated first as a double, so nx * ny is never computed in int
            // arithmetic.
            val_moy /= (1.0 * nx * ny);
                  
            // Correction du champ panaché
            Processing proc = new Processing();
            
            // DivImg gets the input name, the model name @synthe, the output name and val_moy, the
            // mean of the model image just written.
            proc.DivImg(path, image, "@synthe", result, val_moy, ref header);
            
            return (true);
          }
          
          catch (Exception ex)
          {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex);
             return (false);
          }
     } // DivFit
     
     /// <summary>
     /// Décalage du spectre selon l'axe X, Lambda.
     /// </summary>
     public bool l_shift(string path, string nom_in, string nom_out, double delta_lambda, System.Windows.Forms.TextBox txtOut)
     {
         try
         {
            string nom_spec_dat;
            
            // Unlike the other spectrum methods, this one reads and writes a .dat text spectrum
            // through ChargeSpectre and SauveSpectre.
            nom_spec_dat = path + nom_in + ".dat";
            FileIO file_io = new FileIO();
            MathUtil mathutil = new MathUtil();
            
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               // A non-zero return from ChargeSpectre means failure. On success, n holds the
               // number of rows loaded into file_io.spectre.
               if (file_io.ChargeSpectre(nom_spec_dat, 2, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               double[] X = new double[n];
               double[] Y = new double[n];
               double[] y2 = new double[n];
               double[] sig = new double[n];
               double[] p = new double[n];

               int i;
               // Copies are made because the intensities in spectre are overwritten below, while
               // the spline still needs the originals.
               for (i = 0; i < n; i++)
               {
                  X[i] = file_io.spectre[i, 0];
                  Y[i] = file_io.spectre[i, 1];
               }
               
               // spline computes coefficients from X and Y into sig, p and y2. seval evaluates
               // that curve from the same arrays, so they must not change in between.
               mathutil.spline(n, X, Y, sig, p, y2);
               
               double x, yc;               
               
               for (i = 0; i < n; i++)
               {
                  // Each sample takes the original curve's value at λ − delta_lambda, which moves
                  // features to longer wavelengths. With delta_lambda = 2, the value at 6565 comes
                  // from 6563. Wavelengths stay unchanged.
                  x = file_io.spectre[i, 0] - delta_lambda;
                  yc = mathutil.seval(n, x, X, Y, sig, p, y2);
                  file_io.spectre[i, 1] = yc;
               }
               
               string nom_spec_out = path + nom_out + ".dat";
               file_io.SauveSpectre(nom_spec_out, n);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } // l_shift
      
      
      /// <summary>
      /// Injection de raie d'émission sur le spectre, donc on indique directement la lambda
      /// </summary>
      public bool l_put(string path, string nom_in, string nom_out, double lambda, 
                               double intensity, System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            // From here on, spectra are FITS files read with ChargeSpectreFits and written with
            // SauveSpectreFits. A non-zero load result means failure.
            nom_spec_dat = path + nom_in + Global.FITS;
            FileIO file_io = new FileIO();
            
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               int i;
               int k = 0;
               // Nearest-sample search: the first sample within 10^6 becomes the candidate, and
               // the strict comparison keeps the earlier sample on a tie. With samples at 6562 and
               // 6564 and lambda 6563, the one at 6562 wins.
               double delta = 1000000.0;
               for (i = 0; i < n; i++)
               {
                  
                  if (System.Math.Abs(lambda - file_io.spectre[i, 0]) < delta)
                  {
                     delta = System.Math.Abs(lambda - file_io.spectre[i, 0]);
                     k = i;
                  }
               }
               
               // The nearest sample's intensity is replaced, not added to. Its wavelength and all
               // other samples are left as loaded.
               file_io.spectre[k, 1] = intensity;
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, n);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_put
      
      
      
     /// <summary>
     /// Remplit le spectre d'une valeur
     /// </summary>
      public bool l_fill(string path, string nom_in, string nom_out, double intensity, 
                                                    System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            nom_spec_dat = path + nom_in + Global.FITS;
            FileIO file_io = new FileIO();
            
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               int i;
               
               // Every intensity is set to the given value while wavelengths are kept, giving a
               // flat spectrum on the input's wavelength grid.
               for (i = 0; i < n; i++)
               {
                  file_io.spectre[i, 1] = intensity;
               }
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, n);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_fill
      
      
      /// <summary>
      /// Spectre en photons
      /// </summary>
      public bool l_w2p(string path, string nom_in, string nom_out, 
                                                    System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            nom_spec_dat = path + nom_in + Global.FITS;
            FileIO file_io = new FileIO();
            
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               int i;
               
               for (i = 0; i < n; i++)
               {
                  // Each intensity is multiplied by its own wavelength with no other constant, so
                  // 2.0 at 5000 becomes 10000.
                  file_io.spectre[i, 1] = file_io.spectre[i, 1] * file_io.spectre[i, 0];
               }
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, n);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_w2p
      
      
      
      /// <summary>
      /// Effet d'étalonnage en longueur d'onde pour le spectre avec le profil de raie en paramètre
      /// </summary>
      public bool l_histo_effect(string path, string nom_in, string nom_out, 
                                                int facteur, double level,
                                                System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            nom_spec_dat = path + nom_in + Global.FITS;
            
            if (File.Exists(nom_spec_dat))
            {
               FileIO file_io = new FileIO();
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               int i, j;
               // m = n × (2 × facteur + 2) + 1: one level point and 2 × facteur + 1 copies per
               // sample, plus one closing point. n = 3 with facteur = 1 gives 13. A negative
               // facteur makes the inner loop run zero times.
               int m = 0;
               for (i = 0; i < n; i++)
               {
                  m++;
                  for (j = -facteur; j <= facteur; j++)
                  {
                     m++;
                  }
               }
               
               m++;                  
               
               double[,] spe = new double[m, 2];
               
               int k = 0;
               // Each sample emits a point at level followed by 2 × facteur + 1 copies of itself,
               // all at the same wavelength. A plot of the result draws a vertical bar from level
               // up to the sample value.
               for (i = 0; i < n; i++)
               {
                  spe[k, 0] = file_io.spectre[i, 0];
                  spe[k, 1] = level;
                  k++;
                  for (j = -facteur; j <= facteur; j++)
                  {
                     spe[k, 0] = file_io.spectre[i, 0];
                     spe[k, 1] = file_io.spectre[i, 1];
                     k++;
                  }
               }
               
               // The closing point at the last wavelength returns the curve to level. k equals m −
               // 1 here, so the array is exactly full.
               spe[k, 0] = file_io.spectre[n - 1, 0];
               spe[k, 1] = level;
               
               // spectre is replaced by the longer array and saved with m rows, so the output has
               // more points than the input.
               file_io.spectre = new double[m, 2];
               for (i = 0; i < m; i++)
               {
                  file_io.spectre[i, 0] = spe[i, 0];
                  file_io.spectre[i, 1] = spe[i, 1];
               }
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, m);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_histo_effect
      
      
      
      /// <summary>
      /// Black Body 
      /// </summary>
      public bool l_blackbody(string path, string nom_out, 
                              double V, double BC, double T, 
                              bool flag,
                              System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            // No input spectrum is read. spectre is allocated here and filled from the parameters
            // alone.
            FileIO file_io = new FileIO();
            int n = 0;
            double lmin = 3000.0;
            double lmax = 10000.0;
            double dlambada;
            
            double x;
            
            // This loop only counts the grid points from 3000 to 10000 in steps of 1, giving n =
            // 7001.
            for (x = lmin; x <= lmax; x++)
            {
               n++;
            }
            
            // Planck
            file_io.spectre = new double[n, 2];
            int j = 0;
            double lambda = lmin;
            double wm, Bnp, I_hat;
            // The fill loop uses the same start, bound and step as the count, and whole numbers
            // are exact in double, so j ends at exactly n.
            while (lambda <= lmax)
            {
               // wm depends only on V and BC, so it has the same value on every pass.
               wm = 8.46E+34 * Math.Pow(10.0, -0.4 * (V + BC));
               Bnp = Math.Pow(T, 4.0) * Math.Pow(lambda, 4.0) * (Math.Exp(1.44E+8 / T / lambda) - 1.0);
               I_hat = wm / Bnp;
               dlambada = 1.99E-8 * I_hat / lambda;
               
               // With flag false the stored value is dlambada = 1.99E-8 × I_hat / lambda; with
               // flag true it is I_hat itself.
               if (!flag)
               {
                  file_io.spectre[j, 1] = dlambada;
               }
               else
               {
                  file_io.spectre[j, 1] = I_hat;
               }
               file_io.spectre[j, 0] = lambda;
                  
               lambda++;
               j++;
            }
            
            string nom_spec_out = path + nom_out + Global.FITS;
            file_io.SauveSpectreFits(nom_spec_out, n);
            if (Global.LANGUE == "FR")
            {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
            }
            else
            {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
            }
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            System.Windows.Forms.Application.DoEvents();
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_blackbody
      
      
      
     /// <summary>
     /// Padding spectral region
     /// </summary>
      public bool l_pad(string path, string nom_in, string nom_out, double lambda1, 
                                    double lambda2, System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            nom_spec_dat = path + nom_in + Global.FITS;
            FileIO file_io = new FileIO();
               
            // Swapping lets the two bounds be given in either order.
            if (lambda2 < lambda1)
            {
               double k = lambda2;
               lambda2 = lambda1;
               lambda1 = k;
            }
            
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               int i;
               
               for (i = 0; i < n; i++)
               {
                  // Samples inside [lambda1, lambda2], both ends included, are zeroed. With
                  // 6560–6570, a sample at exactly 6560 is set to 0.
                  if (file_io.spectre[i, 0] >= lambda1 && file_io.spectre[i, 0] <= lambda2)
                  {
                     file_io.spectre[i, 1] = 0;
                  }
               }
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, n);
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
            
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_pad
      
      
     /// <summary>
     /// Calcul le flux dans la bande avec les coupures du filtre L
     /// </summary>
      public bool l_band(string path, string nom_in, string nom_out, double lambda1, 
                                   double lambda2, System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            string nom_spec_dat;
            
            // Swapping lets the two bounds be given in either order.
            if (lambda2 < lambda1)
            {
               double k = lambda2;
               lambda2 = lambda1;
               lambda1 = k;
            }
            nom_spec_dat = path + nom_in + Global.FITS;
            FileIO file_io = new FileIO();
               
            if (File.Exists(nom_spec_dat))
            {
               int n = 0;
               
               if (file_io.ChargeSpectreFits(nom_spec_dat, ref n) != 0)
               {
                  return (false);
               }
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre d\'entrée : " + nom_spec_dat + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Input spectrum: " + nom_spec_dat + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
               
               double som = 0.0;
               int m = 0;
               
               int i;
               for (i = 0; i < n; i++)
               {
                  // The kept band is open: samples at exactly lambda1 or lambda2 are zeroed, and
                  // the rest inside are summed. With 5000–6000, samples at 5000 and 6000 become 0
                  // while one at 5001 counts.
                  if (file_io.spectre[i, 0] <= lambda1 || file_io.spectre[i, 0] >= lambda2)
                  {
                     file_io.spectre[i, 1] = 0;
                  }
                  else
                  {
                     som += file_io.spectre[i, 1];
                     m++;
                  }
               }               
               
               string nom_spec_out = path + nom_out + Global.FITS;
               file_io.SauveSpectreFits(nom_spec_out, n);
               // iMoy is the mean of the kept samples and is only reported in the text box. The
               // saved file holds the zeroed spectrum.
               double iMoy = som / m;
               
               if (Global.LANGUE == "FR")
               {
                  txtOut.Text = txtOut.Text + "Spectre de sortie : " + nom_spec_out + "\r\n";
                  txtOut.Text = txtOut.Text + "Signal moyen : " + iMoy.ToString() + "\r\n";
               }
               else
               {
                  txtOut.Text = txtOut.Text + "Output spectrum: " + nom_spec_out + "\r\n";
                  txtOut.Text = txtOut.Text + "Mean signal: " + iMoy.ToString() + "\r\n";
               }
               txtOut.SelectionStart = txtOut.TextLength;
               txtOut.ScrollToCaret();
               System.Windows.Forms.Application.DoEvents();
            }
            else
            {
               System.Windows.Forms.MessageBox.Show("Erreur : le fichier " + nom_spec_dat + " n'est pas trouvé.");
               return (false);
            }
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_band
      
      
     /// <summary>
     /// Photométrie avec la bande dont les coupures sont lambda 1 et lambda 2
     /// </summary>
      public bool l_band2(string path, string nom_in, int nb, double lambda1, 
                          double lambda2, double delta_jd, 
                          double delta_mag, string phot_out,
                          System.Windows.Forms.TextBox txtOut)
      {
         try
         {
            FileIO file_io = new FileIO();
            Processing proc = new Processing();
            
            if (lambda2 < lambda1)
            {
               double temp = lambda2;
               lambda2 = lambda1;
               lambda1 = temp;
            }
             
            // --- Contrôles -----------------------------------------------------------
            
            int k;
            string nom_im;
            
            // Every input must exist before the output file is created, so a missing spectrum
            // leaves no partial photometry file.
            for (k = 1; k <= nb; k++)
            {
               nom_im = path + nom_in + k.ToString() + Global.FITS;
                  
               if (!File.Exists(nom_im))
               {
                  if (Global.LANGUE == "FR")
                  {
                     System.Windows.Forms.MessageBox.Show("Le fichier " + nom_im + " est introuvable.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
                  }
                  else
                  {
                     System.Windows.Forms.MessageBox.Show("File " + nom_im + " not found.",
                           Global.APPLICATION, System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Hand);
                  }
                  return (false);
               }
            }
                  
            // -------------------------------------------------------------------------
            string nom_file = path + phot_out + ".dat";
            // The output gets one text line per spectrum, "x mag", written in input order.
            StreamWriter sw = new StreamWriter(nom_file);
            string phot;
            int n;
            double val;
            int m;
            double x;
            double mag;
            
            for (k = 1; k <= nb; k++)
            {
               nom_im = path + nom_in + k.ToString() + Global.FITS;
               n = 0;
               // file_io is reused: each load replaces spectre and n for the next spectrum.
               if (file_io.ChargeSpectreFits(nom_im, ref n) != 0)
               {
                  return (false);
               }
                
               val = 0.0;
               m = 0;
               int i;
               
               for (i = 0; i < n; i++)
               {
                  // This is the same open-band test as l_band, but the spectrum is only summed,
                  // not changed or saved.
                  if (!(file_io.spectre[i, 0] <= lambda1 || file_io.spectre[i, 0] >= lambda2))
                  {
                     val += file_io.spectre[i, 1];
                     m++;
                  }
               }
               
               // x is the header's jd_mid for the spectrum just loaded, offset by delta_jd.
               x = file_io.header_profil.jd_mid - delta_jd;
               val = val / (1.0 * m);
               
               // mag = −2.5 log10(mean) + delta_mag. A mean of 100 gives −5 + delta_mag, and each
               // factor of 10 in the mean shifts mag by 2.5.
               mag = -2.5 * Math.Log10(val) + delta_mag;
               
               txtOut.Text = txtOut.Text + nom_im + "  ->  (" + x.ToString() 
                                          + "  ,  " + mag.ToString() + ")\r\n";
                                          
               // ToString uses the current culture, so the decimal separator in the output follows
               // the system settings.
               phot = x.ToString() + " " + mag.ToString();
               
               sw.WriteLine(phot);
            }
            
            // Flush and Close push the buffered lines to disk. Without them the file could end up
            // short.
            sw.Flush();
            sw.Close();
         }
         catch (Exception ex)
         {
             System.Windows.Forms.MessageBox.Show("Erreur : " + ex.Message);
             return (false);
         }

         return (true);
      } //l_band2

    } // class Processing2
}
