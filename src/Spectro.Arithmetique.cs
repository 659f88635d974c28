/*
 * Implements spectrum arithmetic that reads spectra from disk, changes their second row, and
 * writes the outcome under a new name. There are two variants of each operation: one for .dat
 * files (ChargeSpectre and SauveSpectre) and one for files with the Global.FITS extension
 * (ChargeSpectreFits and SauveSpectreFits). The operations are two-spectrum sum, difference,
 * product and division, adding or multiplying by a constant, wavelength binning, and adding a
 * stepped constant across a numbered sequence. A last routine reports the shift of each spectrum
 * in a sequence against the first one. Every routine logs its progress into the caller's TextBox,
 * returns false when a load fails, and shows any exception in a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dalsavan
  {
  partial class Spectro
    {
    /// <summary>
    /// Arithmétique entre deux spectres (fichiers .dat) : Somme, différence, produit, division des deux spectres.
    /// </summary>
    public bool ArithmetiqueSpectre_dat(string path, string spectre1, string spectre2, int operation, string result, bool flag_interpol, TextBox txtOut)
      {
      // The method loads two spectra and combines them through Processing. It drops marker points
      // from the ends of the combined array, then saves it. It returns true only after the save
      // call has been reached. A failed load returns false early, and no output file is written.
      try
        {
        FileIO file_io = new FileIO();
        Processing process = new Processing();
        // The 1x1 array is only a placeholder. ChargeSpectre receives it by ref and replaces it
        // with the loaded spectrum.
        double[,] spectre2_bin = new double[1,1];
        // The file named by spectre1 is loaded into spectre2_bin. That array is the one passed
        // first to the processing calls and later trimmed and saved, so it holds the result. The
        // file named by spectre2 ends up in spectre1_bin and acts as the second operand.
        string fileIn = path + spectre1 + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        // Moving the caret to the end and scrolling keeps the newest log line in view. DoEvents
        // lets the form repaint between these blocking file steps.
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // A failed load returns false without any message from this method. Only the catch block
        // below shows a box.
        if (!file_io.ChargeSpectre(fileIn, 2, ref spectre2_bin))
          return false;
        // GetLength(1) is the number of points. Row 0 and row 1 of the array are the two values
        // stored for each point.
        int n2_bin = spectre2_bin.GetLength(1);

        double[,] spectre1_bin = new double[1, 1];
        fileIn = path + spectre2 + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectre(fileIn, 2, ref spectre1_bin))
          return false;
        int n1_bin = spectre1_bin.GetLength(1);

        // Only the log line depends on Global.LANGUE. The arithmetic chosen below is the same in
        // both languages.
        if (Global.LANGUE == "FR")
          {
          if (operation == 0)
            txtOut.Text = txtOut.Text + "Somme... \r\n";
          else if (operation == 1)
            txtOut.Text = txtOut.Text + "Différence... \r\n";
          else if (operation == 2)
            txtOut.Text = txtOut.Text + "Produit... \r\n";
          else if (operation == 3)
            txtOut.Text = txtOut.Text + "Division... \r\n";
          }
        else
          {
          if (operation == 0)
            txtOut.Text = txtOut.Text + "Sum... \r\n";
          else if (operation == 1)
            txtOut.Text = txtOut.Text + "Substraction... \r\n";
          else if (operation == 2)
            txtOut.Text = txtOut.Text + "Product... \r\n";
          else if (operation == 3)
            txtOut.Text = txtOut.Text + "Division... \r\n";
          }
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        // Sum and difference share somme_spectre, which receives operation to choose between them.
        // An operation outside 0 to 3 runs nothing, and the first spectrum is then saved unchanged
        // apart from the trimming below.
        if (operation == 0)
          process.somme_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, operation, flag_interpol);
        else if (operation == 1)
          process.somme_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, operation, flag_interpol);
        else if (operation == 2)
          process.multiplie_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, flag_interpol);
        else if (operation == 3)
          process.divise_spectre2(spectre2_bin, n2_bin, spectre1_bin, n1_bin, flag_interpol);

        // After the operation, the code keeps the first unbroken run of points whose row-1 value
        // is not -32000.0. Example with five points and the marker at indexes 0 and 4: i stops at
        // 1, the count loop adds 1 for j = 1, 2 and 3 and stops on index 4, so n = 3 and indexes 1
        // to 3 are copied.
        int i = 0;
        int n = 0;
        // The i < n2_bin - 1 bound keeps i inside the array even when every value is the marker.
        while (spectre2_bin[1, i] == -32000.0 && i < n2_bin - 1)
          i++;
        int j = i;
        n = 0;
        // Counting stops at the first marker after i. Any valid points that follow a marker in the
        // middle are therefore left out of the output.
        while (spectre2_bin[1, j] != -32000.0 && j < n2_bin - 1)
          {
          j++;
          n++;
          }
        // The new array has exactly n points, and the copy shifts them down by i so that they
        // start at index 0. If every point is a marker, n is 0 and an empty array is saved.
        double[,] spectre_bin = new double[2, n];
        for (j = 0; j < n; j++)
          {
          spectre_bin[0, j] = spectre2_bin[0, j + i];
          spectre_bin[1, j] = spectre2_bin[1, j + i];
          }

        // The output goes into the same folder as the inputs, under the name result with the .dat
        // extension.
        fileIn = path + result + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectre(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        // Any exception raised while loading, processing, trimming or saving ends here. The full
        // exception text is shown, and the method reports failure.
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Arithmétique entre deux spectres : Somme, différence, produit, division des deux spectres..
    /// </summary>
    public bool ArithmetiqueSpectre(string path, string spectre1, string spectre2, int operation, string result, bool flag_interpol, TextBox txtOut)
      {
      // This does the same work as ArithmetiqueSpectre_dat, but both input names and the output
      // name take the Global.FITS extension. The FITS loader and saver are used instead of the
      // .dat pair.
      try
        {
        FileIO file_io = new FileIO();
        Processing process = new Processing();

        double[,] spectre2_bin = new double[1,1];
        // The file named by spectre1 fills spectre2_bin. That array carries the result through
        // trimming and saving.
        string fileIn = path + spectre1 + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // ChargeSpectreFits replaces the 1x1 placeholder through ref. A false return stops the
        // method before anything is written.
        if (!file_io.ChargeSpectreFits(fileIn, ref spectre2_bin))
          return false;
        int n2_bin = spectre2_bin.GetLength(1);

        double[,] spectre1_bin = new double[1, 1];
        fileIn = path + spectre2 + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectreFits(fileIn, ref spectre1_bin))
          return false;
        int n1_bin = spectre1_bin.GetLength(1);

        if (Global.LANGUE == "FR")
          {
          if (operation == 0)
            txtOut.Text = txtOut.Text + "Somme... \r\n";
          else if (operation == 1)
            txtOut.Text = txtOut.Text + "Différence... \r\n";
          else if (operation == 2)
            txtOut.Text = txtOut.Text + "Produit... \r\n";
          else if (operation == 3)
            txtOut.Text = txtOut.Text + "Division... \r\n";
          }
        else
          {
          if (operation == 0)
            txtOut.Text = txtOut.Text + "Sum... \r\n";
          else if (operation == 1)
            txtOut.Text = txtOut.Text + "Substraction... \r\n";
          else if (operation == 2)
            txtOut.Text = txtOut.Text + "Product... \r\n";
          else if (operation == 3)
            txtOut.Text = txtOut.Text + "Division... \r\n";
          }
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        // Operations 0 and 1 both go to somme_spectre, which tells them apart by operation. Any
        // other value outside 0 to 3 saves the first spectrum trimmed but otherwise unchanged.
        if (operation == 0)
          process.somme_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, operation, flag_interpol);
        else if (operation == 1)
          process.somme_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, operation, flag_interpol);
        else if (operation == 2)
          process.multiplie_spectre(spectre2_bin, n2_bin, spectre1_bin, n1_bin, flag_interpol);
        else if (operation == 3)
          process.divise_spectre2(spectre2_bin, n2_bin, spectre1_bin, n1_bin, flag_interpol);

        // This trims the result the same way as the .dat variant. It skips leading -32000.0
        // values, then counts the following non-marker points up to the next marker or the bound
        // n2_bin - 1.
        int i = 0;
        int n = 0;
        while (spectre2_bin[1, i] == -32000.0 && i < n2_bin - 1)
          i++;
        int j = i;
        n = 0;
        while (spectre2_bin[1, j] != -32000.0 && j < n2_bin - 1)
          {
          j++;
          n++;
          }
        // An all-marker result gives n = 0 here, so a zero-length array reaches SauveSpectreFits.
        double[,] spectre_bin = new double[2, n];
        for (j = 0; j < n; j++)
          {
          spectre_bin[0, j] = spectre2_bin[0, j + i];
          spectre_bin[1, j] = spectre2_bin[1, j + i];
          }

        // The result is written beside the inputs, with the Global.FITS extension appended to
        // result.
        fileIn = path + result + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // The save is followed by "Ok." and true whatever SauveSpectreFits does, because its
        // return value is not examined.
        file_io.SauveSpectreFits(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Ajoute une constante à un spectre (format .dat).
    /// </summary>
    public bool AddSpectre_dat(string path, string entree, double valeur, string result, TextBox txtOut)
      {
      // The method adds valeur to every row-1 value of one .dat spectrum. It leaves row 0 as
      // loaded and saves under result. For example, with valeur = 10, a value of 3.5 becomes 13.5.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Ajout d'une constante à un spectre... \r\n";
        else
          txtOut.Text = txtOut.Text + "Add a constant to a spectrum... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + ".dat";
        txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        // A load failure returns false, and no output file is created.
        if (!file_io.ChargeSpectre(fileIn, 2, ref spectre_bin))
          return false;

        int n_spectre_bin = spectre_bin.GetLength(1);
        // The loop covers every point with no trimming, so points holding -32000.0 are shifted
        // like any other.
        for (int i = 0; i < n_spectre_bin; i++)
          spectre_bin[1, i] = spectre_bin[1, i] + valeur;

        // If result equals entree, the input file name is reused for the output.
        fileIn = path + result + ".dat";
        txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectre(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Ajoute une constante à un spectre (format .fits).
    /// </summary>
    public bool AddSpectre(string path, string entree, double valeur, string result, TextBox txtOut)
      {
      // This is the FITS counterpart of AddSpectre_dat. It loads with ChargeSpectreFits, adds
      // valeur to row 1 of each point, and saves with SauveSpectreFits under result plus
      // Global.FITS.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Ajout d'une constante à un spectre... \r\n";
        else
          txtOut.Text = txtOut.Text + "Add a constant to a spectrum... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectreFits(fileIn, ref spectre_bin))
          return false;

        int n_spectre_bin = spectre_bin.GetLength(1);
        // Only row 1 changes. Row 0 is saved exactly as it was read.
        for (int i = 0; i < n_spectre_bin; i++)
          spectre_bin[1, i] = spectre_bin[1, i] + valeur;

        // Logging then saving goes through the same caret, scroll and DoEvents steps used at every
        // stage.
        fileIn = path + result + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectreFits(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Multiplie un spectre (format .dat) par une constante : Spectre(1) = Spectre(1) x coef.
    /// </summary>
    public bool MultSpectre_dat(string path, string entree, double coef, string result, TextBox txtOut)
      {
      // The method scales row 1 of a .dat spectrum by coef and saves the outcome under result.
      // With coef = 2, a value of 3.5 becomes 7.0. With coef = 0, every row-1 value becomes 0.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Multiplication d'un spectre par une constante... \r\n";
        else
          txtOut.Text = txtOut.Text + "Multiply of a spectrum by a constant... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectre(fileIn, 2, ref spectre_bin))
          return false;

        int n_spectre_bin = spectre_bin.GetLength(1);
        // Row 0 is not scaled, so only the second value of each point changes.
        for (int i = 0; i < n_spectre_bin; i++)
          spectre_bin[1, i] = spectre_bin[1, i] * coef;

        fileIn = path + result + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectre(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Multiplie un spectre (format .fits) par une constante : Spectre(1) = Spectre(1) x coef.
    /// </summary>
    public bool MultSpectre(string path, string entree, double coef, string result, TextBox txtOut)
      {
      // This is the FITS counterpart of MultSpectre_dat. It uses the same scaling of row 1 and the
      // ChargeSpectreFits and SauveSpectreFits pair.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Multiplication d'un spectre par une constante... \r\n";
        else
          txtOut.Text = txtOut.Text + "Multiply of a spectrum by a constant... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectreFits(fileIn, ref spectre_bin))
          return false;

        int n_spectre_bin = spectre_bin.GetLength(1);
        // Every point is multiplied, including the first and last, with no range check on coef.
        for (int i = 0; i < n_spectre_bin; i++)
          spectre_bin[1, i] = spectre_bin[1, i] * coef;

        fileIn = path + result + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectreFits(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Rebin un spectre (format .dat) : binning en longueur d'onde.
    /// </summary>
    public bool BinSpectre_dat(string path, string entree, int coef, string result, TextBox txtOut)
      {
      // The method loads a .dat spectrum, lets Processing.binning_spectre regroup it by the
      // integer coef, and saves whatever array that call leaves behind.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Binning en longueur d'onde... \r\n";
        else
          txtOut.Text = txtOut.Text + "Wavelength binning... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectre(fileIn, 2, ref spectre_bin))
          return false;

        Processing process = new Processing();
        // spectre_bin is passed by ref, so binning_spectre may hand back a different array,
        // possibly of another length. The save below writes whatever spectre_bin refers to
        // afterwards.
        process.binning_spectre(ref spectre_bin, coef);

        // The binned spectrum is written under result with the .dat extension, in the input
        // folder.
        fileIn = path + result + ".dat";
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectre(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Rebin un spectre (format .fits) : binning en longueur d'onde.
    /// </summary>
    public bool BinSpectre(string path, string entree, int coef, string result, TextBox txtOut)
      {
      // This is the FITS counterpart of BinSpectre_dat. It loads with ChargeSpectreFits, bins
      // through the same ref call, and saves with SauveSpectreFits.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Binning en longueur d'onde... \r\n";
        else
          txtOut.Text = txtOut.Text + "Wavelength binning... \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        double[,] spectre_bin = new double[1, 1];
        string fileIn = path + entree + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Chargement de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Load :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        if (!file_io.ChargeSpectreFits(fileIn, ref spectre_bin))
          return false;

        Processing process = new Processing();
        // Because the array is passed by ref, its size after this call is set by binning_spectre
        // and not by the loaded file.
        process.binning_spectre(ref spectre_bin, coef);

        fileIn = path + result + Global.FITS;
        if (Global.LANGUE == "FR")
          txtOut.Text = txtOut.Text + "Sauvegarde de :  " + fileIn + " ...\r\n";
        else
          txtOut.Text = txtOut.Text + "Save :  " + fileIn + " ...\r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        file_io.SauveSpectreFits(fileIn, spectre_bin);
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Ajoute une constante incrémentale à une séquence de spectres (format .dat) :
    /// spetre : 1 -> spectre + valeur, 2 -> spectre + (valeur + increment), etc.
    /// </summary>
    public bool AddSpectreInc_dat(string path, string entree, string sortie, double increment, int nombre, TextBox txtOut)
      {
      // The method processes the sequence entree1.dat to entreeN.dat, with N equal to nombre. It
      // adds to each spectrum a constant that grows by increment from one file to the next, and
      // writes sortie1.dat to sortieN.dat. Every input is checked for existence before any file is
      // read or written.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          {
          txtOut.Text = txtOut.Text + "Ajout d'une constante incrémentale\r\n";
          txtOut.Text = txtOut.Text + "à une séquence de spectres... \r\n";
          }
        else
          {
          txtOut.Text = txtOut.Text + "Add an incremental constant\r\n";
          txtOut.Text = txtOut.Text + "to a spectra sequences... \r\n";
          }
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        // on vérifie la présence de tous les spectres
        string spectre;
        // Names are built as path + entree + k + ".dat". For example, entree "spec" with k = 3
        // gives path + "spec3.dat". When nombre is 0 or less, neither loop runs and the method
        // reports "Ok." with no file touched.
        for (int k = 1; k <= nombre; k++)
          {
          spectre = path + entree + k.ToString() + ".dat";
          if (!File.Exists(spectre))
            {
            if (Global.LANGUE == "FR")
              MessageBox.Show("Le fichier " + spectre + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
              MessageBox.Show("File " + spectre + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // A missing file stops the method here, before any output has been written.
            return false;
            }
          }

        // valeur starts at 0, so file 1 is saved unchanged apart from the copy, and file k
        // receives (k - 1) x increment. With increment 0.5, file 3 gets +1.0.
        double valeur = 0.0;
        for (int k = 1; k <= nombre; k++)
          {
          double[,] spectre_bin = new double[1,1];
          spectre = path + entree + k.ToString() + ".dat";
          if (Global.LANGUE == "FR")
            txtOut.Text = txtOut.Text + "Chargement de :  " + spectre + " ...\r\n";
          else
            txtOut.Text = txtOut.Text + "Load :  " + spectre + " ...\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // If a load fails partway through, false is returned, but the outputs already saved for
          // lower indexes stay on disk.
          if (!file_io.ChargeSpectre(spectre, 2, ref spectre_bin))
            return false;
          int n_spectre_bin = spectre_bin.GetLength(1);
          for (int i = 0; i < n_spectre_bin; i++)
            spectre_bin[1, i] = spectre_bin[1, i] + valeur;
          // The output index matches the input index, so sortie3.dat always comes from
          // entree3.dat.
          spectre = path + sortie + k.ToString() + ".dat";
          if (Global.LANGUE == "FR")
            txtOut.Text = txtOut.Text + "Sauvegarde de :  " + spectre + " ...\r\n";
          else
            txtOut.Text = txtOut.Text + "Save :  " + spectre + " ...\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          file_io.SauveSpectre(spectre, spectre_bin);
          // The increment is applied after saving, so it only affects the next file in the
          // sequence.
          valeur = valeur + increment;
          }
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Ajoute une constante incrémentale à une séquence de spectres (format .fits) :
    /// spetre : 1 -> spectre + valeur, 2 -> spectre + (valeur + increment), etc.
    /// </summary>
    public bool AddSpectreInc(string path, string entree, string sortie, double increment, int nombre, TextBox txtOut)
      {
      // This is the FITS counterpart of AddSpectreInc_dat. Names are built from entree and sortie
      // plus the index and Global.FITS. It uses the same existence check first, then the same
      // stepped constant starting at 0.
      try
        {
        FileIO file_io = new FileIO();
        if (Global.LANGUE == "FR")
          {
          txtOut.Text = txtOut.Text + "Ajout d'une constante incrémentale\r\n";
          txtOut.Text = txtOut.Text + "à une séquence de spectres... \r\n";
          }
        else
          {
          txtOut.Text = txtOut.Text + "Add an incremental constant\r\n";
          txtOut.Text = txtOut.Text + "to a spectra sequences... \r\n";
          }
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();

        // on vérifie la présence de tous les spectres
        string spectre;
        // Files are checked for existence only. A file that exists but fails to load is detected
        // later, inside the processing loop.
        for (int k = 1; k <= nombre; k++)
          {
          spectre = path + entree + k.ToString() + Global.FITS;
          if (!File.Exists(spectre))
            {
            if (Global.LANGUE == "FR")
              MessageBox.Show("Le fichier " + spectre + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
              MessageBox.Show("File " + spectre + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
            }
          }

        // valeur is 0 for the first file and increases by increment after each save.
        double valeur = 0.0;
        for (int k = 1; k <= nombre; k++)
          {
          double[,] spectre_bin = new double[1, 1];
          spectre = path + entree + k.ToString() + Global.FITS;
          if (Global.LANGUE == "FR")
            txtOut.Text = txtOut.Text + "Chargement de :  " + spectre + " ...\r\n";
          else
            txtOut.Text = txtOut.Text + "Load :  " + spectre + " ...\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // An early false return leaves the earlier sortie files already written.
          if (!file_io.ChargeSpectreFits(spectre, ref spectre_bin))
            return false;
          int n_spectre_bin = spectre_bin.GetLength(1);
          for (int i = 0; i < n_spectre_bin; i++)
            spectre_bin[1, i] = spectre_bin[1, i] + valeur;
          spectre = path + sortie + k.ToString() + Global.FITS;
          if (Global.LANGUE == "FR")
            txtOut.Text = txtOut.Text + "Sauvegarde de :  " + spectre + " ...\r\n";
          else
            txtOut.Text = txtOut.Text + "Save :  " + spectre + " ...\r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          file_io.SauveSpectreFits(spectre, spectre_bin);
          // After nombre files, the last one has received (nombre - 1) x increment.
          valeur = valeur + increment;
          }
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }

    /// <summary>
    /// Calcul du décalage entre des spectres pour recalage
    /// </summary>
    public bool FindDecalageSpectre(string path, string entree, int nombre, bool type_profil, ref FITS header, TextBox txtOut)
      {
      // The method lists, for each spectrum in the numbered sequence, its shift against spectrum
      // 1, as computed by Processing2. type_profil chooses between files with the Global.FITS
      // extension and .dat files. The shifts are only written to txtOut, not stored or returned.
      try
        {
        Processing2 process = new Processing2();
        FileIO file_io = new FileIO();
        FitsUtil fits_util = new FitsUtil();
        string spectre1;
        string spectre2;

        // The log box is cleared first, so only this run's shifts are shown.
        txtOut.Text = "";
        // on vérifie la présence de tous les spectres
        string spectre;
        // The existence check uses the same extension rule as the loop below. When nombre is below
        // 1, no file is checked, yet the line for index 1 is still written afterwards.
        for (int k = 1; k <= nombre; k++)
          {
          if (type_profil)
            spectre = path + entree + k.ToString() + Global.FITS;
          else
            spectre = path + entree + k.ToString() + ".dat";
          if (!File.Exists(spectre))
            {
            MessageBox.Show("Le fichier " + spectre + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
            }
          }

        // results is reused for every comparison and passed by ref into the correlation call,
        // which sets it for the current file.
        double results;
        if (type_profil)
          {
          // In the FITS branch, spectre1 holds the reference name, entree + "1", and is printed
          // with a shift of 0.00.
          spectre1 = entree + "1";
          spectre = path + spectre1 + Global.FITS;
          results = 0.0;
          txtOut.Text = txtOut.Text + "Image " + spectre + " : " + results.ToString("0.00") + " A \r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // Each file from index 2 to nombre is compared with the same reference, not with its
          // neighbour. header is passed by ref to l_correl_fits only, so only this branch can
          // change it.
          for (int k = 2; k <= nombre; k++)
            {
            spectre2 = entree + k.ToString();
            spectre = path + spectre2 + Global.FITS;
            // 'results' est le décalage de l'image 'spectre2' par rapport à l'image de référence
            if (!process.l_correl_fits(path, spectre1, spectre2, ref results, ref header))
              return false;
            txtOut.Text = txtOut.Text + "Image " + spectre + " : " + results.ToString("0.00") + " A \r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            }
          }
        else
          {
          // In the .dat branch, the reference name sits in spectre2 and each compared name in
          // spectre1. The reference is still passed before the compared file in l_correl_dat.
          spectre2 = entree + "1";
          spectre = path + spectre2 + ".dat";
          results = 0.0;
          // The .dat shifts are printed with three decimals, while the FITS shifts use two.
          txtOut.Text = txtOut.Text + "Image " + spectre + " : " + results.ToString("0.000") + " A \r\n";
          txtOut.SelectionStart = txtOut.TextLength;
          txtOut.ScrollToCaret();
          Application.DoEvents();
          // As in the FITS branch, the loop starts at 2 because index 1 is the reference. The
          // first failed correlation returns false, after the lines already logged.
          for (int k = 2; k <= nombre; k++)
            {
            spectre1 = entree + k.ToString();
            spectre = path + spectre1 + ".dat";
            // 'results' est le décalage de l'image 'spectre1' par rapport à l'image de référence
            if (!process.l_correl_dat(path, spectre2, spectre1, ref results))
              return false;
            txtOut.Text = txtOut.Text + "Image " + spectre + " : " + results.ToString("0.000") + " A \r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            }
          }

        // "Ok." is only reached when every comparison in the chosen branch returned true.
        txtOut.Text = txtOut.Text + "Ok. \r\n";
        txtOut.SelectionStart = txtOut.TextLength;
        txtOut.ScrollToCaret();
        Application.DoEvents();
        return true;
        }
      catch (Exception e)
        {
        MessageBox.Show("Erreur : " + e);
        return false;
        }
      }
    }
  }
