/*
 * Arithmetic, fill, logarithm and format-conversion operations on FITS images, plus a merge of two
 * spectra. Each method builds file names as path + base name + Global.FITS, loads pixels into an
 * IMAGE through FileIO, transforms the flat pic array in memory and writes a new file, mostly with
 * writeFits32. The FITS_2D header is passed by ref into every load and then handed to the write,
 * so the output carries the keywords of the last file loaded unless the method changes them.
 * Overloads that take a TextBox append progress lines and call DoEvents so the window keeps
 * repainting during long loops. FileIO failures return false at once, and in methods with a try
 * block exceptions are shown in a message box.
 */
using System;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Media.Animation;

namespace dalsavan
{
    partial class Processing
    {
        // ---------------------------------------------
        // Conversion des images FITS 16bits standard ou SBIG --> Fits16bits Hires 256x256
        // avec découpe et sélection dynamique (sb et sh) sur l'image principale uniqement
        // ---------------------------------------------
        public Boolean Conversion2 (
            string path,
            string entree,
            string sortie,
            int nombre,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Converts images numbered 1 to nombre. For each n it loads path+entree+n with the
            // Global.FITS suffix, sets the class member header_tmp to a fixed 16-bit, two-axis,
            // 256 by 256 layout with scale 1 and offset 0, clears its descriptive keywords and
            // writes path+sortie+n with a literal .fit suffix. The header parameter is neither
            // read nor written here; header_tmp is what LoadImage fills and writeFits16 receives.
            // path is concatenated directly, so it must end with a directory separator, and a
            // nombre of 0 or less converts nothing.
            try
            {
                // A single FileIO instance serves every file in the loop.
                FileIO wfits = new FileIO();
                for (int n = 1; n <= nombre; n++) 
                {
                    // Important de définir à zéro sinon bug
                    string filename = path + entree + n.ToString() + Global.FITS;

                    // A new IMAGE is built on every pass, so LoadImage never sees the pixel array
                    // or dimensions left by the previous file.
                    IMAGE image_ref = new IMAGE();
                    image_ref.pic = null;
                    image_ref.date = null;
                    image_ref.imax = 0;
                    image_ref.jmax = 0;
                    image_ref.jd = 0;
                    image_ref.exposure = 0;
                    image_ref.sh = 4095;
                    image_ref.sb = 0;

                    // A failed load stops the loop and returns false; the files converted before
                    // it stay on disk.
                    if (!wfits.LoadImage(filename, ref image_ref, ref header_tmp))
                    {
                        // Erreur
                        return false;
                    }
                    // copie de l'en-tête déja fait

                    // Ecriture du fichier
                    string filename2 = path + sortie + n.ToString()+".fit";
                    // The header declares 256 by 256 whatever imax and jmax the loaded image has,
                    // and every pass writes the same layout values again, so all outputs share
                    // them.
                    header_tmp.bitpix = 16;
                    header_tmp.naxis = 2;
                    header_tmp.naxis1 = 256;
                    header_tmp.naxis2 = 256;
                    header_tmp.bscale = 1;
                    header_tmp.bzero = 0;

                    header_tmp.bin1 = 1;
                    header_tmp.bin2 = 1;
                    // Dates, exposure, object, observer, telescope, software, site and both
                    // comments are cleared to empty strings or zero, so none of the source file's
                    // acquisition metadata reaches the output.
                    header_tmp.date_obs = "";
                    header_tmp.date_end = "";
                    header_tmp.exptime = 0;
                    header_tmp.objname = "";
                    header_tmp.observer = "";
                    header_tmp.telescop = "";
                    header_tmp.swcreate = "";
                    header_tmp.sitename = "";
                    header_tmp.sitelong = "";
                    header_tmp.sitelat = "";
                    header_tmp.siteelev = "";
                    header_tmp.comment1 = "";
                    header_tmp.comment2 = "";

                    // The false flag is the same one ConversionMicro2 passes when it writes 16-bit
                    // FITS directly.
                    if (!wfits.writeFits16(filename2, image_ref, header_tmp, false))
                    {
                        // Erreur
                        return false;
                    }

                    // Appends one source-to-destination line, puts the caret at the end and
                    // scrolls there so the newest line is visible. DoEvents then lets the form
                    // handle pending messages and repaint while this loop keeps the UI thread
                    // busy.
                    txtOut.Text = txtOut.Text + filename + " ---> " + filename2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception exc)
            {
                // Concatenating exc calls its ToString, so the box shows the exception type,
                // message and stack trace.
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
            }


            return true;
        }



        // ---------------------------------------------
        // Conversion des images FITS Microsoft MRnet 16bits
        // avec découpe et sélection dynamique (sb et sh) sur l'image principale uniqement
        // ---------------------------------------------
        public Boolean ConversionMicro2(
            string path,
            string entree,
            string sortie,
            int nombre,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Runs the same per-file sequence as Conversion2 with two differences: files are read
            // with LoadImageExtension instead of LoadImage, and output names end with Global.FITS
            // instead of the literal .fit suffix. Numbering again runs from 1 to nombre, and a
            // failed load or write returns false at once.
            try
            {
                FileIO wfits = new FileIO();
                for (int n = 1; n <= nombre; n++)
                {
                    // Important de définir à zéro sinon bug
                    string filename = path + entree + n.ToString() + Global.FITS;

                    IMAGE image_ref = new IMAGE();
                    image_ref.pic = null;
                    image_ref.date = null;
                    image_ref.imax = 0;
                    image_ref.jmax = 0;
                    image_ref.jd = 0;
                    image_ref.exposure = 0;
                    image_ref.sh = 4095;
                    image_ref.sb = 0;

                    // The loaded header again goes into header_tmp, and the header parameter stays
                    // unused.
                    if (!wfits.LoadImageExtension(filename, ref image_ref, ref header_tmp))
                    {
                        // Erreur
                        return false;
                    }
                    // copie de l'en-tête déja fait

                    // Ecriture du fichier
                    string filename2 = path + sortie + n.ToString()+ Global.FITS;
                    // The header fields set here and below match those in Conversion2 value for
                    // value, so both converters write the same fixed layout and cleared metadata.
                    header_tmp.bitpix = 16;
                    header_tmp.naxis = 2;
                    header_tmp.naxis1 = 256;
                    header_tmp.naxis2 = 256;
                    header_tmp.bscale = 1;
                    header_tmp.bzero = 0;

                    header_tmp.bin1 = 1;
                    header_tmp.bin2 = 1;
                    header_tmp.date_obs = "";
                    header_tmp.date_end = "";
                    header_tmp.exptime = 0;
                    header_tmp.objname = "";
                    header_tmp.observer = "";
                    header_tmp.telescop = "";
                    header_tmp.swcreate = "";
                    header_tmp.sitename = "";
                    header_tmp.sitelong = "";
                    header_tmp.sitelat = "";
                    header_tmp.siteelev = "";
                    header_tmp.comment1 = "";
                    header_tmp.comment2 = "";

                    // false --> fits 16 bits direct
                    if (!wfits.writeFits16(filename2, image_ref, header_tmp, false))
                    {
                        // Erreur
                        return false;
                    }

                    // Progress line for this file, followed by DoEvents so the window stays
                    // responsive between files.
                    txtOut.Text = txtOut.Text + filename + " ---> " + filename2 + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
            }


            return true;
        }



        // ---------------------------------------------
        // Addition des images FITS avec rejection mediane
        // ---------------------------------------------
        public Boolean Add_clip(
            string path,
            string generique,
            int nombre,
            string result,
            int seuil,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Combines images path+generique+1 to nombre in two passes. The first pass sums them
            // into image_ref and divides by nombre to get an integer mean. The second pass reloads
            // each frame, aligns it to the mean's background, replaces pixels that stray from the
            // mean by more than seuil, adds every frame to image_res and marks replaced pixels in
            // image_mask. Each corrected frame is saved as @-k, the sum as result and the mask as
            // @clip, all under path.
            try
            {
                FileIO rfits = new FileIO();
                string filename;
                // image_ref holds frame 1, then the running sum and finally the mean. image_tmp is
                // reused for every later load. image_res and image_mask get their pixel arrays
                // from NewImage once frame 1's size is known.
                IMAGE image_ref = new IMAGE();
                image_ref.pic = null;
                image_ref.date = null;
                image_ref.imax = 0;
                image_ref.jmax = 0;
                image_ref.jd = 0;
                image_ref.exposure = 0;
                image_ref.sh = 4095;
                image_ref.sb = 0;

                IMAGE image_res = new IMAGE();
                image_res.pic = null;
                image_res.date = null;
                image_res.imax = 0;
                image_res.jmax = 0;
                image_res.jd = 0;
                image_res.exposure = 0;
                image_res.sh = 4095;
                image_res.sb = 0;

                IMAGE image_mask = new IMAGE();
                image_mask.pic = null;
                image_mask.date = null;
                image_mask.imax = 0;
                image_mask.jmax = 0;
                image_mask.jd = 0;
                image_mask.exposure = 0;
                image_mask.sh = 4095;
                image_mask.sb = 0;

                IMAGE image_tmp = new IMAGE();
                image_tmp.pic = null;
                image_tmp.date = null;
                image_tmp.imax = 0;
                image_tmp.jmax = 0;
                image_tmp.jd = 0;
                image_tmp.exposure = 0;
                image_tmp.sh = 4095;
                image_tmp.sb = 0;

                // French text is used only when Global.LANGUE equals FR and English for any other
                // value. This first message replaces the TextBox contents instead of appending to
                // them.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = "Addition avec rejection...\r\n";
                }
                else
                {
                    txtOut.Text = "Sum with rejection...\r\n";
                }

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                // Chargement de l'image 1
                filename = path + generique + "1" + Global.FITS;
                // Frame 1 fixes the pixel count and the starting exposure, and every later frame
                // is indexed over the same range.
                if (!rfits.LoadImage(filename, ref image_ref, ref header))
                {
                    // Erreur
                    return false;
                }


                // size is imax times jmax of frame 1; a 512 by 512 frame gives 262144 and bounds
                // every pixel loop below.
                int size = image_ref.imax * image_ref.jmax;
                double exposure = header.exptime;

                // Creation de l'image resultat
                NewImage(ref image_res, image_ref.imax, image_ref.jmax);
                // image_res receives the sum of the corrected frames. image_mask gets 255 at every
                // replaced pixel, and no other value is written into it here.
                NewImage(ref image_mask, image_ref.imax, image_ref.jmax);

                // Lecture de toutes les autres images
                for (int k = 2; k <= nombre; k++)
                {
                    filename = path + generique + k.ToString() + Global.FITS;
                    if (!rfits.LoadImage(filename, ref image_tmp, ref header))
                    {
                        // Erreur
                        return false;
                    }

                    // Total exposure is summed from each file's header.exptime, read right after
                    // that file's load has filled header.
                    exposure = exposure + header.exptime;
                    // Addition
                    for (int i = 0; i < size; i++)
                    {
                        // The sum of all nombre frames is held in int pixels before the division
                        // below, so it must stay within int range.
                        image_ref.pic[i] = image_ref.pic[i] + image_tmp.pic[i];
                    }
                } // for 


                // Normalisation
                double normalisation = (double)nombre;
                int i1;

                // Integer mean: each summed pixel is divided by nombre and truncated toward zero,
                // so a sum of 3002 over 3 frames gives 1000.
                for (i1 = 0; i1 < size; i1++)
                {
                    image_ref.pic[i1] = (int)((double)image_ref.pic[i1] / normalisation);
                }

                // Calcul du bruit de fond de l'image normalisée
                int background2 = 0;
                // background2 is the value GetBackground returns by ref for the mean image, and
                // every frame's background is measured against it.
                GetBackground(image_ref, ref background2);



                // Rejection des pixels par rapport à l'image moyenne ramenée au meme background
                int k2, background, dif;
                int k3, dif2;
                // The second pass starts again at frame 1, because image_ref now holds the mean
                // and no longer the raw frame 1.
                for (k2 = 1; k2 <= nombre; k2++)
                {
                    filename = path + generique + k2.ToString() + Global.FITS;
                    if (!rfits.LoadImage(filename, ref image_tmp, ref header))
                    {
                        // Erreur
                        return false;
                    }

                    // Calcul du background2 de l'image2
                    background = 0;
                    // background is reset and measured for this frame in the same way as for the
                    // mean.
                    GetBackground(image_tmp, ref background);

                    // dif is how far this frame's background sits above the mean's: a background
                    // of 1050 against 1000 gives dif 50. A negative dif means the frame is darker.
                    dif = background - background2;

                    // remise au niveau du background pour comparaison
                    for (i1 = 0; i1 < size; i1++)
                    {
                        // Deviation once the background offset is removed. With mean 1000, dif 50
                        // and pixel 1300, |1300 - 50 - 1000| gives 250, which exceeds a seuil of
                        // 100.
                        dif2 = (int)Math.Abs(image_tmp.pic[i1] - dif - image_ref.pic[i1]);
                        // A rejected pixel becomes the mean shifted back to this frame's
                        // background, so the 1300 in the example turns into 1000 + 50 = 1050. A
                        // deviation exactly equal to seuil is kept.
                        if (dif2 > seuil)
                        {
                            // pixel a supprimer
                            image_tmp.pic[i1] = image_ref.pic[i1] + dif;
                            image_mask.pic[i1] = 255;
                        }
                        // Every frame, corrected or not, is added, so image_res is a sum of nombre
                        // frames and not a mean.
                        image_res.pic[i1] = image_res.pic[i1] + image_tmp.pic[i1];
                    }

                    // Corrected frames are saved under the fixed names @-1, @-2 and so on in path,
                    // whatever generique is.
                    filename = path + "@-" + k2.ToString() + Global.FITS;

                    if (Global.LANGUE == "FR")
                    {
                        txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                    }
                    else
                    {
                        txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                    }

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();


                    // Restoration exposuretime
                    header.exptime = exposure;
                    // Ecriture du resultat
                    if (!rfits.writeFits32(filename, image_tmp, header))
                    {
                        // Erreur
                        return false;
                    }
                }

                // header was last filled by the load of frame nombre, and its exptime was then set
                // to the summed exposure. The result and the mask therefore carry that frame's
                // other keywords together with the total exposure.
                filename = path + result + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                }

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                // Ecriture du resultat
                if (!rfits.writeFits32(filename, image_res, header))
                {
                    // Erreur
                    return false;
                }

                // Ecriture du masque
                filename = path + "@clip" + Global.FITS;

                // Same language switch and scrolling as the earlier messages, here announcing the
                // mask file.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Save image " + filename + "\r\n";
                }

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();



                // Ecriture du resultat
                if (!rfits.writeFits32(filename, image_mask, header))
                {
                    // Erreur
                    return false;
                }


                // Final confirmation, written in the same form whatever the language.
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
            }


            return true;
        }

        // ---------------------------------------------
        // Différence d'images : SOUST2
        // ---------------------------------------------
        public Boolean Soust2(
            string path,
            string entree,
            string operande,
            string sortie,
            int nombre,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Calls AddDif once for each k from 1 to nombre. Each call gets path, entree+k as the
            // first name, operande unchanged as the second, the integer 1, sortie+k as the output
            // name and the shared header and TextBox. The first false from AddDif ends the loop
            // and is returned.
            try
            {
                FileIO rfits = new FileIO();
                string name, name2;


                for (int k = 1; k <= nombre; k++)
                {
                    // Nom de l'image 1
                    name = entree + k.ToString();
                    // nom de l'image 2
                    name2 = sortie + k.ToString();

                    if (!AddDif(path, name, operande, 1, name2, ref header, txtOut))
                    {
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
            }
            return true;
        }


        // ---------------------------------------------
        // Division image : IMG_DIV
        // ---------------------------------------------
        public Boolean DivImg(
            string path,
            string image1,
            string image2,
            string result,
            double coef,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Divides image1 by image2 pixel by pixel, scales the result by coef and writes it to
            // path+result. image2 is loaded first and image1 second, both into the same ref
            // header, so the header written with the result is whatever image1's load left in it.
            try
            {
                FileIO rfits = new FileIO();
                string filename1 = path + image1 + Global.FITS;
                string filename2 = path + image2 + Global.FITS;

                // This progress text is French whatever Global.LANGUE holds.
                txtOut.Text = txtOut.Text + "Calcul de " + filename1 + " / " + filename2 + "\r\n";
                
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                IMAGE image_2 = new IMAGE();
                image_2.pic = null;
                image_2.date = null;
                image_2.imax = 0;
                image_2.jmax = 0;
                image_2.jd = 0;
                image_2.exposure = 0;
                image_2.sh = 4095;
                image_2.sb = 0; 

                if (!rfits.LoadImage(filename2, ref image_2, ref header))
                {
                    return false;
                }

                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095; 
                image_1.sb = 0; 

                if (!rfits.LoadImage(filename1, ref image_1, ref header))
                {
                    return false;
                }

                // All images must have same size
                if ((image_1.imax != image_2.imax) || (image_1.jmax != image_2.jmax))
                {
                    // Both axes are compared before any pixel is touched. A mismatch shows a
                    // message box titled with Global.APPLICATION and returns false without writing
                    // anything.
                    string message = "La taille des images est incompatible.";
                    System.Windows.Forms.MessageBox.Show(message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }


                // Each iteration reads and writes only index i, so Parallel.For may run them on
                // several threads in any order. coef times pic1 is computed in double before the
                // division: coef 1000 with 500 over 2000 gives 250, and the cast truncates toward
                // zero.
                Parallel.For(0, image_1.pic.Length, // taille de l'image
                     i =>
                     {
                         // A zero divisor puts 0 in the output instead of performing the division.
                         if (image_2.pic[i] != 0)
                         {
                             image_1.pic[i] = (int)(coef * image_1.pic[i] / image_2.pic[i]);
                         }
                         else
                         {
                             image_1.pic[i] = 0;
                         }
                     }
                   );

                // Ecriture du résultat
                string filename = path + result + Global.FITS;

                // Progress and the final Ok are written in French only, like the opening line.
                txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                if (!rfits.writeFits32(filename, image_1, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                // An exception is shown and the method then returns false.
                return false;
            }

            return true;
        }

        // ---------------------------------------------
        // Division image : IMG_DIV
        // ---------------------------------------------
        public Boolean DivImg(
            string path,
            string image1,
            string image2,
            string result,
            double coef,
            ref FITS_2D header)
        {
            // Performs the same division as the overload above, without progress text and with a
            // sequential loop. The load order, the size check, the zero-divisor rule and the
            // header handling are identical.
            try
            {
                FileIO rfits = new FileIO();
                string filename1 = path + image1 + Global.FITS;
                string filename2 = path + image2 + Global.FITS;
                IMAGE image_2 = new IMAGE();
                image_2.pic = null;
                image_2.date = null;
                image_2.imax = 0;
                image_2.jmax = 0;
                image_2.jd = 0;
                image_2.exposure = 0;
                image_2.sh = 4095; 
                image_2.sb = 0; 

                if (!rfits.LoadImage(filename2, ref image_2, ref header))
                {
                    return false;
                }

                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095; 
                image_1.sb = 0; 

                if (!rfits.LoadImage(filename1, ref image_1, ref header))
                {
                    return false;
                }


                // All images must have same size
                if ((image_1.imax != image_2.imax) || (image_1.jmax != image_2.jmax))
                {
                    string message = "La taille des images est incompatible.";

                    System.Windows.Forms.MessageBox.Show(message,
                        Global.APPLICATION, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Hand);
                    return false;
                }

                // The arithmetic is in double, so with coef 1.0 the ratio 3 over 2 gives 1.5,
                // stored as 1. A negative quotient such as -1.5 is stored as -1.
                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image
                {
                    if (image_2.pic[i] != 0)
                    {
                        image_1.pic[i] = (int)(coef * image_1.pic[i] / image_2.pic[i]);
                    }
                    else
                    {
                        image_1.pic[i] = 0;
                    }
                }

                // Ecriture du résultat
                string filename = path + result + Global.FITS;
                if (!rfits.writeFits32(filename, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }


        // ---------------------------------------------
        // produit image : IMG_PROD
        // ---------------------------------------------
        public Boolean ProdImg(
            string path,
            string image1,
            string image2,
            string result,
            double coef,
            ref FITS_2D header)
        {
            // Multiplies image1 by image2 pixel by pixel, divides by coef and writes the result to
            // path+result. Load order, the shared ref header and the size check follow DivImg.
            try
            {
                FileIO rfits = new FileIO();
                string filename1 = path + image1 + Global.FITS;
                string filename2 = path + image2 + Global.FITS;
                IMAGE image_2 = new IMAGE();
                image_2.pic = null;
                image_2.date = null;
                image_2.imax = 0;
                image_2.jmax = 0;
                image_2.jd = 0;
                image_2.exposure = 0;
                image_2.sh = 4095;
                image_2.sb = 0; 

                if (!rfits.LoadImage(filename2, ref image_2, ref header))
                {
                    return false;
                }

                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0; 

                if (!rfits.LoadImage(filename1, ref image_1, ref header))
                {
                    return false;
                }


                // All images must have same size
                if ((image_1.imax != image_2.imax) || (image_1.jmax != image_2.jmax))
                {
                    string message = "La taille des images est incompatible.";

                    System.Windows.Forms.MessageBox.Show(message,
                        Global.APPLICATION,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return false;
                }
                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image
                {
                    // A zero pixel in image2 gives 0 directly, the same value the product would
                    // have given.
                    if (image_2.pic[i] != 0)
                    {
                        // Computed entirely in double, so large products do not overflow int
                        // before the division: 300 times 400 over coef 100 gives 1200. The cast
                        // back to int truncates.
                        image_1.pic[i] = (int)((double)image_1.pic[i] * (double)image_2.pic[i] / coef);
                    }
                    else
                    {
                        image_1.pic[i] = 0;
                    }
                }

                // Ecriture du résultat
                string filename = path + result + Global.FITS;
                if (!rfits.writeFits32(filename, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }



        // ---------------------------------------------
        // Multiplication d'une image par une constante (ne fonctionne qu'en entier donc pas trés bien !)
        // ---------------------------------------------
        public Boolean CoefMult(
            string path,
            string image,
            double coef,
            string result,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut
        )
        {
            // Scales every pixel of path+image by coef, truncating each product to int.
            // header.exptime is scaled by the same factor, so the exposure written with
            // path+result stays in step with the scaled signal.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;

                // Progress text is French whatever Global.LANGUE holds.
                txtOut.Text = txtOut.Text + "Multplication de + " + filename + " par une constante...\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0; 

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

             

                // Each index is independent, so Parallel.For can share the work. With coef 1.5 a
                // pixel of 7 becomes 10.5 and is stored as 10, which is why the method's own
                // heading warns about integer results.
                Parallel.For(0, image_1.pic.Length, // taille de l'image
                  i =>
                  {
                      image_1.pic[i] = (int)((double)image_1.pic[i] * coef);
                  }
                );


                // An exposure of 60 with coef 1.5 is written as 90.
                header.exptime = header.exptime * coef;

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;

                txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + filename2 + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }


        // ---------------------------------------------
        // Multiplication d'une image par une constante (ne fonctionne qu'en entier donc pas trés bien !)
        // ---------------------------------------------
        public Boolean CoefMult(
            string path,
            string image,
            double coef,
            string result,
            ref FITS_2D header
        )
        {
            // Sequential version of the overload above with no progress output. Pixels and exptime
            // are scaled in the same way.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                // The same truncation applies: with coef 0.5 an odd pixel of 5 gives 2.5, stored
                // as 2.
                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image
                {
                    image_1.pic[i] = (int)((double)image_1.pic[i] * coef);
                }

                header.exptime = header.exptime * coef;

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }




        // ---------------------------------------------
        // ImageFill  x1 y1 x2 y2 Color
        // Crée un rectangle de x1,y1 à x2,y2 à la valeur color
        // ---------------------------------------------
        public Boolean ImageFill(
            string path,
            string image,
            int x1,
            int y1,
            int x2,
            int y2,
            int value,
            string result,
            ref FITS_2D header
        )
        {
            // Sets every pixel of the rectangle with corners (x1,y1) and (x2,y2) to value, using
            // 1-based inclusive coordinates, and writes the image to path+result. The header is
            // written as loaded.
            try
            {
                // Swapping first puts the smaller coordinate in x1 and y1. Callers may then give
                // the corners in any order, and the checks below only need to test x1 and y1 from
                // below and x2 and y2 from above.
                int k;
                // -------------Invert X/Y ------------------
                if (x2 < x1)
                {
                    k = x1;
                    x1 = x2;
                    x2 = k;
                }

                if (y2 < y1)
                {
                    k = y1;
                    y1 = y2;
                    y2 = k;
                }
                // -----------------------------------------



                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                // Contrôle des valeurs
                if (x1 < 1)
                {
                    // The checks run after loading because imax and jmax come from the file. Any
                    // failure shows a short English message and returns false with nothing
                    // written.
                    System.Windows.Forms.MessageBox.Show("Incorrect X1 value");
                    return false;
                }
                if (y1 < 1)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect Y1 value");
                    return false;
                }
                if (x2 > image_1.imax)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect X2 value");
                    return false;
                }
                if (y2 > image_1.jmax)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect Y2 value");
                    return false;
                }

                int i, j, n;
                // Rows y1-1 to y2-1 and columns x1-1 to x2-1 turn the 1-based inclusive bounds
                // into 0-based indices.
                for (j = y1 - 1; j < y2; j++)
                {
                    // Pixels are stored row by row, so row j starts at j*imax. With imax 100 and
                    // x1=2, y1=3, x2=4, row j=2 starts at 200 and indices 201 to 203 are filled.
                    n = j * image_1.imax;

                    for (i = x1 - 1; i < x2; i++)
                    {
                        image_1.pic[n + i] = value;
                    }
                }

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }

        // ---------------------------------------------
        // ImageFillLeft x color
        // Crée un rectangle de 1,1 à x,jmax à la couleur value
        // ---------------------------------------------
        public Boolean ImageFillLeft(
            string path,
            string image,
            int x,
            int value,
            string result,
            ref FITS_2D header
        )
        {
            // Fills columns 1 to x over all rows with value, the same rectangle ImageFill would
            // fill from (1,1) to (x,jmax), then writes path+result.
            try
            {
                int x1, y1, x2, y2;
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                // x2 comes from the caller and y2 from the loaded jmax, so the fill always covers
                // the full height.
                x1 = 1;
                y1 = 1;
                x2 = x;
                y2 = image_1.jmax;

                // Contrôle des valeurs
                if (x2 > image_1.imax)
                {
                    // x must lie between 1 and imax. An x equal to imax fills the whole image.
                    System.Windows.Forms.MessageBox.Show("Incorrect X value");
                    return false;
                }
                if (x2 < 1)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect X value");
                    return false;
                }

                int i, j, n;
                // The indexing is the same as in ImageFill: with x 3, the first three entries of
                // every row are set.
                for (j = y1 - 1; j < y2; j++)
                {
                    n = j * image_1.imax;

                    for (i = x1 - 1; i < x2; i++)
                    {
                        image_1.pic[n + i] = value;
                    }
                }

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }


        // ---------------------------------------------
        // ImageFillRight x color
        // Crée un rectangle de x,1 à imax,jmax à la couleur value
        // ---------------------------------------------
        public Boolean ImageFillRight(
            string path,
            string image,
            int x,
            int value,
            string result,
            ref FITS_2D header
        )
        {
            // Fills columns x to imax over all rows with value, then writes path+result.
            try
            {
                int x1, y1, x2, y2;
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                // Only the starting column comes from the caller; x2 and y2 come from the loaded
                // image.
                x1 = x;
                y1 = 1;
                x2 = image_1.imax;
                y2 = image_1.jmax;

                // Contrôle des valeurs
                if (x1 > image_1.imax)
                {
                    // x must lie between 1 and imax. An x of 1 fills the whole image.
                    System.Windows.Forms.MessageBox.Show("Incorrect X value");
                    return false;
                }
                if (x1 < 1)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect X value");
                    return false;
                }

                int i, j, n;
                for (j = y1 - 1; j < y2; j++)
                {
                    n = j * image_1.imax;

                    // Starting at x1-1 includes column x itself: x=3 on a 10-pixel row fills
                    // indices 2 to 9.
                    for (i = x1 - 1; i < x2; i++)
                    {
                        image_1.pic[n + i] = value;
                    }
                }

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }


        // ---------------------------------------------
        // Shift
        // Divise chaque niveau de gris de l'image par une constante
        // ---------------------------------------------
        public Boolean Shift(
            string path,
            string image,
            string result,
            int shift,
            ref FITS_2D header
        )
        {
            // Replaces each pixel of path+image with the pixel shifted right by shift bits and
            // writes path+result. The header is written as loaded.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image 
                {
                    // An arithmetic right shift divides by 2 to the power shift and rounds toward
                    // negative infinity: with shift 2, 13 becomes 3 and -13 becomes -4. C# uses
                    // only the low five bits of an int shift count, so a shift of 32 acts as 0.
                    image_1.pic[i] = image_1.pic[i] >> shift;
                }


                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }

        // ---------------------------------------------
        // Offset
        // Ajoute une constanteà chaque niveau de gris de l'image
        // ---------------------------------------------
        public Boolean Offset(
            string path,
            string image,
            int constante,
            string result,
            ref FITS_2D header,
            System.Windows.Forms.TextBox txtOut)
        {
            // Adds constante to every pixel of path+image and writes path+result. The header,
            // exptime included, is written as loaded.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;

                // The language switch follows the same rule as in Add_clip: French only when
                // Global.LANGUE equals FR.
                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ajout de la constante " + constante.ToString() + " à l'image " + filename + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Add constant  " + constante.ToString() + " to image " + filename + "\r\n";
                }
                
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image 
                {
                    // Integer addition in an unchecked context wraps around past int range instead
                    // of throwing. A negative constante lowers every pixel.
                    image_1.pic[i] = image_1.pic[i] + constante;
                }


                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Ecriture du fichier image : " + filename2 + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Write image file : " + filename2 + "\r\n";
                }
                
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();


                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }

                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }

        // ---------------------------------------------
        // Offset
        // Ajoute une constanteà chaque niveau de gris de l'image
        // ---------------------------------------------
        public Boolean Offset(
            string path,
            string image,
            int constante,
            string result,
            ref FITS_2D header)
        {
            // Same addition as the overload above, with no progress output.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image 
                {
                    image_1.pic[i] = image_1.pic[i] + constante;
                }

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }




        // ---------------------------------------------
        // Log
        // Passage de l'image en échelle logarithmique
        // ---------------------------------------------
        public Boolean Log(
            string path, 
            string image, 
            string result,
            ref FITS_2D header
        )
        {
            // Maps each positive pixel to its base-10 logarithm, scaled so the brightest pixel
            // reaches 65535, sets every other pixel to 0 and writes path+result. Two passes are
            // needed: the first finds the largest logarithm and the second applies the common
            // scale.
            try
            {
                FileIO rfits = new FileIO();
                string filename = path + image + Global.FITS;
                IMAGE image_1 = new IMAGE();
                image_1.pic = null;
                image_1.date = null;
                image_1.imax = 0;
                image_1.jmax = 0;
                image_1.jd = 0;
                image_1.exposure = 0;
                image_1.sh = 4095;
                image_1.sb = 0;

                if (!rfits.LoadImage(filename, ref image_1, ref header))
                {
                    return false;
                }

                // The log10 of any positive int is at least 0, so the first positive pixel always
                // replaces this starting value.
                double max = -100000; // valeur improbable pour avoir un max :)

                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image 
                {
                    // Zero and negative pixels are left out because their logarithm is not finite.
                    if (image_1.pic[i] > 0)
                    {
                        double val = (double)Math.Log10((double)image_1.pic[i]);
                        if (val > max)
                        {
                            max = val;
                        }
                    }
                }

                // A brightest pixel of 10000 gives max 4 and coef 16383.75. A pixel of 100 then
                // becomes 2 times 16383.75, which is 32767.5, stored as 32767.
                double coef = 65535.0 / max;

                for (int i = 0; i < image_1.pic.Length; i++) // taille de l'image 
                {
                    if (image_1.pic[i] > 0)
                    {
                        image_1.pic[i] = (int)((double)Math.Log10((double)image_1.pic[i]) * coef);
                    }
                    else
                    {
                        // Non-positive pixels become 0, the same value a pixel of 1 gets.
                        image_1.pic[i] = 0;
                    }
                }

                // Ecriture du résultat
                string filename2 = path + result + Global.FITS;
                if (!rfits.writeFits32(filename2, image_1, header))
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc);
                return false;
            }

            return true;
        }


        // ---------------------------------------------
        //  merge_spectre  
        // ---------------------------------------------

        public Boolean merge_spectre(
            string path,
            string nom1,
            string nom2,
            string sortie
        )
        {
            // Nom de l'image 1
            string name = path + nom1 + Global.FITS;
            //nom de l'image 2
            string name2 = path + nom2 + Global.FITS;
            // nom du resultat
            string name3 = path + "@.dat";
            //nom de l'image 3
            string name4 = path + sortie + Global.FITS;

            // Joins spectrum nom1 with spectrum nom2. Spectrum 2's first abscissa must be greater
            // than spectrum 1's first and no greater than its last. Spectrum 2 is resampled by
            // spline onto spectrum 1's grid over the overlap, scaled by the ratio of sums taken at
            // matching points, averaged with spectrum 1 where the two coincide and appended
            // beyond. The table is written as text to @.dat in path, reread with ChargeSpectre and
            // saved to path+sortie. This method has no try block, so exceptions reach the caller.
            FileIO wfits = new FileIO();
            MathUtil mathutil = new MathUtil();

            int m1 = 0;

            // ChargeSpectreFits returns 0 on success and sets m1 to the sample count. The samples
            // go into wfits.spectre, with the abscissa in column 0 and the intensity in column 1.
            int err = wfits.ChargeSpectreFits(name, ref m1);

            if (err != 0)
            {
                return false;
            }

            // The values are copied out because the second load below fills the same
            // wfits.spectre.
            double[] x1 = new double[m1];
            double[] y1 = new double[m1];

            int m;
            for (m = 0; m < m1; m++)
            {
                x1[m] = wfits.spectre[m, 0];
                y1[m] = wfits.spectre[m, 1];
            }

            int m_2 = 0;

            err = wfits.ChargeSpectreFits(name2, ref m_2);
            if (err != 0)
            {
                return false;
            }

            double[] x2 = new double[m_2];
            double[] y2 = new double[m_2];

            int lp;
            for (lp = 0; lp < m_2; lp++)
            {
                x2[lp] = wfits.spectre[lp, 0];
                y2[lp] = wfits.spectre[lp, 1];
            }

            // Vérifie si l'un des fichiers spectres est correct
            if (x2[0] <= x1[0])
            {
                // Spectrum 2 must start strictly after spectrum 1, so equal starting abscissae are
                // refused as well.
                string message = "Les spectres ne sont pas dans le bon ordre.";

                System.Windows.Forms.MessageBox.Show(message, 
                    Global.APPLICATION, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand);
                return false;
            }

            // This check also stops the merge. If spectrum 2 starts beyond the end of spectrum 1,
            // there is no overlap.
            if (x2[0] > x1[m1 - 1])
            {
                string message = "Les spectres ne se superposent pas.";

                System.Windows.Forms.MessageBox.Show(message,
                    Global.APPLICATION,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }

            // calcul du pas
            double pas = (x1[m1 - 1] - x1[0]) / (m1 - 1);

            // Calcul du début du recouvrement
            int nnn = (int)((x2[0] - x1[0]) / pas) + 4;
            // pas is spectrum 1's mean step. nnn is the index on its grid just past the start of
            // spectrum 2, plus 4 samples, and the end is x2[m_2-4], four samples before the last
            // point of spectrum 2. For x1 from 4000 to 4999 over 1000 points, pas is 1, and x2[0]
            // = 4500.3 gives nnn = 500 + 4 = 504 and xx1 = 4504.
            double xx1 = (double)nnn * pas + x1[0];

            // Fin du recouvrement
            double xmax = x2[m_2 - 4];

            // nb_pas is the number of grid steps of spectrum 1 between xx1 and xmax. If spectrum 2
            // ends before xx1, the value is negative and the array allocation throws.
            int nb_pas = (int)((xmax - xx1) / pas);

            // xc1 and yc1 hold nb_pas abscissae and spline values on spectrum 1's grid from xx1
            // onward. In the example above, an xmax of 5300 gives nb_pas = 796.
            double[] xc1 = new double[nb_pas];
            double[] yc1 = new double[nb_pas];

            // Spline Cubic sur le 2eme spectre
            double[] b = new double[m_2];
            // spline fills b, c and d for spectrum 2. seval then takes them with the same x2, y2
            // and count m_2, so all five arrays must stay in step.
            double[] c = new double[m_2];
            double[] d = new double[m_2];
            mathutil.spline(m_2, x2, y2, b, c, d);

            // fonction seval, calcul la valeur de y en x sur le 2eme spectre
            double xxx;
            int n2;
            for (n2 = 0; n2 < nb_pas; n2++)
            {
                // Point nnn+n2 of spectrum 1's grid: n2=0 gives xx1 itself and each step adds pas.
                xxx = (double)(nnn + n2) * pas + x1[0];
                double y = mathutil.seval(m_2, xxx, x2, y2, b, c, d);
                xc1[n2] = xxx;
                yc1[n2] = y; // on remplit le tableau de la spline 
            }

            // détermination du coefficient constant
            double sum = 0;
            // Each spectrum 1 point is paired with the first grid point whose abscissa matches
            // once both are rounded to one decimal. Any pair where either value equals -32000 is
            // skipped, and the break keeps at most one pair per spectrum 1 point.
            double sum2 = 0;

            int np, nnn2;
            for (np = 0; np < m1; np++)
            {
                for (nnn2 = 0; nnn2 < nb_pas; nnn2++)
                {
                    // comp sur a plus de precision
                    if ((Math.Round(x1[np], 1) == Math.Round(xc1[nnn2], 1)) && (y1[np] != -32000) && (yc1[nnn2] != -32000))
                    {
                        sum = sum + y1[np];
                        sum2 = sum2 + yc1[nnn2];
                        break;
                    }
                }
            }

            // normale brings spectrum 2 to spectrum 1's level: matched sums of 5000 and 4000 give
            // 1.25.
            double normale = sum / sum2;

            // Creation de la table de travail a remplacer par des tableaux mais pb node avec alloc 
            StreamWriter w = new StreamWriter(name3); // table de travail pour Lecture avec spectre 2

            // lecture du 1er spectre et 
            //ecriture du spectre 1 + moyenne spectre 1 et 2
            int max = 0;
            string strLine;

            // Each spectrum 1 sample is written once. At a matched point the value is the mean of
            // y1 and the scaled spline value, so 100 and 90 with normale 1.25 give (100 + 112.5)/2
            // = 106.25; elsewhere y1 is kept. max records the grid index of the last matched
            // point.
            int np2;
            for (np2 = 0; np2 < m1; np2++)
            {
                double moyenne = 0;
                for (nnn = 0; nnn < nb_pas; nnn++)
                {
                    if ((Math.Round(x1[np2], 1) == Math.Round(xc1[nnn], 1)) && (y1[np2] != -32000) && (yc1[nnn] != -32000))
                    {
                        moyenne = ((y1[np2] + yc1[nnn] * normale) / 2);
                        max = nnn;
                        break;
                    }
                    else
                    {
                        moyenne = y1[np2];
                    }
                }


                // ToString formats with the current culture, so the decimal separator in @.dat is
                // the one ChargeSpectre must accept when it reads the file back.
                strLine = x1[np2].ToString() + " " + moyenne.ToString();
                w.WriteLine(strLine); // idem le delta lambda est le meme pour tout le spectre
            }


            // The tail starts one grid step after the last matched index, so points already
            // averaged are not written twice. If no point matched, max is still 0 and the tail
            // starts at index 1.
            max++;

            int kl;
            // These points run from just after the last match up to index nb_pas-1, near xmax, and
            // extend the result beyond spectrum 1's range with spectrum 2's resampled values.
            for (kl = max; kl < nb_pas; kl++)
            {
                // The tail taken from spectrum 2 is written with the normale factor.
                strLine = xc1[kl].ToString() + " " + (yc1[kl] * normale).ToString();
                w.WriteLine(strLine);
            }

            // Flush and Close finish the text file before ChargeSpectre opens it by name.
            w.Flush();
            w.Close();


            // Ecriture du Nouveau Spectre au format Fits
            int m3 = 0;
            // ChargeSpectre reads @.dat back with the argument 2, sets m3 to the count read and
            // returns nonzero on failure, which ends the merge with false.
            err = wfits.ChargeSpectre(name3, 2, ref m3);
            if (err != 0)
            {
                return false;
            }

            // SauveSpectreFits receives only the output name and m3 and works from what the reread
            // left in wfits. merge_spectre returns true once that reread has succeeded.
            wfits.SauveSpectreFits(name4, m3);
            return true;
        }

    }
}
