/*
 * Aligns a numbered series of FITS images on the first image and removes a fitted sky background
 * from an image. registration follows one star. For each frame it finds a coarse position with
 * compute_stat inside a search box, refines it with compute_psf on a 10×10 window, and shifts the
 * frame onto the reference position with translate_interpol. It records each shift in shift.lst.
 * registration3p calls coregister_3points for each frame. That method measures three stars in the
 * reference and in the frame, solves an affine transform from two 3×3 linear systems, and
 * resamples the frame through it. The two subsky overloads fit a polynomial surface to mean levels
 * of randomly drawn quiet windows, write it as @synthe, then call AddDif on the image and @synthe.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace dalsavan
{
  //
  // Classe de traitement des images
  //
  partial class Processing
  {
    /// <summary>
    /// Input files are path + nom_in + k + Global.FITS for k = 1..n, and image 1 is the reference.
    /// The box (xx1, yy1)–(xx2, yy2) must enclose one star in image 1. Its size is reused as the
    /// search box in every later frame. header is overwritten by each load and is the header
    /// written with the matching output. Returns false on the first failure.
    /// </summary>
    public bool registration(string path, string nom_in, string nom_out, int n, int xx1, int yy1, int xx2, int yy2, bool interpolateur, ref FITS_2D header, TextBox txtOut)
    {
      // Declared outside the try so the finally block can close the shift list after an early
      // return or an exception.
      StreamWriter Fichier = null;
      try
      {
        // A count below 1 is rejected before any file is touched.
        if (n < 1)
        {
          if (Global.LANGUE == "FR") MessageBox.Show("Nombre d'images incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else MessageBox.Show("Invalid image number.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

          return false;
        }

        int _tmp;
        // Corners may be given in either order. For example, xx1 = 120 and xx2 = 80 become
        // 80..120, so xx = 41 pixels with both ends included.
        if (xx1 > xx2) { _tmp = xx1; xx1 = xx2; xx2 = _tmp; }
        if (yy1 > yy2) { _tmp = yy1; yy1 = yy2; yy2 = _tmp; }
        int xx = xx2 - xx1 + 1;
        int yy = yy2 - yy1 + 1;

        // Fixed 10×10 window for the PSF centroid, centred on the coarse position that
        // compute_stat returns.
        int dxf = 10;
        int dyf = 10;

        // Controle image
        for (int k = 1; k <= n; k++)
        {
          // Every input is checked before anything is written, so one missing file aborts the run
          // without partial output.
          string filename = path + nom_in + k.ToString() + Global.FITS;
          if (!(File.Exists(filename)))
          {
            if (Global.LANGUE == "FR") MessageBox.Show("L'image " + filename + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else MessageBox.Show("Image " + filename + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

            return false;
          }
        }

        // Lecture de l'image de reference
        IMAGE photo;
        // IMAGE is a struct local, so all its fields must be assigned before it can be passed by
        // ref to LoadImage.
        photo.pic = null;
        photo.date = null;
        photo.imax = 0;
        photo.jmax = 0;
        photo.jd = 0;
        photo.exposure = 0;
        photo.sh = 4095;
        photo.sb = 0;
        FileIO fileIO = new FileIO();
        string name_in = path + nom_in + "1" + Global.FITS;
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image " + name_in + "\r\n";
        else txtOut.Text = txtOut.Text + "Load image " + name_in + "\r\n";
        // Moving the caret to the end and pumping messages keeps the log scrolled and the window
        // responsive during the long loop.
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // A load failure returns false without a message from this method.
        if (! fileIO.LoadImage(name_in, ref photo, ref header)) return false;
        int w = photo.imax;
        int h = photo.jmax;

        double a = 0, b = 0, c = 0, d = 0, ra = 0, dr = 0;
        int nx = 0, ny = 0, xmin = 0, ymin = 0, np = 0;

        // Calcul centre image reference
        if (! compute_stat(photo, xx1, yy1, xx2, yy2, ref a, ref b, ref c, ref nx, ref ny, ref d, ref xmin, ref ymin,
                           ref ra, ref dr, ref np)) return false;

        // The PSF window is centred on the coarse position and clamped to 1..w and 1..h. For nx =
        // 3, xx11 = -2 is reset to the window 1..10. With w = 500 and nx = 498, the window
        // 493..503 becomes 491..500.
        double dxc = nx;
        double dyc = ny;
        int xx11 = (int)(dxc) - dxf / 2;
        int xx12 = xx11 + dxf;
        int yy11 = (int)(dyc) - dyf / 2;
        int yy12 = yy11 + dyf;
        if (xx11 < 1) { xx11 = 1; xx12 = dxf; }
        if (xx12 > w) { xx11 = w - dxf + 1; xx12 = w; }
        if (yy11 < 1) { yy11 = 1; yy12 = dyf; }
        if (yy12 > h) { yy11 = h - dyf + 1; yy12 = h; }

        double x50 = 0, y50 = 0, x_ref = 0, y_ref = 0, x80 = 0, y80 = 0;
        // The refined centre of image 1 goes into x_ref and y_ref, which stay fixed as the target
        // for every other frame.
        if (!compute_psf(photo, xx11, yy11, xx12, yy12, ref x50, ref y50, ref x_ref, ref y_ref, ref x80, ref y80))
          return false;

        // dxc and dyc later receive each frame's measured centre. The next frame's search box is
        // therefore centred where the star was found in the previous frame.
        dxc = x_ref;
        dyc = y_ref;

        // Sauvegarde de l'image de reference
        string name_out = path + nom_out + "1" + Global.FITS;
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + name_out + "\r\n";
        else txtOut.Text = txtOut.Text + "Save image " + name_out + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // The reference frame is written to output number 1 without being moved.
        if (! fileIO.writeFits32(name_out, photo, header)) return false;

        // Recentrage des autres images
        string fichier = path + "shift.lst";
        // shift.lst holds one line per image in input order. The first line is the zero shift of
        // the reference.
        Fichier = new StreamWriter(fichier);
        string line = "0.000  0.000";
        Fichier.WriteLine(line);

        for (int k = 2; k <= n; k++)
        {
          name_in = path + nom_in + k.ToString() + Global.FITS;
          if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image " + name_in + "\r\n";
          else txtOut.Text = txtOut.Text + "Load image " + name_in + "\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          if (! fileIO.LoadImage(name_in, ref photo, ref header)) return false;
          w = photo.imax;
          h = photo.jmax;
          
          // The search box keeps the user box size but is recentred on the last known star
          // position. With xx = 41 and dxc = 250.3, it spans 230..271 before clamping.
          xx11 = (int)(dxc) - xx / 2;
          xx12 = xx11 + xx;
          yy11 = (int)(dyc) - yy / 2;
          yy12 = yy11 + yy;
          if (xx11 < 1) { xx11 = 1; xx12 = xx; }
          if (xx12 > w) { xx11 = w - xx + 1; xx12 = w; }
          if (yy11 < 1) { yy11 = 1; yy12 = yy; }
          if (yy12 > h) { yy11 = h - yy + 1; yy12 = h; }

          // Coarse position of the star in this frame, measured on the unshifted image.
          if (! compute_stat(photo, xx11, yy11, xx12, yy12, ref a, ref b, ref c, ref nx, ref ny, ref d, ref xmin, ref ymin,
                             ref ra, ref dr, ref np)) return false;
          
          dxc = nx;
          dyc = ny;
          xx11 = (int)(dxc) - dxf / 2;
          xx12 = xx11 + dxf;
          yy11 = (int)(dyc) - dyf / 2;
          yy12 = yy11 + dyf;
          if (xx11 < 1) { xx11 = 1; xx12 = dxf; }
          if (xx12 > w) { xx11 = w - dxf + 1; xx12 = w; }
          if (yy11 < 1) { yy11 = 1; yy12 = dyf; }
          if (yy12 > h) { yy11 = h - dyf + 1; yy12 = h; }
          
          // dxc and dyc are passed by ref, so the frame's refined centre overwrites them. It is
          // used for the shift below and to seed the next frame's search box.
          if (! compute_psf(photo, xx11, yy11, xx12, yy12, ref x50, ref y50, ref dxc, ref dyc, ref x80, ref y80))
            return false;

          // Offset from this frame's star to the reference star. With x_ref = 250.40 and a
          // measured 252.15, dx = -1.75.
          double dx = (x_ref - dxc);
          double dy = (y_ref - dyc);
          if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Recentrage (" + dx.ToString("0.00") + ", " + dy.ToString("0.00") + ")\r\n";
          else txtOut.Text = txtOut.Text + "Register (" + dx.ToString("0.00") + ", " + dy.ToString("0.00") + ")\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // photo is modified in place. interpolateur is passed through to choose how sub-pixel
          // shifts are resampled.
          translate_interpol(dx, dy, interpolateur, ref photo);

          name_out = path + nom_out + k.ToString() + Global.FITS;
          if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + name_out + "\r\n";
          else txtOut.Text = txtOut.Text + "Save image " + name_out + "\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // The shifted frame is saved with the header read from this same frame.
          if (! fileIO.writeFits32(name_out, photo, header)) return false;

          // The file gets three decimals separated by one space, while the log line above shows
          // two.
          double _dx = dx;
          double _dy = dy;
          line = _dx.ToString("0.000") + " " + _dy.ToString("0.000");
          Fichier.WriteLine(line);
        }

        // The finally block calls Close again, which a StreamWriter accepts once it is already
        // closed.
        Fichier.Flush();
        Fichier.Close();
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
      }
      catch (Exception error)
      {
        // Any exception is reported with its full text and turned into a false return.
        MessageBox.Show("Erreur : " + error);
        return false;
      }
      finally
      {
        if (Fichier != null) Fichier.Close();
      }
    }
    /// <summary>
    /// Same file naming as registration. position_x and position_y must hold at least three star
    /// positions in image 1. largeur sets the search box size around each one. Image 1 is copied
    /// unchanged as output 1, and every other image is resampled onto it by coregister_3points.
    /// </summary>
    public bool registration3p(string path, string nom_in, string nom_out, int n, int[] position_x, int[] position_y, int largeur, bool interpolateur, ref FITS_2D header, TextBox txtOut)
    {
      try
      {
        if (n < 1)
        {
          if (Global.LANGUE == "FR") MessageBox.Show("Nombre d'images incorrect.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else MessageBox.Show("Invalid image number.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }

        // Controle image
        for (int k = 1; k <= n; k++)
        {
          string filename = path + nom_in + k.ToString() + Global.FITS;
          if (! File.Exists(filename))
          {
            if (Global.LANGUE == "FR") MessageBox.Show("L'image " + filename + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else MessageBox.Show("Image " + filename + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            
            return false;
          }
        }

        // Lecture de l'image de reference
        IMAGE photo;
        photo.pic = null;
        photo.date = null;
        photo.imax = 0;
        photo.jmax = 0;
        photo.jd = 0;
        photo.exposure = 0;
        photo.sh = 4095;
        photo.sb = 0;
        FileIO fileIO = new FileIO();
        string name_in = path + nom_in + "1" + Global.FITS;
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image " + name_in + "\r\n";
        else txtOut.Text = txtOut.Text + "Load image " + name_in + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // Reloading and rewriting gives output 1 the same 32-bit format as the registered frames.
        if (! fileIO.LoadImage(name_in, ref photo, ref header)) return false;
        string name_out = path + nom_out + "1" + Global.FITS;
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + name_out + "\r\n";
        else txtOut.Text = txtOut.Text + "Save image " + name_out + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (! fileIO.writeFits32(name_out, photo, header)) return false;
        
        // Recentrage des autres images
        name_in = nom_in + "1";
        // name_in, set just above, is the reference base name without path or extension, because
        // coregister_3points adds both itself. The reference is reloaded and remeasured on every
        // pass.
        for (int k = 2; k <= n; k++)
        {
          string name = path + nom_in + k.ToString() + Global.FITS;
          if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image " + name + "\r\n";
          else txtOut.Text = txtOut.Text + "Load image " + name + "\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();

          // Used only for the log message. coregister_3points writes the same file from path +
          // _nom_out + Global.FITS.
          string _name_out = path + nom_out + k.ToString() + Global.FITS;
          string _name_in = nom_in + k.ToString();
          string _nom_out = nom_out + k.ToString();
          double A = 0, B = 0, C = 0, D = 0, E = 0, F = 0;
          // muet is true, so coregister_3points logs nothing and this loop prints its own lines.
          // The "save" line appears after the file has already been written.
          if (! coregister_3points(path, name_in, _name_in, _nom_out, position_x, position_y, largeur, ref A, ref B, ref C,
                                   ref D, ref E, ref F, interpolateur, true, ref header, txtOut))
            return false;

          // A, B, C and D, E, F map an output pixel (i, j) to the sampled position (A·i + B·j + C,
          // D·i + E·j + F) in image k.
          txtOut.Text = txtOut.Text + "A = " + A.ToString("0.000") + "  -  B = " + B.ToString("0.000") + "  -  C = " + C.ToString("0.000") + "\r\n";
          txtOut.Text = txtOut.Text + "D = " + D.ToString("0.000") + "  -  E = " + E.ToString("0.000") + "  -  F = " + F.ToString("0.000") + "\r\n";
          if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + _name_out + "\r\n";
          else  txtOut.Text = txtOut.Text + "Save image " + _name_out + "\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
        }
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
      }
      catch (Exception error)
      {
        MessageBox.Show("Erreur : " + error);
        return false;
      }
    }
    /// <summary>
    /// nom_in1 and nom_in2 are base names, to which path and Global.FITS are added. Three stars at
    /// the given positions are measured in both images. From them it fits x' = AA·x + BB·y + CC and
    /// y' = DD·x + EE·y + FF, mapping image-1 coordinates to image-2 coordinates. Image 2 is
    /// resampled through that map and saved as nom_out. header ends holding image 2's header, which
    /// is written with the result. muet suppresses all logging.
    /// </summary>
    public bool coregister_3points(string path, string nom_in1, string nom_in2, string nom_out, int[] position_x, int[] position_y,
                                   int largeur, ref double AA, ref double BB, ref double CC, ref double DD, ref double EE, ref double FF,
                                   bool interpolateur, bool muet, ref FITS_2D header, TextBox txtOut)
    {
      // Lecture première image
      IMAGE photo;
      photo.pic = null;
      photo.date = null;
      photo.imax = 0;
      photo.jmax = 0;
      photo.jd = 0;
      photo.exposure = 0;
      photo.sh = 4095;
      photo.sb = 0;
      FileIO fileIO = new FileIO();
      string name_in = path + nom_in1 + Global.FITS;
      if (! muet)
      {
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image 1 " + name_in + "\r\n";
        else txtOut.Text = txtOut.Text + "Load image #1 " + name_in + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
      }
      if (! fileIO.LoadImage(name_in, ref photo, ref header)) return false;
      int imax1 = photo.imax;
      int jmax1 = photo.jmax;

      // Half-size of the search box. largeur = 20 gives 11, so the box spans each position ±11
      // pixels.
      int demi_surface = (largeur / 2) + 1;
      int dxf = 10;
      int dyf = 10;

      // Lecture seconde image
      IMAGE photo2;
      photo2.pic = null;
      photo2.date = null;
      photo2.imax = 0;
      photo2.jmax = 0;
      photo2.jd = 0;
      photo2.exposure = 0;
      photo2.sh = 4095;
      photo2.sb = 0;
      name_in = path + nom_in2 + Global.FITS;
      if (! muet) {

        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Chargement de l'image 2 " + name_in + "\r\n";
        else txtOut.Text = txtOut.Text + "Load image #2 " + name_in + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
      }
      if (! fileIO.LoadImage(name_in, ref photo2, ref header)) return false;
      int imax2 = photo2.imax;
      int jmax2 = photo2.jmax;

      // Centrage des étoiles de l'image 1
      double[] x01_pt = new double[3];
      double[] y01_pt = new double[3];
      double[] x02_pt = new double[3];
      double[] y02_pt = new double[3];
      int x11, x12, y11, y12, xx11, xx12, yy11, yy12;
      // For each star, a coarse position comes from compute_stat and a sub-pixel centre from
      // compute_psf. Index k pairs the star with the same k in image 2.
      for (int k = 0; k < 3; k++)
      {
        // Calcul centre de fenêtre de calcul
        x11 = position_x[k] - demi_surface;
        x12 = position_x[k] + demi_surface;
        y11 = position_y[k] - demi_surface;
        y12 = position_y[k] + demi_surface;
        // The box is clamped to the image. At the low edge its far side becomes demi_surface, so
        // position 5 with demi_surface 11 gives a box of 1..11 instead of -6..16.
        if (x11 < 1) { x11 = 1; x12 = demi_surface; }
        if (x12 > imax1) { x11 = imax1 - demi_surface + 1; x12 = imax1; }
        if (y11 < 1) { y11 = 1; y12 = demi_surface; }
        if (y12 > jmax1) { y11 = jmax1 - demi_surface + 1; y12 = jmax1; }

        double a = 0, b = 0, c = 0, d = 0, ra = 0, dr = 0;
        int nx1 = 0, ny1 = 0, xmin1 = 0, ymin1 = 0, np1 = 0;
        if (! compute_stat(photo, x11, y11, x12, y12, ref a, ref b, ref c, ref nx1, ref ny1, ref d, ref xmin1, ref ymin1,
                           ref ra, ref dr, ref np1))
          return false;
        
        double dxc = nx1;
        double dyc = ny1;

        xx11 = (int)(dxc) - dxf / 2;
        xx12 = xx11 + dxf;
        yy11 = (int)(dyc) - dyf / 2;
        yy12 = yy11 + dyf;
        if (xx11 < 1) { xx11 = 1; xx12 = dxf; }
        if (xx12 > imax1) { xx11 = imax1 - dxf + 1; xx12 = imax1; }
        if (yy11 < 1) { yy11 = 1; yy12 = dyf; }
        if (yy12 > jmax1) { yy11 = jmax1 - dyf + 1; yy12 = jmax1; }

        double x50 = 0, y50 = 0, xc = 0, yc = 0, x80 = 0, y80 = 0;
        if (! compute_psf(photo, xx11, yy11, xx12, yy12, ref x50, ref y50, ref xc, ref yc, ref x80, ref y80))
          return false;

        x01_pt[k] = xc;
        y01_pt[k] = yc;
      }

      // Centrage des étoiles de l'image 2
      int xx21, xx22, yy21, yy22;
      // Image 2 is searched at the same user positions, so the stars must lie within demi_surface
      // of them in both frames. Bounds are clamped against imax1 and jmax1, as in the first loop.
      for (int k = 0; k < 3; k++)
      {
        // Calcul centre de fenêtre de calcul
        xx21 = position_x[k] - demi_surface;
        xx22 = position_x[k] + demi_surface;
        yy21 = position_y[k] - demi_surface;
        yy22 = position_y[k] + demi_surface;
        if (xx21 < 1) { xx21 = 1; xx22 = demi_surface; }
        if (xx22 > imax1) { xx21 = imax1 - demi_surface + 1; xx22 = imax1; }
        if (yy21 < 1) { yy21 = 1; yy22 = demi_surface; }
        if (yy22 > jmax1) { yy21 = jmax1 - demi_surface + 1; yy22 = jmax1; }

        double e = 0, f = 0, g = 0, dh = 0, ri = 0, dj = 0;
        int nx2 = 0, ny2 = 0, xmin2 = 0, ymin2 = 0, np2 = 0;
        if (! compute_stat(photo2, xx21, yy21, xx22, yy22, ref e, ref f, ref g, ref nx2, ref ny2, ref dh, ref xmin2, ref ymin2,
                           ref ri, ref dj, ref np2))
          return false;
        
        double dx1 = nx2;
        double dy1 = ny2;
        xx21 = (int)(dx1) - dxf / 2;
        xx22 = xx21 + dxf;
        yy21 = (int)(dy1) - dyf / 2;
        yy22 = yy21 + dyf;
        if (xx21 < 1) { xx21 = 1; xx22 = dxf; }
        if (xx22 > imax1) { xx21 = imax1 - dxf + 1; xx22 = imax1; }
        if (yy21 < 1) { yy21 = 1; yy22 = dyf; }
        if (yy22 > jmax1) { yy21 = jmax1 - dyf + 1; yy22 = jmax1; }

        double x512 = 0, y512 = 0, xc2 = 0, yc2 = 0, x812 = 0, y812 = 0;
        if (! compute_psf(photo2, xx21, yy21, xx22, yy22, ref x512, ref y512, ref xc2, ref yc2, ref x812, ref y812))
          return false;

        x02_pt[k] = xc2;
        y02_pt[k] = yc2;
      }

      // Calcul des coefficients de transformation
      double x1 = x01_pt[0];
      double y1 = y01_pt[0];
      double x1_ = x02_pt[0];
      double y1_ = y02_pt[0];
      double x2 = x01_pt[1];
      double y2 = y01_pt[1];
      double x2_ = x02_pt[1];
      double y2_ = y02_pt[1];
      double x3 = x01_pt[2];
      double y3 = y01_pt[2];
      double x3_ = x02_pt[2];
      double y3_ = y02_pt[2];

      MathUtil Maths = new MathUtil();
      double[] A = new double[9];
      double[] B = new double[3];
      
      // Each row of A is (x, y, 1) for one star in image 1, and B holds the image-2 x coordinates.
      // The solution read back from B gives a1, b1, c1. If image 2 is image 1 moved by +2 in x,
      // then a1 = 1, b1 = 0 and c1 = 2.
      A[0] = x1; A[1] = y1; A[2] = 1.0;
      A[3] = x2; A[4] = y2; A[5] = 1.0;
      A[6] = x3; A[7] = y3; A[8] = 1.0;
      B[0] = x1_; B[1] = x2_; B[2] = x3_;
      Maths.SolveLin(A, B, 3, 1);
      double a1 = B[0], b1 = B[1], c1 = B[2];
      // The same system is solved again with the image-2 y coordinates to get a2, b2, c2.
      B[0] = y1_; B[1] = y2_; B[2] = y3_;
      Maths.SolveLin(A, B, 3, 1);
      double a2 = B[0], b2 = B[1], c2 = B[2];

      AA = a1;
      BB = b1;
      CC = c1;
      DD = a2;
      EE = b2;
      FF = c2;
      
      // Interpolation
      int type;
      // The interpolation type code is passed as is to interpol_image.
      if (! interpolateur) type = 0;
      else type = 5;

      // Results go to a separate buffer because interpol_image reads photo2 while sampling.
      // Writing into photo2.pic directly would let later samples read pixels that were already
      // replaced.
      int[] sauve;
      sauve = new int[photo2.pic.Length];
      double r, s;
      int indice = 0;
      for (int j = 0; j < jmax2; j++)
      {
        for (int i = 0; i < imax2; i++)
        {
          // Pixels are visited row by row, so indice = j·imax2 + i. Each output pixel takes the
          // value of image 2 at the transformed position.
          r = a1 * (double)(i) + b1 * (double)(j) + c1;
          s = a2 * (double)(i) + b2 * (double)(j) + c2;
          interpol_image(r, s, ref photo2, ref sauve[indice], type);
          indice++;
        }
      }
      for (int k = 0; k < photo2.pic.Length; k++) photo2.pic[k] = sauve[k];
      
      // Sauvegarde de l'image recentrée
      name_in = path + nom_out + Global.FITS;
      if (!muet)
      {
        if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Sauvegarde de l'image " + name_in + "\r\n";
        else txtOut.Text = txtOut.Text + "Save image " + name_in + "\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
      }
      // The resampled image 2 is written with the header loaded from image 2.
      if (! fileIO.writeFits32(name_in, photo2, header)) return false;

      return true;
    }
    /// <summary>
    /// Sky model fit on random windows over the whole image. ordre must be 1..6 and selects 3, 5,
    /// 7, 9 or 11 coefficients, with orders 5 and 6 both giving 11. nb_valid receives how many
    /// windows entered the fit.
    /// </summary>
    public bool subsky(string path, string image, string result, int ordre, ref int nb_valid, ref FITS_2D header)
    {
      try
      {
        if (ordre < 1 || ordre > 6)
        {
          if (Global.LANGUE == "FR") MessageBox.Show("L'ordre de l'ajustement est incorrect (choisir entre 1 et 6).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else MessageBox.Show("Unvalid fitting order (choose value between 1 and 6).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

          return false;
        }

        FileIO FI = new FileIO();
        // Lecture de l'image
        string fic_image = path + image + Global.FITS;
        IMAGE photo;
        photo.pic = null;
        photo.date = null;
        photo.imax = 0;
        photo.jmax = 0;
        photo.jd = 0;
        photo.exposure = 0;
        photo.sh = 4095;
        photo.sb = 0;
        if (! FI.LoadImage(fic_image, ref photo, ref header)) return false;

        // taille is the window half-size, so each window spans centre ±6. N is the number of
        // candidate windows. ecart is the multiple of the median noise above which a window is
        // rejected.
        const int taille = 6;
        const int N = 5000;
        const double ecart = 4;
        int[] tab_x = new int[N];
        int[] tab_y = new int[N];
        int[] tab_z = new int[N];
        int w = photo.imax;
        int h = photo.jmax;

        // Calcul bruit de fond de ciel
        // 300 fenêtres au hasard
        int xf0 = taille + 1;
        int yf0 = taille + 1;
        int xf1 = w - taille - 2;
        int yf1 = h - taille - 2;
        double[] sigma = new double[301];
        Random alea = new Random();
        int NN = w * h;
        double tmoy = 0;
        // Mean of every pixel, truncated to an integer. It is used to reject windows far from the
        // global level.
        for (int i = 0; i < NN; i++) tmoy = tmoy + photo.pic[i];
        tmoy = (int)(tmoy / NN);
        // 300 random windows give a sample of local noise, whose median sets the rejection
        // threshold.
        for (int i = 0; i < 300; i++)
        {
          int x = alea.Next(xf0, xf1);
          int y = alea.Next(yf0, yf1);
          int xx = x - taille;
          int yy = y - taille;
          int XX = x + taille;
          int YY = y + taille;
          double sig = 0;
          double moy = 0;
          calc_sig_moy(photo, xx, yy, XX, YY, ref sig, ref moy);
          sigma[i] = sig;
        }

        // Calcul du sigma median
        double smed = hmedian(ref sigma);

        // Tirage de N fenêtres au hasard
        int nn = 0;
        for (int i = 0; i < N; i++)
        {
          int x = alea.Next(xf0, xf1);
          int y = alea.Next(yf0, yf1);
          int xx = x - taille;
          int yy = y - taille;
          int XX = x + taille;
          int YY = y + taille;
          double sig = 0;
          double moy = 0;
          calc_sig_moy(photo, xx, yy, XX, YY, ref sig, ref moy);
          // A window is kept only if its noise is below 4× the median noise and its mean is within
          // 5000 of the image mean. With smed = 12 the noise limit is 48. tab_x and friends have N
          // slots, so nn cannot overflow them.
          if (sig < smed * ecart && moy < 65535 + tmoy && Math.Abs(moy - tmoy) < 5000)
          {
            tab_x[nn] = x;
            tab_y[nn] = y;
            tab_z[nn] = (int)(moy + 0.5);
            nn++;
          }
        }

        int nb_coefficients;
        // Orders 5 and 6 fall through to the same 11 coefficients.
        if (ordre == 1) nb_coefficients = 3;
        else if (ordre == 2) nb_coefficients = 5;
        else if (ordre == 3) nb_coefficients = 7;
        else if (ordre == 4) nb_coefficients = 9;
        else nb_coefficients = 11;
        
        // Creation des tableaux
        double[] Y = new double[nn];
        double[] X = new double[nn];
        double[] Z = new double[nn];
        for (int i = 0; i < nn; i++)
        {
          // Y receives the x centres and X the y centres, and fmodele takes Y before X. Swapping
          // them changes the fitted axes.
          Y[i] = tab_x[i];
          X[i] = tab_y[i];
          Z[i] = (int)tab_z[i];
        }
        
        // Resolution par moindre carres 
        double[] F = new double[nn];
        double[,] A = new double[nn, nb_coefficients];
        double[] W = new double[nn];
        double[] X1 = new double[nb_coefficients];
        // All samples weigh the same in the fit.
        for (int i = 0; i < nn; i++) W[i] = 1;

        MathLib mlib = new MathLib();
        
        // fmodele builds the design matrix A and right-hand side F from the samples, and
        // GeneralLeastSquare puts the coefficients in X1. The file written as @synthe is photo
        // after SyntheImage has run with those coefficients.
        mlib.fmodele(nb_coefficients, Y, X, Z, A, F);
        mlib.GeneralLeastSquare(F, W, A, nn, nb_coefficients, X1);
        
        // Creation image de synthese
        mlib.SyntheImage(nb_coefficients, photo, X1);
        string file = path + "@synthe" + Global.FITS;
        if (! FI.writeFits32(file, photo, header)) return false;

        // The result file comes from AddDif applied to the original image and @synthe with factor
        // 1. Its return value is not checked.
        AddDif(path, image, "@synthe", 1, result, ref header);
        nb_valid = nn;
        return true;
      }
      catch (Exception error)
      {
        MessageBox.Show("Erreur : " + error);
        return false;
      }
    }
    public bool subsky(string path, string image, string masque, string result, int ordre, ref int nb_valid, ref FITS_2D header)
    {
      try
      {
        if (ordre < 1 || ordre > 6)
        {
          if (Global.LANGUE == "FR") MessageBox.Show("L'ordre de l'ajustement est incorrect (choisir entre 1 et 6).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else MessageBox.Show("Unvalid fitting order (choose value between 1 and 6).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

          return false;
        }

        FileIO FI = new FileIO();
        // Lecture de l'image
        string fic_image = path + image + Global.FITS ;
        IMAGE photo;
        photo.pic = null;
        photo.date = null;
        photo.imax = 0;
        photo.jmax = 0;
        photo.jd = 0;
        photo.exposure = 0;
        photo.sh = 4095;
        photo.sb = 0;
        if (! FI.LoadImage(fic_image, ref photo, ref header)) return false;

        // Lecture du masque
        string fic_masque = path + masque + Global.FITS;
        IMAGE msq;
        msq.pic = null;
        msq.date = null;
        msq.imax = 0;
        msq.jmax = 0;
        msq.jd = 0;
        msq.exposure = 0;
        msq.sh = 4095;
        msq.sb = 0;
        if (! FI.LoadImage(fic_masque, ref msq, ref header)) return false;

        const int taille = 6;
        const int N = 5000;
        const double ecart = 4;
        int[] tab_x = new int[N];
        int[] tab_y = new int[N];
        int[] tab_z = new int[N];
        int w = photo.imax;
        int h = photo.jmax;

        // Calcul bruit de fond de ciel
        // 300 fenêtres au hasard
        int xf0 = taille + 1;
        int yf0 = taille + 1;
        int xf1 = w - taille - 2;
        int yf1 = h - taille - 2;
        double[] sigma = new double[301];
        Random alea = new Random();
        int NN = w * h;
        double tmoy = 0;
        for (int i = 0; i < NN; i++) tmoy = tmoy + photo.pic[i];
        tmoy = (int)(tmoy / NN);

        // Tirage de 300 fenetres au hasard : on ne conserve que les fenetres masquees
        int nn = 0;
        for (int k = 0; k < 300; k++)
        {
          int x = alea.Next(xf0, xf1);
          int y = alea.Next(yf0, yf1);
          // Row-major index of the window centre, starting at 0. With w = 1000, x = 10 and y = 20,
          // pos = 20010.
          int pos = y * w + x;
          if (msq.pic[pos] == 255)
          {
            int xx = x - taille;
            int yy = y - taille;
            int XX = x + taille;
            int YY = y + taille;
            double sig = 0;
            double moy = 0;
            calc_sig_moy(photo, xx, yy, XX, YY, ref sig, ref moy);
            sigma[nn] = sig;
            nn++;
          }
        }
        // Fewer than 10 of the 300 draws landing on mask value 255 gives too few windows for a
        // usable noise median.
        if (nn < 10)
        {
          if (Global.LANGUE == "FR") MessageBox.Show("Trop de points masqués (voir le fichier image @mask).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          else MessageBox.Show("Too many points masked (see the image file @mask).", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
        
        //3 - Calcul du sigma median
        double[] s = new double[nn];
        // Only the filled entries are copied, so the median ignores the unused slots of sigma.
        for (int i = 0; i < nn; i++) s[i] = sigma[i];
        double smed = hmedian(ref s);

        // Tirage de N fenêtres au hasard
        int mm = 0;
        for (int k = 0; k < N; k++)
        {
          int x = alea.Next(xf0, xf1);
          int y = alea.Next(yf0, yf1);
          int xx = x - taille;
          int yy = y - taille;
          int XX = x + taille;
          int YY = y + taille;
          double sig = 0;
          double moy = 0;
          int pos = y * w + x;
          if (msq.pic[pos] == 255)
          {
            calc_sig_moy(photo, xx, yy, XX, YY, ref sig, ref moy);

            // Same noise test as the unmasked overload, without the check that the mean lies
            // within 5000 of the image mean.
            if (sig < smed * ecart && moy <  65535 + tmoy)
            {
              tab_x[mm] = x;
              tab_y[mm] = y;
              tab_z[mm] = (int)(moy + 0.5);
              mm++;
            }
          }
        }

        int nb_coefficients;
        if (ordre == 1) nb_coefficients = 3;
        else if (ordre == 2) nb_coefficients = 5;
        else if (ordre == 3) nb_coefficients = 7;
        else if (ordre == 4) nb_coefficients = 9;
        else nb_coefficients = 11;
        
        // Creation des tableaux
        double[] Y = new double[mm];
        double[] X = new double[mm];
        double[] Z = new double[mm];
        // As in the other overload, Y takes the x centres and X the y centres.
        for (int i = 0; i < mm; i++)
        {
          Y[i] = tab_x[i];
          X[i] = tab_y[i];
          Z[i] = (int)tab_z[i];
        }

        // Resolution par moindre carres 
        double[] F = new double[mm];
        double[,] A = new double[mm, nb_coefficients];
        double[] W = new double[mm];
        double[] X1 = new double[nb_coefficients];
        for (int i = 0; i < mm; i++) W[i] = 1;
       
        MathLib mlib = new MathLib();
        // The fit, synthetic image and AddDif step follow the same path as the unmasked overload,
        // using mm accepted windows.
        mlib.fmodele(nb_coefficients, Y, X, Z, A, F);
        mlib.GeneralLeastSquare(F, W, A, mm, nb_coefficients, X1);

        // Creation image de synthese
        mlib.SyntheImage(nb_coefficients, photo, X1);
        string file = path + "@synthe" + Global.FITS;
        if (! FI.writeFits32(file, photo, header)) return false;

        AddDif(path, image, "@synthe", 1, result, ref header);
        nb_valid = mm;
        return true;
      }
      catch (Exception error)
      {
        MessageBox.Show("Erreur : " + error);
        return false;
      }
    }

  }
}
