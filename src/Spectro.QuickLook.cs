/*
 * Reduces a numbered series of 2D spectrum frames to a one-dimensional profile inside the single
 * method process_quicklook. Frames are loaded into the rows of a flat integer stack and corrected
 * by an optional offset image and an exposure-scaled dark. For a star they are then registered in
 * Y, sky-subtracted, summed and tilt-corrected. The summed 2D image is written to disk and read
 * back later as the reference image for extracting a profile from each frame. The per-frame
 * profiles are combined, turned into axis/value pairs, optionally divided by an instrument
 * response, and written as DAT and FITS files named from the object and the start time. Progress
 * goes to a TextBox, and Form1.StopPgm is polled between stages.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace dalsavan
    {
    partial class Spectro
        {
        /// <summary>
        /// Returns true only after every stage and write succeeds. It returns false on a failed
        /// load or write, bad geometry, a user stop, or any exception. type_objet true selects the
        /// star path (registration, sky removal, tilt); false skips those steps and uses pos_y
        /// directly. header is overwritten by each frame load and then reused for the 2D outputs.
        /// nom_out receives the generated base name, with no path or extension.
        /// </summary>
        public bool process_quicklook(string path,string entree,int nombre,bool type_objet,
            string offset,string dark,string reponse_file,int pos_x,int pos_y,double dispersion,string objet,
            string sortie,ref string nom_out,ref FITS_2D header,System.Windows.Forms.TextBox txtOut)
            {
            try {
                FileIO File = new FileIO();
                Processing traitement = new Processing();
                IMAGE buffer = new IMAGE();
                int hmin,hmax,k,l;
                string nom;
                double exposure = 0,exposure_ref,exposure_dark,coef;
                int c;
                double[] exposure3;
                double dec;
                int[,] tampon;
                int[,] tampon2;
                double[] spectre3;
                DateTime t1,t2;
                FITS_2D header_calib = new FITS_2D();
                // buffer is one working IMAGE reused for every load and every per-frame step; each
                // frame is copied in and out of the tampon stack around each call.
                buffer.pic = null; buffer.date = null; buffer.imax = 0; buffer.jmax = 0;
                buffer.jd = 0; buffer.exposure = 0; buffer.sh = 4095; buffer.sb = 0;

                txtOut.Text = "";

                t1 = DateTime.Now;
                t2 = DateTime.Now;
                // Single-image mode: entree names one file. It is copied to path@@1 and entree is
                // redirected to path@@, so the loop below reads it as frame 1 of a one-frame
                // series.
                if(nombre<1)
                    {
                    nom = entree + Global.FITS;
                    if (!File.LoadImage(nom, ref buffer, ref header)) return false;
                    nom = path+"@@1" + Global.FITS;
                    if (!File.writeFits32(nom, buffer,header)) return false;
                    nombre = 1;
                    entree = path + "@@";
                    }
                // Frames are numbered from 1. Only the header of frame 1 is read here; its sizes
                // fix the stack dimensions and its exposure becomes exposure_ref, which sets the
                // output EXPTIME.
                nom = entree +"1"+ Global.FITS;
                if (!File.readFitsHeader(nom, ref buffer)) return false;
                exposure_ref = buffer.exposure;
                // The profile work uses 400 columns centred on the image. For example, imax 1000
                // gives hmin 300 and hmax 700. Any imax below about 402 fails this check.
                hmin = buffer.imax/2 - 200;
                hmax = buffer.imax/2 + 200;
                if (hmin < 1 || hmax > buffer.imax)
			        {
			        if (Global.LANGUE == "FR")
                        MessageBox.Show("La longueur du spectre est insuffisante.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        MessageBox.Show("The spectrum length is too short.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
			        }

                // Each row of tampon and tampon2 holds one whole frame flattened to imax*jmax
                // pixels, so frame k lives in row k-1.
                tampon = new int[nombre,buffer.imax*buffer.jmax];
                tampon2= new int[nombre,buffer.imax*buffer.jmax];
                exposure3 = new double[nombre];
                for(k=1; k<=nombre ;k++)
                    {
                    nom = entree + k.ToString() + Global.FITS;
                    if(Global.LANGUE=="FR")
                        txtOut.Text = txtOut.Text + "Chargement de l'image : "+nom+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Load the image : "+nom+"\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // LoadImage also refills header, so after the loop header holds the last
                    // frame's header.
                    if(!File.LoadImage(nom, ref buffer, ref header)) return false;

                    // A zero exposure only raises a warning; processing goes on, and a zero
                    // exposure for that frame makes its dark coefficient zero.
                    if(buffer.exposure == 0)
                        {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Le temps de pose est nul dans l'image "+nom+"\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        else
                            MessageBox.Show("The exposure tile is null in image "+nom+"\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    exposure3[k-1] = buffer.exposure;
                    // t1 is parsed from the first frame's date and t2 from the last frame's date.
                    // DateTime.Parse throws on a null or unreadable date, which ends in the catch
                    // below.
                    if(k==1) t1 = DateTime.Parse(buffer.date);
                    if(k==nombre)
                        {
                        t2 = DateTime.Parse(buffer.date);
                        }
                    // exposure keeps the last frame's exposure; it is added to the start-to-start
                    // span to give the total duration.
                    if(k == nombre) exposure = buffer.exposure;
                    for(l=0;l<buffer.pic.Length;l++) tampon[k-1,l] = buffer.pic[l];

                    Application.DoEvents();
                    // Checked after each frame load; DoEvents just before lets the form handle a
                    // stop request that sets this flag.
                    if(Form1.StopPgm == true)
                        {
                        if(Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        else
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                        }
                    }
                // An empty offset name skips subtraction. Parallel.For returns only when all its
                // iterations finish, so k stays fixed for the whole inner loop.
                if(offset != "")
                    {
                    nom = offset + Global.FITS;
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Soustraction de l'image d'offset : "+nom+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Substract offset image : "+nom+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // The calibration header goes to header_calib so the frame header kept in
                    // header is left intact.
                    if(!File.LoadImage(nom, ref buffer, ref header_calib)) return false;
                    for(k=0;k<nombre;k++)
                        {
                        Parallel.For(0, buffer.pic.Length, idx =>
                            {
                            tampon[k,idx] = tampon[k,idx] - buffer.pic[idx];
                            });
                        }
                    }
                if(dark != "")
                    {
                    nom = dark + Global.FITS;
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Soustraction du dark : "+nom+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Substract the dark : "+nom+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if(!File.LoadImage(nom, ref buffer, ref header_calib)) return false;
                    if(buffer.exposure == 0)
                        {
                        if(Global.LANGUE=="FR")
                            MessageBox.Show("Le temps de pose de l'image DARK est nul\rou entête FITS non conforme (mot clef EXPTIME absent)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        else
                            MessageBox.Show("The exposure time of DARK image is null\ror FITS header not valid (EXPTIME key not found)", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                    // A zero dark exposure leaves coef at 1, so the dark is then subtracted
                    // unscaled.
                    exposure_dark = buffer.exposure;

                    for(k=0;k<nombre;k++)
                        {
                        coef = 1;
                        // The dark is scaled to each frame's own exposure: a 120 s frame with a 60
                        // s dark gives coef 2.0000.
                        if(exposure_dark != 0) coef = exposure3[k]/ exposure_dark;
                        c = k+1;
                        if(Global.LANGUE=="FR")
                            txtOut.Text = txtOut.Text + "Coefficient du dark ("+c.ToString()+") : "+coef.ToString("0.0000")+"\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Dark coefficient ("+c.ToString()+") : "+coef.ToString("0.0000")+"\r\n";

                        Parallel.For(0, buffer.pic.Length, idx =>
                            {
                            // The cast truncates toward zero after the scaled subtraction.
                            tampon[k,idx] = (int)(tampon[k,idx] - coef * buffer.pic[idx]);
                            });
                        }
                    }

                double spoy = 0;
                if(type_objet) // étoile
                    {
                    // Needs a 31-row margin on both sides of pos_y. For example, jmax 200 accepts
                    // pos_y from 31 to 168.
                    if(pos_y-31 < 0 || pos_y+31 > buffer.jmax-1)
                        {
                        if(Global.LANGUE == "FR")
                            MessageBox.Show("La coordonnée Y de la raie Halpha semble incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("The Halpha Y-coordinate seem to incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        return false;
                        }

                    double oposy = 0;

                    // The registration target is the user-given pos_y itself, so frame 1 is also
                    // shifted onto it.
                    spoy = pos_y;
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Registration transverse à la coordonnée intermédiaire Y = "+spoy.ToString("0.00")+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Vertical registration at Y coordinate = "+spoy.ToString("0.00")+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // Every frame, the first included, is moved so its trace lands at the Y
                    // given by pos_y.
                    for(k=0;k<nombre;k++)
                        {
                        for(l=0;l< buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];

                        // l_pos_y3 works on the current frame over columns hmin..hmax around pos_y
                        // and reports a measured Y in oposy.
                        if(!traitement.l_pos_y3(buffer, hmin, hmax,pos_y,ref oposy)) return false;

                        // For example, a trace measured at 101.4 with spoy 100 gives offset_y
                        // -1.4. The frame is shifted by that amount in Y only, and the result is
                        // written back into tampon.
                        double offset_y = spoy - oposy;
                        traitement.translate_interpol(0, offset_y,ref buffer);
                        for(l=0;l<buffer.pic.Length;l++) tampon[k,l] = buffer.pic[l];
                        }
                    }
                else // barycentre
                    {
                    // Without registration, spoy is simply pos_y for the later windows.
                    spoy = pos_y;
                    }

                Application.DoEvents();
                if(Form1.StopPgm == true)
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                    }
                // The band limits stay 0 on the non-star path; they are used only inside
                // type_objet branches.
                int y1 = 0,y2 = 0,y3 = 0,y4=0;
                if(type_objet) // Retrait du fond de ciel
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Retrait du fond de ciel\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Remove sky background\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    // There are two sky bands, y1..y3 below the trace and y4..y2 above it. For
                    // example, spoy 100 gives y1 46, y3 76, y4 124, y2 154. The bands leave 48
                    // rows around the trace untouched.
                    y3 = (int)(spoy+0.5) - 24;
                    y1 = (int)(spoy+0.5) - 54;
                    y4 = (int)(spoy+0.5) + 24;
                    y2 = (int)(spoy+0.5) + 54;
                    for(k=0;k<nombre;k++)
                        {
                        for(l=0;l<buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];
                        if(!traitement.l_sky(ref buffer,y1,y3,y4,y2)) return false;
                        // Sky-removed copies go to tampon2, while tampon keeps the registered
                        // frames from before sky removal.
                        for(l=0;l<buffer.pic.Length;l++) tampon2[k,l] = buffer.pic[l];
                        }
                    }
                else
                    {
                    // Without sky removal, tampon2 is a plain copy of each frame.
                    for(k=0;k<nombre;k++)
                        {
                        for(l=0;l<buffer.pic.Length;l++) tampon2[k,l] = tampon[k,l];
                        }
                    }
                // Sums the frames pixel by pixel into buffer, using tampon2 (sky-removed for a
                // star). The sum is stored as int.
                for(l=0;l<buffer.pic.Length;l++)
                    {
                    int somme = 0;
                    for(k=0;k<nombre;k++) somme += tampon2[k,l];
                    buffer.pic[l] = somme;
                    }

                // mise à zero des points nuls
                Parallel.For(0, buffer.pic.Length, idx =>
                    {
                    // Any zero in tampon2 becomes 1 so the per-pixel division in the next loop
                    // never divides by zero.
                    for(int n=0;n<nombre;n++)
                        {
                        if(tampon2[n,idx] == 0) tampon2[n,idx] = 1;
                        }
                    } );

                // correction de l'illuminance
                for(k=0;k<nombre;k++)
                    {
                    Parallel.For(0, buffer.pic.Length, idx=>
                        {
                        tampon[k,idx]=(int)((double)(tampon[k,idx])/(double)(tampon2[k,idx])*65535);
                        if(tampon[k,idx] <0) tampon[k,idx] = 0;
                        if(tampon[k,idx] >65535) tampon[k,idx] = 65535;
                        } );
                    }

                // On the non-star path tilt stays 0 and neither Tilt call runs.
                double tilt = 0;
                // optimisation du rotateur
                if(type_objet)
                    {
                    // The tilt search window is the sky band range widened by 5 rows. It uses
                    // the sum of the sky-removed frames held in buffer at this point.
                    traitement.l_ori(buffer,hmin,y1-5,hmax,y2+5,ref tilt);
                    }

                if(type_objet)
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Correction du tilt ("+tilt.ToString("0.00")+"°) \r\n";
                    else
                        txtOut.Text = txtOut.Text + "Tilt correction ("+tilt.ToString("0.00")+"°) \r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Rotates the summed image by tilt about column imax/2.
                    traitement.Tilt(ref buffer,buffer.imax/2,tilt);
                    }

                nom = path +"_"+ objet+Global.FITS;
                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde du produit 0b : "+nom+" (image 2D)\r\n";
                else
                    txtOut.Text = txtOut.Text + "Save 0b product : "+nom+" (2D image)\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The 2D outputs record a total exposure of frame count times frame 1's exposure;
                // for example, 10 frames of 60 s give 600.
                header.exptime = nombre * exposure_ref;
                // This file is read back below as m_2d for binning, so it must be written before
                // that load.
                if(!File.writeFits32(nom, buffer,header)) return false;

                Application.DoEvents();
                if(Form1.StopPgm == true)
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                    }

                if(type_objet) // étoile
                    {
                    // Y is measured again on the tilted sum. This updated spoy centres the
                    // second-pass sky bands and the binning window.
                    if(!traitement.l_pos_y3(buffer, hmin, hmax,pos_y,ref spoy)) return false;
                    }
                else  // barycentre
                    {
                    spoy = pos_y;
                    }

                if(type_objet)
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Correction du tilt (deuxième passe)\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Tilt correction (second pass)\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    // Each frame in tampon is rotated by the same tilt found on the sum, about the
                    // same centre column.
                    for(k=0;k<nombre;k++)
                        {
                        for(l=0;l<buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];
                        traitement.Tilt(ref buffer,buffer.imax/2,tilt);
                        for(l=0;l<buffer.pic.Length;l++) tampon[k,l] = buffer.pic[l];
                        }
                    Application.DoEvents();
                    if(Form1.StopPgm == true)
                        {
                        if(Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        else
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                        }
                    }


                if(type_objet) // étoile
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Retrait du fond de ciel (deuxième passe)\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Remove sky background (second pass)\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    y3 = (int)(spoy+0.5) - 24;
                    y1 = (int)(spoy+0.5) - 54;
                    y4 = (int)(spoy+0.5) + 24;
                    y2 = (int)(spoy+0.5) + 54;
                    // The second pass checks the full 54-row reach that the first pass did not.
                    // For example, jmax 200 needs the rounded spoy between 54 and 145.
                    if (y1 < 0 || y2 > buffer.jmax-1)
                        {
                        if(Global.LANGUE == "FR")
                            MessageBox.Show("La coordonnée Y de la raie Halpha semble incorrecte.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("The Halpha Y-coordinate seem to incorrect.",Global.APPLICATION,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        return false;
                        }

                    for(k=0;k<nombre;k++)
                        {
                        for(l=0;l<buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];
                        if(!traitement.l_sky(ref buffer,y1,y3,y4,y2)) return false;
                        // This pass writes back into tampon, so the saved frames and the binning
                        // below use the sky-removed, tilted frames.
                        for(l=0;l<buffer.pic.Length;l++) tampon[k,l] = buffer.pic[l];
                        }
                    }

                for(k=0;k<nombre;k++)
                    {
                    for(l=0;l<buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];
                    c = k + 1;

                    // Writes frames as path@1, path@2 and so on. Each uses header, whose EXPTIME
                    // is the summed total set above.
                    nom = path+"@"+ c.ToString()+ Global.FITS;
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Ecriture de l'image 2D : "+nom+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Write 2D image : "+nom+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    if(!File.writeFits32(nom,buffer,header)) return false;

                    Application.DoEvents();
                    if(Form1.StopPgm == true)
                        {
                        if(Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                        else
                            txtOut.Text = txtOut.Text + "User stop.\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        return false;
                        }
                    }

                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Binning optimal\r\n";
                else
                    txtOut.Text = txtOut.Text + "Optimal binning\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // yl1 holds one extracted profile per frame, as row k with imax columns.
                double[,] yl1 = new double[nombre,buffer.imax]; double[] yl = new double[buffer.imax]; double[] yl_orig = new double[buffer.imax];
                int dec1,dec2;
                if(type_objet)
                    {
                    // The row window for extraction is 37 rows around the trace for a star and 61
                    // rows in barycentre mode.
                    dec1 = (int)(spoy+0.5) - 18; dec2 = (int)(spoy+0.5) + 18;
                    }
                else
                    {
                    dec1 = (int)(spoy+0.5) - 30; dec2 = (int)(spoy+0.5) + 30;
                    }
                IMAGE m_2d = new IMAGE();
                m_2d.pic = null; m_2d.date = null; m_2d.imax = 0; m_2d.jmax = 0;
                m_2d.jd = 0; m_2d.exposure = 0; m_2d.sh = 4095; m_2d.sb = 0;
                nom = path+"_"+ objet+Global.FITS;
                // The summed 2D image is reloaded as the reference for l_opt5; this load also
                // replaces header.
                if(!File.LoadImage(nom, ref m_2d,ref header)) return false;
                for(k=0;k<nombre;k++)
                    {
                    for(l=0;l<buffer.pic.Length;l++) buffer.pic[l] = tampon[k,l];
                    dec = 20;
                    // l_opt5 takes the frame, the summed image, rows dec1..dec2 and dec 20, and
                    // fills yl with that frame's profile.
                    if(!traitement.l_opt5(buffer,m_2d,ref yl,dec1,dec2,dec)) return false;
                    yl.CopyTo(yl_orig,0);
                    for(l=0;l< buffer.imax;l++) yl1[k,l] = yl[l];

                    c = k + 1;
                    nom = path+"@raw"+ c.ToString()+".dat";
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Ecriture du profil brut : "+nom+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Write raw profile : "+nom+"\r\n";
                    File.SauveRawSpec(nom,yl);
                    }
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                double FWHM = 10;
                spectre3 = new double[buffer.imax];
                int ccc = 0;
                // compo_somme combines the nombre rows of yl1 into spectre3, given an FWHM of 10
                // and a parameter of 1; ccc is returned by reference and not read afterwards.
                traitement.compo_somme(yl1, ref spectre3, nombre, FWHM, 1,ref ccc);

                Application.DoEvents();
                if(Form1.StopPgm == true)
                    {
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Arrêt utilisateur.\r\n";
                    else
                        txtOut.Text = txtOut.Text + "User stop.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                    return false;
                    }

                nom = path+"@star.dat";
                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Sauvegarde du profil non étalonné : "+nom+"\r\n";
                else
                    txtOut.Text = txtOut.Text + "Save uncalibrated spectral profile : "+nom+"\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                File.SauveRawSpec(nom,spectre3);

                // extraction du spectre
                double[,] focal_real = new double[1,1];

                // focal_real is replaced by pic2data_lin from spectre3, dispersion, the value
                // 6562.81, pos_x and half the dispersion. Later code reads row 0 as the axis
                // values and row 1 as intensities.
                traitement.pic2data_lin(spectre3, ref focal_real, dispersion, 6562.81, pos_x, dispersion/2, false);


                if(reponse_file.Length != 0)
                    {
                    // sépare le focal_real en x et y
                    int sp1 = focal_real.Length/2;
                    // With two rows, Length/2 is the sample count, e.g. a Length of 2000 gives
                    // 1000 samples. Both rows are copied so the response division works on
                    // focal_x.
                    double[,] focal_x = new double[2,sp1];
                    for(int i=0; i<sp1 ;i++)
                        {
                        focal_x[0,i] = focal_real[0,i];
                        focal_x[1,i] = focal_real[1,i];
                        }
                    int sp2 = sp1;

                    string reponse_spectrale = reponse_file + Global.FITS;
                    if(Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Division par la réponse instrumentale : "+reponse_spectrale+"\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Divide by the instrumental response : "+reponse_spectrale+"\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();

                    double[,] response = new double[1,1];

                    if(!File.ChargeSpectreFits(reponse_spectrale,ref response)) return false;
                    int sr1 = response.Length/2;
                    // divise_spectre2 divides focal_x by the loaded response; samples it leaves at
                    // -32000 are then trimmed off.
                    traitement.divise_spectre2(focal_x,sp2,response,sr1,false);

                    int idebut = 0,ifin,l1;
                    // Finds the first sample not marked -32000 and then counts the unbroken run
                    // after it. For example, values -32000,-32000,a,b,c,-32000 give idebut 2 and
                    // l1 3.
                    for(;focal_x[1,idebut] == -32000 && idebut< sp1-1;idebut++);

                    ifin = idebut; l1 = 0;
                    while(focal_x[1,ifin] != -32000 && ifin< sp1-1){ifin++;l1++;}
                    // focal_real shrinks to just that run, so the axis start written later is the
                    // first kept sample.
                    focal_real = new double[2,l1];
                    for(int i=0; i<l1 ;i++)
                        {
                        focal_real[0,i] = focal_x[0,i+idebut];
                        focal_real[1,i] = focal_x[1,i+idebut];
                        }
                    }
                // écriture du nom de fichier
                TimeSpan tp = t2.Subtract(t1);
                // Only the hour, minute and second parts of t2-t1 are used. For example, starts 10
                // minutes apart with a 300 s last exposure give 600+300 = 900 s.
                double hours = tp.Hours, minutes = tp.Minutes, seconds=tp.Seconds;
                double duree_totale = 3600*hours + 60*minutes+seconds+exposure;
                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss form used for DATE-OBS.
                string date_obs= t1.ToString("s");
                string year = t1.Year.ToString();
                string month = t1.Month.ToString();
                // Month and day are zero-padded to two digits so the file name sorts by date.
                if(t1.Month < 10) month = "0"+month;
                string day = t1.Day.ToString();
                if(t1.Day < 10) day = "0"+day;
                double h = t1.Hour, m = t1.Minute, s = t1.Second;
                // The start time as a fraction of a day: 18:00:00 gives 0.75, formatted ".750",
                // which becomes "750" once the point is removed.
                double jour = (h+m/60+s/3600)/24;
                string jour2 = jour.ToString(".000");
                jour2 = jour2.Replace(".","");
                // Builds the base name from the object in lower case with spaces removed, then
                // year, month, day and the day fraction; "P Cyg" starts it as "_pcyg_".
                string nom_spectroresolve = "_"+ objet.Replace(" ","").ToLower()+"_"+year+month+day+"_"+jour2;
                Vhelio hl = new Vhelio();
                // Start day plus its fraction plus half the total duration in days gives the
                // mid-exposure day passed to date2jd.
                double jours = t1.Day + jour + duree_totale/2/86400;
                double eta_jour = hl.date2jd(jours, t1.Month, t1.Year);
                // calcul de la date au milieu de l'exposition
                double ee = 0;
                int m1=0,m2=0;
                // jd2date splits the mid-exposure Julian day back into day (with fraction), month
                // and year for display.
                hl.jd2date(eta_jour, ref ee, ref m1, ref m2);

                // Ecriture des FITS
                int sf = focal_real.Length/2;
                // Header for a one-dimensional 32-bit float FITS spectrum; the many empty or zero
                // fields are written as-is.
                FITS entete = new FITS();
                entete.bitpix = -32;
                entete.naxis=1;
                entete.naxis1=sf;
                entete.naxis2=0;
                // CRVAL1 is the first kept axis value. CDELT1 comes from the first two samples
                // only, so the axis is taken as evenly spaced.
                entete.crval1 = focal_real[0,0];
                entete.cdelt1 = focal_real[0,1]-focal_real[0,0];
                entete.objname = objet;
                entete.date_obs = date_obs;
                entete.exptime = duree_totale;
                entete.bss_inst = "";
                entete.bss_site = "";
                entete.observer = "";
                entete.bss_typical_resolution = "0";
                entete.bss_resolution = "";
                entete.resolution = 0;
                entete.bss_wave_resolution = "";
                entete.cunit1 = "Angstrom";
                entete.ctype1 = "Wavelength";
                entete.bunit = "";
                entete.btype = "";
                entete.o_cal = "";
                entete.s_cal = "";
                entete.q_cal = 0;
                entete.origin = "";
                entete.crpix1 = 1;
                entete.bss_vhel = 0;
                entete.bss_cosm = "Removed";
                entete.bss_tell = "None";
                entete.bss_norm = "None";
                entete.version = Global.VERSION;
                entete.bss_ord = "";
                entete.comment1 = "Generated by ISIS software";
                entete.comment2 = "";
                entete.objra = "";
                entete.objdec ="";
                entete.objbmag = 0;
                entete.objvmag = 0;
                entete.sptype ="";
                entete.objrv = 0;
                // Observation start and mid-exposure Julian days are rounded to 4 decimals.
                entete.jd_obs = Math.Round(hl.date2jd(t1),4);
                entete.jd_mid = Math.Round(eta_jour,4);
                entete.jd_hel = 0;
                entete.exptime2 = "";
                entete.longitude = 0;
                entete.latitude = 0;
                entete.altitude = 0;

                float[] spectre_out = new float[sf];

                nom = path+nom_spectroresolve+ ".dat";
                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture du profil final (DAT) : "+nom+"\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write final profile (DAT) : "+nom+"\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The DAT file is written before normalise_spectre runs. spectre_out is filled
                // afterward, so any change that call makes to focal_real reaches only the FITS
                // file.
                File.SauveSpectre(nom,focal_real);

                double deb=0,fin=0,norm=0;
                // Normalisation bounds are the axis values at index 5 and at five from the end. A
                // spectrum of six samples or fewer throws and ends in the catch.
                deb = focal_real[0,5];
                fin = focal_real[0,focal_real.GetLength(1)-5];
                traitement.normalise_spectre(focal_real,deb,fin,ref norm);
                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Valeur de normalisation : "+norm.ToString("0.0")+"\r\n";
                else
                    txtOut.Text = txtOut.Text + "Normalization value : "+norm.ToString("0.0")+"\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                for(l=0;l<sf;l++)
                    {
                    // Intensities are narrowed to float for the -32 BITPIX data.
                    spectre_out[l] = (float)(focal_real[1,l]);
                    }
                nom = path+nom_spectroresolve+Global.FITS;
                if(Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Ecriture du profil final (FITS) : "+nom+"\r\n";
                else
                    txtOut.Text = txtOut.Text + "Write final profile (FITS) : "+nom+"\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // The FITS file shares the DAT file's base name and uses the entete header built
                // above.
                File.writeFits_Bess(nom,spectre_out,entete);

                txtOut.Text = txtOut.Text +"-------------------------------------\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if(Global.LANGUE == "FR")
                    {
                    txtOut.Text = txtOut.Text +"Date début de prise de vue : "+t1.ToString("G")+"\r\n";
                    txtOut.Text = txtOut.Text +"Durée : "+duree_totale.ToString("0.0")+" secondes\r\n";
                    string ss;
                    // Shows the mid-exposure date as day-with-fraction/month/year; the zero before
                    // the month is chosen from t1's month.
                    if(t1.Month < 10) ss = ee.ToString(".000")+"/0"+m1.ToString()+"/"+m2.ToString();
                    else ss = ee.ToString(".000")+"/"+m1.ToString()+"/"+m2.ToString();
                    txtOut.Text = txtOut.Text +"Date de milieu de prise de vue : "+ ss +"\r\n";
                    txtOut.Text = txtOut.Text +"Jour Julien du milieu de prise de vue : "+eta_jour.ToString(".000")+"\r\n";
                    }
                else
                    {
                    txtOut.Text = txtOut.Text +"Acquisition starting date : "+t1.ToString("G")+"\r\n";
                    txtOut.Text = txtOut.Text +"Duration : "+duree_totale.ToString("0.0")+" secondes\r\n";
                    string ss;
                    if(t1.Month < 10) ss = ee.ToString(".000")+"/0"+m1.ToString()+"/"+m2.ToString();
                    else ss = ee.ToString(".000")+"/"+m1.ToString()+"/"+m2.ToString();
                    txtOut.Text = txtOut.Text +"Mid-exposure date : "+ ss +"\r\n";
                    txtOut.Text = txtOut.Text +"Mid-exposure Julian day : "+eta_jour.ToString(".000")+"\r\n";
                    }

                txtOut.Text = txtOut.Text +"Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // Only the base name is handed back; the caller adds path and extension.
                nom_out = nom_spectroresolve;
                return true;
                }
            catch (Exception ex) {MessageBox.Show("Erreur : "+ex); return false;}
            }
        }
    }
