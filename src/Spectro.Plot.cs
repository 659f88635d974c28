/*
 * Draws spectra with an external gnuplot install and divides one spectrum by another, all as
 * methods of Spectro. Each plotting method follows the same path: find pgnuplot.exe under the
 * gnuplot directory's "bin" or "binary" folder, check that the needed .gnu script is there, write
 * the spectrum to a plain .dat file through FileIO, write a one-call gnuplot.txt script, run
 * pgnuplot on it and wait, then report the PNG name in the caller's TextBox. All plotting methods
 * overwrite the same gnuplot.txt in the gnuplot directory, so two plots must not run at once.
 * Errors go to message boxes in French or English by Global.LANGUE, and the method returns false.
 */
using System;
using System.Windows.Forms;
using System.IO;
//
namespace dalsavan
{
    partial class Spectro
    {
        /// <summary>
        /// plot_spectre_manu
        /// </summary>
        public System.Boolean plot_spectre_manu(String path0, String path, String path_gnuplot, String name_plot, String name_graph, double x1, double y1,
                                     double x2, double y2, int TailleX, int TailleY, String titre, System.Windows.Forms.TextBox txtOut)
        {
            // Plots one spectrum read from path0 + name_plot + Global.FITS over fixed axis ranges
            // with std.gnu, saving name_graph + ".png" in path. Returns true only after gnuplot
            // has run and the output box is updated. Returns false on a missing executable, script
            // or data file, on a failed FITS load, or on any exception.
            try
            {
                // recherche le fichier pgnuplot.ex
                String bin_voie = "bin";
                // Tries the "bin" subfolder first and falls back to "binary". bin_voie keeps the
                // folder that matched, because the launch below rebuilds the same path from it.
                String s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                if (!System.IO.File.Exists(s))
                {
                    bin_voie = "binary";
                    s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    if (!System.IO.File.Exists(s))
                    {
                        // Global.LANGUE equal to "FR" picks the French text. Any other value,
                        // including null, gives English.
                        if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + s + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                       else MessageBox.Show("File " + s + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // std.gnu
                String script_gnuplot = path_gnuplot + "std.gnu";
                // path_gnuplot is joined without a separator, so it must already end with a
                // backslash, e.g. "C:\gp\" gives "C:\gp\std.gnu".
                if (!System.IO.File.Exists(script_gnuplot))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + script_gnuplot + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                   else MessageBox.Show("File " + script_gnuplot + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // conversion du fichier fits en .dat
                FileIO Obj_io = new FileIO();
                // Global.FITS supplies the extension. With name_plot "vega", the file read is
                // path0 + "vega" + Global.FITS.
                String fits = path0 + name_plot + Global.FITS;
                int nombre = 0;
                // A nonzero return from the loader means failure and ends the method. On success,
                // nombre receives the point count that the save below needs.
                if(Obj_io.ChargeSpectreFits(fits, ref nombre)!=0) return false;
                fits = path0 + "@.dat";
                // The save is given only a file name and the count from the load, so it depends on
                // this same Obj_io instance having just loaded the FITS spectrum. The "@.dat" name
                // is fixed, so each call overwrites the previous one.
                Obj_io.SauveSpectre_noformat(fits, nombre);

                // fichier .dat graphe
                String fichier_dat = path + "@.dat";

                // The existence test uses path, while the file was written under path0. The plot
                // can only go ahead when the two name the same folder.
                if (System.IO.File.Exists(fichier_dat))
                {
                    // fichier gnuplot.txt
                    String fichier_gnuplot = path_gnuplot + "gnuplot.txt";
                    // StreamWriter truncates an existing gnuplot.txt, so every run starts from a
                    // fresh one-call script.
                    System.IO.StreamWriter SW_gnuplot = new System.IO.StreamWriter(fichier_gnuplot);

                    // on se place dans le repertoire du graphe
                    String ligne;
                    // Changing gnuplot's working directory to path makes the bare PNG name passed
                    // below land in path.
                    ligne = "cd '" + path + "'";
                    SW_gnuplot.WriteLine(ligne);

                    // le fichier script gnuplot (gnu) pour le graphe
                    String pg2 = path_gnuplot.Replace(@"\", @"\\");
                    // Backslashes in the gnuplot directory are doubled only inside this call, e.g.
                    // "C:\gp\" becomes "C:\\gp\\". The arguments are positional and must stay in
                    // the order std.gnu reads them: data file, title, x range, y range, size, PNG
                    // name.
                    ligne = "call '" + pg2 + "std.gnu' '" + fichier_dat + "' ";
                    ligne = ligne + "'" + titre + "' ";
                    // Ranges are written as "low:high", e.g. x1 4000 and x2 7000 give '4000:7000'.
                    // ToString uses the current culture's number format.
                    ligne = ligne + "'" + x1.ToString() + ":" + x2.ToString() + "' ";
                    ligne = ligne + "'" + y1.ToString() + ":" + y2.ToString() + "' ";
                    // The size argument is the two integers separated by a comma and a space, e.g.
                    // '800, 600'.
                    ligne = ligne + "'" + TailleX.ToString() + ", " + TailleY.ToString() + "' ";
                    ligne = ligne + "'" + name_graph + ".png'";

                    SW_gnuplot.WriteLine(ligne);
                    // pause -1 makes gnuplot wait for the user before the script ends. WaitForExit
                    // below therefore returns only after that wait.
                    ligne = "pause -1";
                    SW_gnuplot.WriteLine(ligne);

                    // The writer is closed before pgnuplot starts so that the script is flushed to
                    // disk when gnuplot reads it.
                    SW_gnuplot.Close();
                    SW_gnuplot.Dispose();

                    // gnuplot
                    System.Diagnostics.Process myProcess2 = new System.Diagnostics.Process();
                    // The executable path is rebuilt from bin_voie, which the search above settled
                    // on.
                    myProcess2.StartInfo.FileName = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    myProcess2.StartInfo.Arguments = path_gnuplot + "gnuplot.txt";
                    myProcess2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    myProcess2.Start();
                    // The calling thread, here the UI thread, blocks until gnuplot exits.
                    myProcess2.WaitForExit();
                    int result = myProcess2.ExitCode;
                    myProcess2.Close();

                    String fn = path + name_graph + ".png";
                    // Double backslashes are collapsed for display only, e.g. "C:\\out\\g.png"
                    // shows as "C:\out\g.png".
                    fn = fn.Replace(@"\\", @"\");

                    // The output box is cleared, then given the written file name and "Ok." The
                    // caret moves to the end so the last line scrolls into view.
                    txtOut.Text = "";
                    if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Ecriture de : " + fn + "\r\n";
                    else txtOut.Text = txtOut.Text + "Write : " + fn + "\r\n";
                    txtOut.Text = txtOut.Text + "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.Text.Length;
                    txtOut.ScrollToCaret();

                    // DoEvents lets the form repaint the updated box before the method returns.
                    Application.DoEvents();
                }
                else
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fichier_dat + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + fichier_dat + " not found.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from file access or process start, is shown in full
                // and reported as false.
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }
        /// <summary>
        /// plot_spectre_manu2
        /// </summary>
        public System.Boolean plot_spectre_manu2(String path, String path_gnuplot, String name_plot,
                                                 double x1, double y1,
                                                double x2, double y2, int TailleX, int TailleY, String titre)
        {
            // Plots an existing path + name_plot + ".dat" file with std.gnu and needs no FITS
            // conversion. The PNG is named after name_plot. The FileIO instance created below is
            // not used in this method.
            try
            {
                // recherche le fichier pgnuplot.ex
                String bin_voie = "bin";
                String s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                if (!System.IO.File.Exists(s))
                {
                    bin_voie = "binary";
                    s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    if (!System.IO.File.Exists(s))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + s + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("File " + s + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // std.gnu
                String script_gnuplot = path_gnuplot + "std.gnu";
                if (!System.IO.File.Exists(script_gnuplot))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + script_gnuplot + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + script_gnuplot + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                FileIO Obj_io = new FileIO();
                // fichier .dat graphe
                String fichier_dat = path + name_plot + ".dat";

                // The data file must already exist. Otherwise an error is shown and false is
                // returned.
                if (System.IO.File.Exists(fichier_dat))
                {
                    // fichier gnuplot.txt
                    String fichier_gnuplot = path_gnuplot + "gnuplot.txt";
                    System.IO.StreamWriter SW_gnuplot = new System.IO.StreamWriter(fichier_gnuplot);

                    // on se place dans le repertoire du graphe
                    String ligne;
                    ligne = "cd '" + path + "'";
                    SW_gnuplot.WriteLine(ligne);

                    // le fichier script gnuplot (gnu) pour le graphe
                    String pg2 = path_gnuplot.Replace(@"\", @"\\");
                    ligne = "call '" + pg2 + "std.gnu' '" + fichier_dat + "' ";
                    ligne = ligne + "'" + titre + "' ";
                    ligne = ligne + "'" + x1.ToString() + ":" + x2.ToString() + "' ";
                    ligne = ligne + "'" + y1.ToString() + ":" + y2.ToString() + "' ";
                    ligne = ligne + "'" + TailleX.ToString() + ", " + TailleY.ToString() + "' ";
                    // The PNG takes the data file's base name, e.g. "spec.dat" gives 'spec.png' in
                    // path.
                    ligne = ligne + "'" + name_plot + ".png'";

                    // Unlike the other plotting methods, no "pause -1" line is written here, so
                    // the script ends right after the call.
                    SW_gnuplot.WriteLine(ligne);

                    SW_gnuplot.Close();
                    SW_gnuplot.Dispose();

                    // gnuplot
                    System.Diagnostics.Process myProcess2 = new System.Diagnostics.Process();
                    myProcess2.StartInfo.FileName = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    myProcess2.StartInfo.Arguments = path_gnuplot + "gnuplot.txt";
                    myProcess2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    myProcess2.Start();
                    // Nothing is written to any TextBox afterwards. The boolean result is the only
                    // feedback.
                    myProcess2.WaitForExit();
                    int result = myProcess2.ExitCode;
                    myProcess2.Close();
                }
                else
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fichier_dat + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + fichier_dat + " not found.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

        }
        /// <summary>
        /// plot_spectre_manu_2axes
        /// </summary>
        public System.Boolean plot_spectre_manu_2axes(String path0, String path, String path_gnuplot, String name_plot, String name_graph,
                                                       double x1, double y1, double y3,
                                                       double x2, double y2, double y4,
                                                       int TailleX, int TailleY, String titre, System.Windows.Forms.TextBox txtOut)
        {
            // Draws one spectrum on two y axes with std2y.gnu. y1:y2 gives the first vertical
            // range and y3:y4 the second. The FITS-to-.dat steps and the output report are the
            // same as in plot_spectre_manu.
            try
            {
                // recherche le fichier pgnuplot.ex
                String bin_voie = "bin";
                String s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                if (!System.IO.File.Exists(s))
                {
                    bin_voie = "binary";
                    s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    if (!System.IO.File.Exists(s))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + s + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("File " + s + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // std2y.gnu
                String script_gnuplot = path_gnuplot + "std2y.gnu";
                // This method needs std2y.gnu instead of std.gnu in the gnuplot directory.
                if (!System.IO.File.Exists(script_gnuplot))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + script_gnuplot + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + script_gnuplot + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // conversion du fichier fits en .dat
                FileIO Obj_io = new FileIO();
                String fits = path0 + name_plot + Global.FITS;
                int nombre = 0;
                if(Obj_io.ChargeSpectreFits(fits, ref nombre)!=0) return false;
                fits = path0 + "@.dat";
                Obj_io.SauveSpectre_noformat(fits, nombre);

                // fichier .dat graphe
                String fichier_dat = path + "@.dat";

                if (System.IO.File.Exists(fichier_dat))
                {
                    // fichier gnuplot.txt
                    String fichier_gnuplot = path_gnuplot + "gnuplot.txt";
                    System.IO.StreamWriter SW_gnuplot = new System.IO.StreamWriter(fichier_gnuplot);

                    // on se place dans le repertoire du graphe
                    String ligne;
                    ligne = "cd '" + path + "'";
                    SW_gnuplot.WriteLine(ligne);

                    // le fichier script gnuplot (gnu) pour le graphe
                    String pg2 = path_gnuplot.Replace(@"\", @"\\");
                    // Seven positional arguments follow the script name: data file, title, x
                    // range, first y range, second y range, size, PNG name.
                    ligne = "call '" + pg2 + "std2y.gnu' '" + fichier_dat + "' ";
                    ligne = ligne + "'" + titre + "' ";
                    ligne = ligne + "'" + x1.ToString() + ":" + x2.ToString() + "' ";
                    ligne = ligne + "'" + y1.ToString() + ":" + y2.ToString() + "' ";
                    // The second y range is built like the first, e.g. y3 0 and y4 2 give '0:2'.
                    ligne = ligne + "'" + y3.ToString() + ":" + y4.ToString() + "' ";
                    ligne = ligne + "'" + TailleX.ToString() + ", " + TailleY.ToString() + "' ";
                    ligne = ligne + "'" + name_graph + ".png'";

                    SW_gnuplot.WriteLine(ligne);
                    ligne = "pause -1";
                    SW_gnuplot.WriteLine(ligne);

                    SW_gnuplot.Close();
                    SW_gnuplot.Dispose();

                    // gnuplot
                    System.Diagnostics.Process myProcess2 = new System.Diagnostics.Process();
                    myProcess2.StartInfo.FileName = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    myProcess2.StartInfo.Arguments = path_gnuplot + "gnuplot.txt";
                    myProcess2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    myProcess2.Start();
                    myProcess2.WaitForExit();
                    int result = myProcess2.ExitCode;
                    myProcess2.Close();

                    String fn = path + name_graph + ".png";
                    fn = fn.Replace(@"\\", @"\");

                    txtOut.Text = "";
                    if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Ecriture de : " + fn + "\r\n";
                    else txtOut.Text = txtOut.Text + "Write : " + fn + "\r\n";
                    txtOut.Text = txtOut.Text + "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.Text.Length;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();
                }
                else
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fichier_dat + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + fichier_dat + " not found.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// plot_spectre
        /// </summary>
        public System.Boolean plot_spectre(String path0, String path_gnuplot, String name_plot, String spectre_name, int nombre, double delta_heure,
             String objet, String instrument, String path, double x1, double y1,
                                     double x2, double y2, int TailleX, int TailleY, int flag_titre_auto, int flag_echelle_auto, String user_titre,
                                     bool flag_add_nom_observateur, String observateur, TextBox txtOut)
        {
            // Plots the sum of a numbered series spectre_name1..spectre_nameN with std.gnu. It
            // reads every FITS header for the first and last dates and the exposures. From these
            // it builds a PNG name from object and start time and, when asked, a title centred on
            // the series. It can also derive the y range from the data.
            try
            {
                int i, j;
                String file_name;
                FileIO Obj_io = new FileIO();
                DateTime date_1 = DateTime.Now;
                DateTime date_2 = DateTime.Now;
                // exposure_2 holds the last frame's exposure and is added to the span in the
                // automatic title. exposure_moyen first accumulates all exposures and is then
                // divided into a mean.
                double exposure_2 = 0;
                double exposure_moyen = 0;
                IMAGE image;
                image.pic = null;
                image.date = null;
                image.imax = 0;
                image.jmax = 0;
                image.jd = 0;
                image.exposure = 0;
                // All fields are assigned because IMAGE is a struct, and C# requires a struct
                // local to be fully assigned before it is passed by ref to readFitsHeader.
                image.sh = 4095;
                image.sb = 0;
                // recherche le fichier pgnuplot.ex
                String bin_voie = "bin";
                String s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                if (!System.IO.File.Exists(s))
                {
                    bin_voie = "binary";
                    s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    if (!System.IO.File.Exists(s))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + s + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("File " + s + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Files are numbered from 1 to nombre, e.g. spectre_name "sp" and i 3 read path0 +
                // "sp3" + Global.FITS. A header that fails to load stops the method with false.
                for (i = 1; i <= nombre; i++)
                {
                    file_name = path0 + spectre_name + i.ToString() + Global.FITS;

                    // lecture du header
                    if (!Obj_io.readFitsHeader(file_name, ref image)) return false;
                    // si premier spectre, on recupere la date
                    if (i == 1) date_1 = DateTime.Parse(image.date);
                    // si dernier spectre, on recupere la date
                    if (i == nombre) date_2 = DateTime.Parse(image.date);
                    // Only the last frame's exposure is kept, so the title span runs to the end of
                    // that exposure.
                    if (i == nombre) exposure_2 = image.exposure;
                    exposure_moyen = exposure_moyen + image.exposure;
                }
                // With nombre 0 the loop does not run: both dates stay at the current time and the
                // mean becomes NaN (0/0).
                exposure_moyen = exposure_moyen / nombre;

                // date du premier spectre en heure locale
                date_1 = date_1.AddHours(delta_heure);
                // date du dernier spectre en heure locale
                date_2 = date_2.AddHours(delta_heure);

                // Month and day are padded to two digits, e.g. month 3 and day 7 give "03" and
                // "07".
                String d_y = date_1.Year.ToString();
                String d_m = date_1.Month.ToString();
                if (date_1.Month < 10) d_m = "0" + d_m;
                String d_d = date_1.Day.ToString();
                if (date_1.Day < 10) d_d = "0" + d_d;
                // Despite their names, d_mn holds the hour, d_s the minute and d_ms the second.
                double d_mn = date_1.Hour;
                double d_s = date_1.Minute;
                double d_ms = date_1.Second;
                // The start time becomes a fraction of a day, e.g. 12:00:00 gives 12/24 = 0.5 and
                // 18:00:00 gives 0.75.
                double d_hms = (d_mn + d_s / 60.0 + d_ms / 3600.0) / 24.0;
                // The fraction is rounded to three decimals with no leading zero, and the point is
                // removed, e.g. 0.5 becomes ".500" and then "500".
                String d_hms_str = d_hms.ToString(".000");
                d_hms_str = d_hms_str.Replace(".", "");
                // Spaces are removed from the object name and it is lower-cased. "M 31" gives
                // "_m31_" + year, month and day + "_500". This uses the local start time before
                // the title code shifts date_1.
                String nom_fichier = "_" + objet.Replace(" ", "").ToLower() + "_" + d_y + d_m + d_d + "_" + d_hms_str;
                // The observer name is appended trimmed, with its inner spaces kept.
                if(flag_add_nom_observateur) nom_fichier = nom_fichier + "_" + observateur.Trim();

                // generer le titre automatiquement
                String titre;
                // Only the value 1 selects the generated title. Any other value uses user_titre as
                // given.
                if (flag_titre_auto == 1)
                {
                    TimeSpan duree = date_2.Subtract(date_1);
                    double d_h = duree.Hours;
                    double d_m2 = duree.Minutes;
                    double d_s2 = duree.Seconds;
                    // The span counts hours, minutes and seconds between the first and last frame,
                    // plus the last exposure. For example, 1 h 2 min 0 s and a 120 s exposure give
                    // 3600 + 120 + 120 = 3840 s.
                    double s_total = 3600.0 * d_h + 60.0 * d_m2 + d_s2 + exposure_2;
                    // Adding half the span moves date_1 to the middle of the series, e.g. 1920 s
                    // after the start for the span above.
                    date_1 = date_1.AddSeconds(s_total / 2.0);
                    // The "g" format gives the current culture's short date and short time, so
                    // seconds do not appear in the title.
                    String heure = date_1.ToString("g");
                    titre = objet + " - " + heure + " - " + instrument + " - " + nombre.ToString() + " x " + exposure_moyen.ToString("0") + " s";
                }
                else titre = user_titre;


                // fichier fits data de la reduction par gnuplot
                file_name = path0 + name_plot + Global.FITS;
                int nb_spectre = 0;
                if(Obj_io.ChargeSpectreFits(file_name, ref nb_spectre) != 0) return false;
                file_name = path0 + "@.dat";
                // This call uses SauveSpectre, where the other FITS-based plots use
                // SauveSpectre_noformat.
                Obj_io.SauveSpectre(file_name, nb_spectre);

                // fichier .dat graphe
                String fichier_dat = path + "@.dat";

                if (System.IO.File.Exists(fichier_dat))
                {
                    // calcul de l'echelle automatique
                    if (flag_echelle_auto == 1)
                    {
                       double min = 0;
                       double max = 0;
                       // Column 2 of the .dat file is scanned for its extremes. A failed scan
                       // returns false, and the y1 and y2 passed in are replaced by values derived
                       // from them.
                       if(!Obj_io.SpectreMinMax2(fichier_dat, 2, ref min, ref max)) return false;
                       y1 = 0.97 * max;
                       y2 = 1.05 * min;
                    }

                    // fichier gnuplot.txt
                    String fichier_gnuplot = path_gnuplot + "gnuplot.txt";
                    System.IO.StreamWriter SW_gnuplot = new System.IO.StreamWriter(fichier_gnuplot);

                    // on se place dans le repertoire du graphe
                    String ligne;
                    ligne = "cd '" + path + "'";
                    SW_gnuplot.WriteLine(ligne);

                    // le fichier script gnuplot (gnu) pour le graphe
                    String pg2 = path_gnuplot.Replace(@"\", @"\\");
                    ligne = "call '" + pg2 + "std.gnu' '" + fichier_dat + "' ";
                    ligne = ligne + "'" + titre + "' ";
                    ligne = ligne + "'" + x1.ToString() + ":" + x2.ToString() + "' ";
                    ligne = ligne + "'" + y1.ToString() + ":" + y2.ToString() + "' ";
                    ligne = ligne + "'" + TailleX.ToString() + ", " + TailleY.ToString() + "' ";
                    // The PNG written by gnuplot takes the generated nom_fichier, not name_plot.
                    ligne = ligne + "'" + nom_fichier + ".png'";

                    SW_gnuplot.WriteLine(ligne);
                    ligne = "pause -1";
                    SW_gnuplot.WriteLine(ligne);

                    SW_gnuplot.Close();
                    SW_gnuplot.Dispose();

                    // gnuplot
                    System.Diagnostics.Process myProcess2 = new System.Diagnostics.Process();
                    myProcess2.StartInfo.FileName = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    myProcess2.StartInfo.Arguments = path_gnuplot + "gnuplot.txt";
                    myProcess2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    myProcess2.Start();
                    myProcess2.WaitForExit();
                    int result = myProcess2.ExitCode;
                    myProcess2.Close();

                    String fn = path + name_plot + ".png";
                    fn = fn.Replace(@"\\", @"\");

                    txtOut.Text = "";
                    if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Ecriture de : " + fn + "\r\n";
                    else txtOut.Text = txtOut.Text + "Write : " + fn + "\r\n";
                    txtOut.Text = txtOut.Text + "Ok. \r\n";
                    txtOut.SelectionStart = txtOut.Text.Length;
                    txtOut.ScrollToCaret();

                    Application.DoEvents();
                }
                else
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fichier_dat + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + fichier_dat + " not found.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // true is returned once the data file check has been passed or its error shown.
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }

        /// <summary>
        /// plot_spectre_manu_double
        /// </summary>
        public System.Boolean plot_spectre_manu_double(String path0, String path, String path_gnuplot, String name_plot1, String name_plot2, String name_graph,
                                                 double x1, double y1, double x2, double y2, int TailleX, int TailleY, String titre, System.Windows.Forms.TextBox txtOut)
        {
            // Overlays two spectra with std2.gnu. Each FITS file is converted to its own .dat
            // file, "@1.dat" and "@2.dat", and both are passed in one call together with their
            // names. The PNG is named after name_graph.
            try
            {
                // recherche le fichier pgnuplot.ex
                String bin_voie = "bin";
                String s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                if (!System.IO.File.Exists(s))
                {
                    bin_voie = "binary";
                    s = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                    if (!System.IO.File.Exists(s))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + s + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("File " + s + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // std2.gnu
                String script_gnuplot = path_gnuplot + "std2.gnu";
                if (!System.IO.File.Exists(script_gnuplot))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + script_gnuplot + " est introuvable.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + script_gnuplot + " not found.", Global.APPLICATION,
      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // fichier1 fits data de la reduction par gnuplot
                FileIO Obj_io = new FileIO();
                // The same Obj_io instance loads and saves each spectrum in turn. The second load
                // replaces the first only after "@1.dat" has been written.
                String file_name = path0 + name_plot1 + Global.FITS;
                int nb_spectre = 0;
                if(Obj_io.ChargeSpectreFits(file_name, ref nb_spectre) != 0) return false;
                file_name = path0 + "@1.dat";
                Obj_io.SauveSpectre_noformat(file_name, nb_spectre);

                // fichier2 fits data de la reduction par gnuplot
                file_name = path0 + name_plot2 + Global.FITS;
                // The count is reset so the second load fills it afresh.
                nb_spectre = 0;
                if(Obj_io.ChargeSpectreFits(file_name, ref nb_spectre) != 0) return false;
                file_name = path0 + "@2.dat";
                Obj_io.SauveSpectre_noformat(file_name, nb_spectre);

                // fichier1 .dat graphe
                String fichier_dat1 = path + "@1.dat";

                // These two missing-file messages are shown in French whatever Global.LANGUE
                // holds.
                if (!System.IO.File.Exists(fichier_dat1))
                {
                    MessageBox.Show("Le fichier " + fichier_dat1 + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // fichier2 .dat graphe
                String fichier_dat2 = path + "@2.dat";

                if (!System.IO.File.Exists(fichier_dat2))
                {
                    MessageBox.Show("Le fichier " + fichier_dat2 + " est introuvable.", Global.APPLICATION,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // fichier gnuplot.txt
                String fichier_gnuplot = path_gnuplot + "gnuplot.txt";
                System.IO.StreamWriter SW_gnuplot = new System.IO.StreamWriter(fichier_gnuplot);

                // on se place dans le repertoire du graphe
                String ligne;
                ligne = "cd '" + path + "'";
                SW_gnuplot.WriteLine(ligne);

                // le fichier script gnuplot (gnu) pour le graphe
                String pg2 = path_gnuplot.Replace(@"\", @"\\");
                // Nine arguments follow the script name: the two data files, title, x range, y
                // range, size, the two spectrum names and the PNG name. std2.gnu reads them by
                // position.
                ligne = "call '" + pg2 + "std2.gnu' ";
                ligne = ligne + "'" + fichier_dat1 + "' ";
                ligne = ligne + "'" + fichier_dat2 + "' ";
                ligne = ligne + "'" + titre + "' ";
                ligne = ligne + "'" + x1.ToString() + ":" + x2.ToString() + "' ";
                ligne = ligne + "'" + y1.ToString() + ":" + y2.ToString() + "' ";
                ligne = ligne + "'" + TailleX.ToString() + ", " + TailleY.ToString() + "' ";
                // The spectrum names are passed without quoting changes, so a single quote in a
                // name would end the gnuplot string early.
                ligne = ligne + "'" + name_plot1 + "' ";
                ligne = ligne + "'" + name_plot2 + "' ";
                ligne = ligne + "'" + name_graph + ".png'";

                SW_gnuplot.WriteLine(ligne);
                ligne = "pause -1";
                SW_gnuplot.WriteLine(ligne);

                SW_gnuplot.Close();
                SW_gnuplot.Dispose();

                // gnuplot
                System.Diagnostics.Process myProcess2 = new System.Diagnostics.Process();
                myProcess2.StartInfo.FileName = path_gnuplot + bin_voie + "\\pgnuplot.exe";
                myProcess2.StartInfo.Arguments = path_gnuplot + "gnuplot.txt";
                myProcess2.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                myProcess2.Start();
                myProcess2.WaitForExit();
                int result = myProcess2.ExitCode;
                myProcess2.Close();

                String fn = path + name_graph + ".png";
                fn = fn.Replace(@"\\", @"\");

                txtOut.Text = "";
                if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Ecriture de : " + fn + "\r\n";
                else txtOut.Text = txtOut.Text + "Write : " + fn + "\r\n";
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();

                Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);
                return false;
            }

        }

        /// <summary>
        /// DivSpectre
        /// </summary>
        public System.Boolean DivSpectre(String path, String num, String den, String result, bool flag_interpol, System.Windows.Forms.TextBox txtOut)
        {
            // Divides spectrum path + num + ".dat" by path + den + ".dat" and saves the quotient
            // as path + result + ".dat". It keeps only the first run of points not marked -32000.
            // Progress lines are appended to txtOut, not replaced, so earlier text stays.
            try
            {
                // charge num
                FileIO Obj_io = new FileIO();
                Processing Obj_proc = new Processing();
                txtOut.Text = txtOut.Text + "Division de deux spectres... \r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // chargement du spectre
                double[,] num_spectre = new double[1, 1];
                String file = path + num + ".dat";
                txtOut.Text = txtOut.Text + "Chargement de :  " + file + " ...\r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // Both spectra are loaded as arrays with 2 rows: row 0 and row 1 are the columns
                // copied below. GetLength(1) gives the number of points.
                if (!Obj_io.ChargeSpectre(file, 2, ref num_spectre)) return false;
                int num_size = num_spectre.GetLength(1);

                // charge den
                double[,] den_spectre = new double[1, 1];
                file = path + den + ".dat";
                txtOut.Text = txtOut.Text + "Chargement de :  " + file + " ...\r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                if (!Obj_io.ChargeSpectre(file, 2, ref den_spectre)) return false;
                int den_size = den_spectre.GetLength(1);

                // division
                txtOut.Text = txtOut.Text + "Division... \r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // The division is expected to write its result into num_spectre, because that
                // array is trimmed and saved next. den_spectre is not used after this call.
                Obj_proc.divise_spectre(num_spectre, num_size, den_spectre, den_size, flag_interpol);

                // suppression des lacunes
                int i, j;
                int first = 0, last = 0;
                // i moves past leading points whose row-1 value is -32000 and stops at index
                // num_size - 1 at most. first marks where the kept run starts.
                for (i = 0; (num_spectre[1, i] == -32000) && (i < num_size - 1); i++) { }
                first = i;
                // j counts points from first until the next -32000 value. For values -32000,
                // -32000, 5, 6, 7, -32000, first is 2 and last is 3, so points 2 to 4 are kept. A
                // gap inside the data ends the run there.
                for (j = 0; (num_spectre[1, i] != -32000) && (i < num_size - 1); i++, j++) { }
                last = j;
                // The new array holds exactly last points, with both rows copied from offset
                // first.
                double[,] new_spectre = new double[2, last];
                for (i = 0; i < last; i++)
                {
                    new_spectre[0, i] = num_spectre[0, i + first];
                    new_spectre[1, i] = num_spectre[1, i + first];
                }

                // sauvegarde du resultat
                file = path + result + ".dat";
                txtOut.Text = txtOut.Text + "Sauvegarde de :  " + file + " ...\r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();
                // This overload takes the trimmed array itself, not a point count.
                Obj_io.SauveSpectre(file, new_spectre);
                txtOut.Text = txtOut.Text + "Ok \r\n";
                txtOut.SelectionStart = txtOut.Text.Length;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreadable file or an index out of range while trimming,
                // is shown in a message box and returns false.
                MessageBox.Show("Erreur : " + ex);
                return false;
            }
        }


    }
}
