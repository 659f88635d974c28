/*
 * Converts and renames batches of spectra and images. Numbered FITS images are rewritten as 32-bit
 * FITS, 1D spectra are converted between .dat and FITS, and numbered FITS spectra are copied under
 * a new name. Dated per-order and full spectra are built from .dat files, a PPM picture becomes a
 * FITS image, and one image is split into three planes plus their sum. The spectrum methods share
 * the instance field spectre: each ChargeSpectre or ChargeSpectreFits call replaces it, so any
 * spectrum still needed is copied aside before the next load. Progress goes to a TextBox in French
 * or English, chosen by Global.LANGUE, and failures show a message box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;


namespace dalsavan
{
    partial class FileIO
    {
        /// Public methods

        // Convertit une suite de fichiers FITS en profils 1D en fichiers FITS selon un format Bess ordre
        // attention flag_format = true -->  nom en numero à 3 chiffres sinon numero à 4 chiffres
        public bool Convert_Index(string path, string generic_in, string generic_out, int n, bool flag_format, ref FITS_2D header, TextBox txtOut)
        {
            // All input names are checked first, so a missing file stops the method before any
            // output is written. Then each image is loaded and rewritten as a 32-bit FITS. Inputs
            // are named with concat_index (three digits) when flag_format is true and with
            // concat_index2 (four digits) otherwise. Outputs take the bare index: generic_out "p"
            // with i = 7 gives "p7" plus Global.FITS. After the loop, header holds what LoadImage
            // read for the last file.
            string name_in, name_out;
            int i;
            string nom;
            IMAGE buffer;

            try
            {
                // LoadImage runs on this instance, while this second FileIO instance does the
                // writing.
                FileIO file_io = new FileIO();

                // Check
                for (i = 1; i <= n; i++)
                {
                    if (flag_format) // 3 chiffres
                    {
                        nom = path + concat_index(generic_in, i) + Global.FITS;
                    }
                    else  // 4 hiffres
                    {
                        nom = path + concat_index2(generic_in, i) + Global.FITS;
                    }
                    if (!File.Exists(nom))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                // Conversion

                for (i = 1; i <= n; i++)
                {
                    if (flag_format) // 3 chiffres
                    {
                        name_in = path + concat_index(generic_in, i) + Global.FITS;
                    }
                    else // 4 chiffres
                    {
                        name_in = path + concat_index2(generic_in, i) + Global.FITS;
                    }
                    // The buffer is reset before every load so that no pixels, date or exposure
                    // from the previous file carry into the next one.
                    buffer.pic = null;
                    buffer.date = null;
                    buffer.imax = 0;
                    buffer.jmax = 0;
                    buffer.jd = 0.0;
                    buffer.exposure = 0.0;
                    buffer.sh = 4095;
                    buffer.sb = 0;

                    if (!LoadImage(name_in, ref buffer, ref header))
                        return false;

                    name_out = path + generic_out + i.ToString() + Global.FITS;
                    if (!file_io.writeFits32(name_out, buffer, header))
                        return false;
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Conversion : " + name_in + "  ->  " + name_out + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Convert : " + name_in + "  ->  " + name_out + "\r\n";

                    // Moving the caret to the end and scrolling to it keeps the newest log line
                    // visible.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    // DoEvents lets the form repaint the growing log between files of a long
                    // batch.
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            catch (Exception e)
            {
                // Any exception, including one from the loaders or writers, ends the whole batch
                // with false. Files already written stay on disk.
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        // Convertit une suite d'ordres de fichiers de format S-Lynx .dat en fichiers 1D , ou l'inverse selon flag de isis
        // Si flag_all alors convertit tous les ordres d'un coup en sommant les ordres
        // Si flag alors fits --> dat
        public bool ConvertFormat(string path, string generic_in, string generic_out, int n, bool flag, TextBox txtOut)
        {
            // When flag is true, .dat spectra are read and saved as FITS; when false, FITS spectra
            // are saved as .dat. With n of 1 or more, generic_in1 to generic_inN are all checked
            // first and then converted to generic_out1 to generic_outN. With n below 1, a single
            // unnumbered file is converted and no existence check runs beforehand. The log is
            // cleared before conversion and ends with "Ok.". The first nonzero load or save result
            // returns false.
            string name_in, name_out;
            int i;

            try
            {
                FileIO file_io = new FileIO();

                // Check
                if (n >= 1)
                {
                    if (flag)
                    {
                        for (i = 1; i <= n; i++)
                        {
                            name_in = path + generic_in + i.ToString() + ".dat";
                            if (!File.Exists(name_in))
                            {
                                if (Global.LANGUE == "FR")
                                    MessageBox.Show("Le fichier " + name_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                else
                                    MessageBox.Show("File " + name_in + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        for (i = 1; i <= n; i++)
                        {
                            name_in = path + generic_in + i.ToString() + Global.FITS;
                            if (!File.Exists(name_in))
                            {
                                if (Global.LANGUE == "FR")
                                    MessageBox.Show("Le fichier " + name_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                else
                                    MessageBox.Show("File " + name_in + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }

                    // Conversion
                    txtOut.Text = "";

                    // The branch is chosen once for the whole batch, so a run never mixes the two
                    // directions.
                    if (flag)
                    {
                        int n_i;
                        for (i = 1; i <= n; i++)
                        {
                            // n_i is reset for each file; the loader reports that file's point
                            // count through it, and the save writes that many points.
                            n_i = 0;
                            name_in = path + generic_in + i.ToString() + ".dat";
                            // ChargeSpectre fills file_io's spectre field, which SauveSpectreFits
                            // then reads; a nonzero return counts as failure.
                            if (file_io.ChargeSpectre(name_in, 2, ref n_i) != 0)
                                return false;
                            file_io.clear_header_profil();
                            name_out = path + generic_out + i.ToString() + Global.FITS;
                            if (file_io.SauveSpectreFits(name_out, n_i) != 0)
                                return false;
                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Conversion : " + name_in + " -> " + name_out + "\r\n";
                            else
                                txtOut.Text = txtOut.Text + "Convert : " + name_in + " -> " + name_out + "\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    else
                    {
                        int n_i;
                        for (i = 1; i <= n; i++)
                        {
                            n_i = 0;
                            name_in = path + generic_in + i.ToString() + Global.FITS;
                            // ChargeSpectreFits fills the same spectre field from the FITS, and
                            // SauveSpectre writes n_i points of it.
                            if (file_io.ChargeSpectreFits(name_in, ref n_i) != 0)
                                return false;
                            name_out = path + generic_out + i.ToString() + ".dat";
                            if (file_io.SauveSpectre(name_out, n_i) != 0)
                                return false;
                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Conversion : " + name_in + " -> " + name_out + "\r\n";
                            else
                                txtOut.Text = txtOut.Text + "Convert : " + name_in + " -> " + name_out + "\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
                else  // n = 0
                {
                    txtOut.Text = "";

                    if (flag)
                    {
                        // With n below 1, the names carry no index: generic_in "a" and generic_out
                        // "b" give a.dat and b plus Global.FITS.
                        int n_i = 0;
                        name_in = path + generic_in + ".dat";
                        if (file_io.ChargeSpectre(name_in, 2, ref n_i) != 0)
                            return false;
                        file_io.clear_header_profil();
                        name_out = path + generic_out + Global.FITS;
                        if (file_io.SauveSpectreFits(name_out, n_i) != 0)
                            return false;
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Conversion : " + name_in + " -> " + name_out + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Convert : " + name_in + " -> " + name_out + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        int n_i = 0;
                        name_in = path + generic_in + Global.FITS;
                        if (file_io.ChargeSpectreFits(name_in, ref n_i) != 0)
                            return false;
                        name_out = path + generic_out + ".dat";
                        // The unnumbered FITS-to-.dat case saves through SauveSpectre_noformat,
                        // not the SauveSpectre used in the numbered loop.
                        if (file_io.SauveSpectre_noformat(name_out, n_i) != 0)
                            return false;
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Conversion : " + name_in + " -> " + name_out + "\r\n";
                        else
                            txtOut.Text = txtOut.Text + "Convert : " + name_in + " -> " + name_out + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // "Ok." is written only when every file in the chosen branch succeeded, because
                // any failure returns earlier.
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        // Renomme une suite de fichiers d'ordres de formats FITS tout en ne conservant que les mots cle dans le header que la 1ere partie
        public bool RenommeSpectre(string path, string generic_in, string generic_out, int first_index, int n, ref FITS header, TextBox txtOut)
        {
            // Copies numbered FITS spectra under a new generic name and renumbers them from 1.
            // Reading starts at first_index and stops after n, so first_index 3 with n 5 reads
            // inputs 3, 4 and 5 and writes outputs 1, 2 and 3. The existence check still covers
            // inputs 1 to n, including those below first_index. If first_index is greater than n,
            // nothing is written but "Ok." is still logged.
            string name_in, name_out;
            int i;

            try
            {
                FileIO file_io = new FileIO();

                // Check
                for (i = 1; i <= n; i++)
                {
                    name_in = path + generic_in + i.ToString() + Global.FITS;
                    if (!File.Exists(name_in))
                    {
                        if (Global.LANGUE == "FR")
                            MessageBox.Show("Le fichier " + name_in + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        else
                            MessageBox.Show("File " + name_in + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                // Conversion
                txtOut.Text = "";
                int i_out = 1;
                int i_in = first_index;
                int npix_i;
                while (i_in <= n)
                {
                    // npix_i is reset before each read; readFits_Bess sets it to that file's
                    // length and fills header and file_io.spectre.
                    npix_i = 0;
                    name_in = path + generic_in + i_in.ToString() + Global.FITS;
                    if (!file_io.readFits_Bess(name_in, ref npix_i, ref header)) // on relit le FITS avec encore ses mots cles
                        return false;
                    name_out = path + generic_out + i_out.ToString() + Global.FITS;
                    // Only column 1 of spectre is copied, narrowed to float. writeFits_Bess
                    // receives just these values and header, so every other keyword in the output
                    // comes from the header read for this file.
                    float[] fluxes = new float[npix_i];
                    for (int j = 0; j < npix_i; j++)
                        fluxes[j] = (float)file_io.spectre[j, 1];

                    // on ecrit le fichier avec les memes mot cles
                    if (file_io.writeFits_Bess(name_out, fluxes, header) != 0)
                        return false;

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Renomme : " + name_in + " -> " + name_out + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Rename : " + name_in + " -> " + name_out + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                    // The input and output counters move together, so the offset between them
                    // stays first_index - 1.
                    i_in++;
                    i_out++;
                }
                txtOut.Text = txtOut.Text + "Ok. \r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends n to the trimmed name, zero-padded to three digits. "img " with 7 gives
        /// "img007", 42 gives "img042" and 123 gives "img123". For n of 1000 or more no branch
        /// matches and an empty string is returned. A negative n falls into the first branch, so -3
        /// gives "img00-3".
        /// </summary>
        public string concat_index(string nom, int n)
        {
            string m = "";
            if (n < 10)
                m = nom.Trim() + "00" + n.ToString();
            else if (n < 100)
                m = nom.Trim() + "0" + n.ToString();
            else if (n < 1000)
                m = nom.Trim() + n.ToString();
            return m;
        }

        /// <summary>
        /// Works like concat_index but pads to four digits: 7 gives "img0007", 42 gives "img0042"
        /// and 123 gives "img0123". For n of 10000 or more, an empty string is returned.
        /// </summary>
        public string concat_index2(string nom, int n)
        {
            string m = "";
            if (n < 10)
                m = nom.Trim() + "000" + n.ToString();
            else if (n < 100)
                m = nom.Trim() + "00" + n.ToString();
            else if (n < 1000)
                m = nom.Trim() + "0" + n.ToString();
            else if (n < 10000)
                m = nom.Trim() + n.ToString();
            return m;
        }

        public void DeleteData(string generic_name, string working_path)
        {
            // Deletes working_path + generic_name + "_i.dat" for i from 28 to 54 inclusive. Absent
            // numbers are skipped, and existing files are removed without asking.
            for (int i = 28; i < 55; i++)
            {
                string path = working_path + generic_name + "_" + i.ToString() + ".dat";
                if (File.Exists(path))
                    File.Delete(path);
            }
        }


        // Convert .dat files to .fits
        // Return 0 if ok
        // return -1 if a file cannot be read or an error occurs
        public int Data2Fits(string generic_name, string reponse_name, string transmission_name, bool per_order, string working_path, string subpath, string nom_objet, Double exposure_time,
            DateTime date, string date_fits, Double jd_start, Double jd_mid, Double jd_hel, string true_exposure,
            string instrument, string site, string observateur, Double longitude, Double latitude, Double altitude,
            string resolution_power, Double shift, double RV, ref int nb_ordre, ref string gen_out, bool flag_normalise, double la1, double la2)
        {
            // Builds a dated output prefix from the object name and the time of day. Each
            // per-order file generic_name_26.dat to _89.dat that exists is loaded, optionally
            // divided by a response and a transmission spectrum when per_order is false,
            // optionally shifted, and written as a 1D FITS named prefix plus order number.
            // nb_ordre receives how many orders were written. generic_name_full.dat, if present,
            // goes through the same steps plus an optional normalisation between la1 and la2, and
            // is saved as prefix "full" in both FITS and .dat. Returns 0, or -1 on a load failure
            // or an exception.
            string annee;
            string mois;
            string jour;
            Double heures;
            Double minutes;
            Double secondes;
            Double dj;
            string df;
            string s;
            int i;
            int n;
            int nb;
            string nom_in;

            try
            {
                annee = date.Year.ToString();
                mois = date.Month.ToString();
                // Month and day are padded to two digits, so month 3 and day 9 become "03" and
                // "09" in the yyyymmdd part.
                if (date.Month < 10)
                    mois = "0" + mois;
                jour = date.Day.ToString();
                if (date.Day < 10)
                    jour = "0" + jour;
                heures = date.Hour;
                minutes = date.Minute;
                secondes = date.Second;
                // dj is the fraction of the day elapsed at the given time. 06:00:00 gives 0.25;
                // under a culture whose decimal separator is '.', format ".000" turns it into
                // ".250", and removing the point leaves "250". 18:00:00 gives "750".
                dj = (heures + minutes / 60.0 + secondes / 3600.0) / 24.0;
                df = dj.ToString(".000");
                df = df.Replace(".", "");
                // The prefix is "_", then the object name lower-cased with spaces removed, then
                // "_", the yyyymmdd date, "_", the day fraction and a final "_". Any '*' becomes
                // '_'. Object "Obj A*" at 06:00:00 gives "_obja__" followed by the date and
                // "_250_".
                s = "_" + nom_objet.Replace(" ", "").ToLower() + "_" + annee + mois + jour + "_" + df + "_";
                s = s.Replace("*", "_");

                nb = 0;
                // Order numbers 26 to 89 are tried and missing ones are skipped. nb therefore
                // counts only the files found, and output names keep the gaps in numbering.
                for (i = 26; i < 90; i++)
                {
                    nom_in = working_path + generic_name + "_" + i.ToString() + ".dat";
                    if (!File.Exists(nom_in)) continue;

                    n = 0;
                    // ChargeSpectre replaces this instance's spectre and sets n to its point
                    // count.
                    if (ChargeSpectre(nom_in, 2, ref n) != 0) return -1;
                    if (reponse_name.Length != 0 && !per_order)
                    {
                        // The spectrum is copied aside because loading the response below replaces
                        // spectre. divise_spectre receives the copy and the response, and the
                        // result is read back from Sdata. spectre is then rebuilt from Sdata with
                        // the spectrum's own length n2, not the response length n3.
                        double[,] Sdata = new double[n, 2];
                        for (int j = 0; j < n; j++)
                        {
                            Sdata[j, 0] = spectre[j, 0];
                            Sdata[j, 1] = spectre[j, 1];
                        }
                        int n2 = n;
                        // The response is read as a .dat file from working_path + subpath.
                        String reponse_path = working_path + subpath + reponse_name + ".dat";
                        if (ChargeSpectre(reponse_path, 2, ref n) != 0) return -1;
                        int n3 = n;
                        MathUtil math = new MathUtil();
                        math.divise_spectre(Sdata, n2, spectre, n3);

                        // Remettre les donnees dans l objet spectre
                        spectre = new double[n2, 2];
                        for (int j = 0; j < n2; j++)
                        {
                            spectre[j, 0] = Sdata[j, 0];
                            spectre[j, 1] = Sdata[j, 1];
                        }
                        n = n2;
                    }

                    if (transmission_name.Length != 0 && !per_order)
                    {
                        double[,] Sdata = new double[n, 2];
                        for (int j = 0; j < n; j++)
                        {
                            Sdata[j, 0] = spectre[j, 0];
                            Sdata[j, 1] = spectre[j, 1];
                        }
                        int n2 = n;

                        // The transmission is read as a FITS file straight from working_path,
                        // without subpath. It follows the same copy, divide and restore steps as
                        // the response.
                        String transmission_path = working_path + transmission_name + Global.FITS;
                        if (ChargeSpectreFits(transmission_path, ref n) != 0) return -1;
                        int n3 = n;
                        MathUtil math = new MathUtil();
                        math.divise_spectre(Sdata, n2, spectre, n3);

                        // Remettre les donnees dans l objet spectre
                        spectre = new double[n2, 2];
                        for (int j = 0; j < n2; j++)
                        {
                            spectre[j, 0] = Sdata[j, 0];
                            spectre[j, 1] = Sdata[j, 1];
                        }
                        n = n2;
                    }

                    // The shift is applied only when it is at least 0.0001 in size. 0.00005 gives
                    // (int)0.5 = 0 and is skipped, while 0.0002 gives 2 and is applied.
                    if ((int)(shift * 10000) != 0)
                    {
                        MathUtil math = new MathUtil();
                        math.translate_spectre(spectre, n, shift);
                    }

                    string nom_out = working_path + s + i.ToString() + Global.FITS;
                    // A new header is built for each order, so no field set for one order carries
                    // over to the next.
                    FITS header = new FITS();

                    header.bitpix = -32;
                    header.naxis = 1;
                    // naxis1 is the point count and crval1 the first value of column 0. cdelt1 is
                    // the mean step, which treats the points as evenly spaced: first 6500, last
                    // 6600 and 1001 points give (6600 - 6500) / 1000 = 0.1.
                    header.naxis1 = n;
                    header.naxis2 = 0;
                    header.crval1 = spectre[0, 0];
                    header.cdelt1 = (spectre[(n - 1), 0] - spectre[0, 0]) / (n - 1);
                    header.objname = nom_objet;
                    header.date_obs = date_fits;
                    header.exptime = exposure_time;
                    header.bss_inst = instrument;
                    header.bss_site = site;
                    header.bss_typical_resolution = resolution_power;
                    header.bss_resolution = "";
                    header.bss_wave_resolution = "";
                    if (resolution_power != "")
                        header.resolution = Convert.ToDouble(resolution_power);
                    else
                        header.resolution = 0;
                    header.observer = observateur;
                    header.cunit1 = "Angstrom";
                    header.ctype1 = "Wavelength";
                    header.bunit = "";
                    header.btype = "";
                    header.o_cal = "";
                    header.s_cal = "";
                    header.q_cal = 0;
                    header.origin = "";
                    header.crpix1 = 1;
                    // The heliocentric velocity is rounded to three decimals; the Julian dates
                    // below are rounded to four.
                    header.bss_vhel = Math.Round(RV, 3);
                    header.bss_cosm = "Removed";
                    header.bss_tell = "None";
                    header.bss_norm = "None";
                    // Each order records the prefix s in bss_ord; the full spectrum writes an
                    // empty value here.
                    header.bss_ord = s;
                    header.version = Global.VERSION;
                    header.comment1 = "Generated by ISIS software";
                    header.comment2 = "";
                    header.objra = "";
                    header.objdec = "";
                    header.objbmag = 0.0;
                    header.objvmag = 0.0;
                    header.sptype = "";
                    header.objrv = 0.0;
                    header.jd_obs = Math.Round(jd_start, 4);
                    header.jd_mid = Math.Round(jd_mid, 4);
                    header.jd_hel = Math.Round(jd_hel, 4);
                    header.exptime2 = true_exposure;
                    header.longitude = longitude;
                    header.latitude = latitude;
                    header.altitude = altitude;
                    // The flux column is narrowed to float because writeFits_Bess takes a float
                    // array alongside the header.
                    float[] fluxes = new float[n];
                    for (int j = 0; j < n; j++)
                        fluxes[j] = (float)spectre[j, 1];
                    FitsUtil fu = new FitsUtil();
                    fu.writeFits_Bess(nom_out, fluxes, header);
                    // nb grows once for each order reaching this point, and is copied to nb_ordre
                    // after the loop.
                    nb = nb + 1;
                }
                nb_ordre = nb;

                // Conversion du fichier spectre complet
                nom_in = working_path + generic_name + "_full.dat";
                // The full spectrum is converted only if its .dat exists. Otherwise gen_out keeps
                // whatever value the caller passed in.
                if (File.Exists(nom_in))
                {
                    int n2 = 0;
                    // n2 holds the full spectrum's length. While the response or transmission is
                    // being loaded it briefly holds that file's length, and it is restored from
                    // n2b afterwards.
                    if (ChargeSpectre(nom_in, 2, ref n2) != 0) return -1;

                    if (reponse_name.Length != 0 && !per_order)
                    {
                        double[,] Sdata = new double[n2, 2];
                        for (int j = 0; j < n2; j++)
                        {
                            Sdata[j, 0] = spectre[j, 0];
                            Sdata[j, 1] = spectre[j, 1];
                        }
                        int n2b = n2;
                        String reponse_path = working_path + subpath + reponse_name + ".dat";
                        if (ChargeSpectre(reponse_path, 2, ref n2) != 0) return -1;
                        int n2c = n2;
                        MathUtil math = new MathUtil();
                        math.divise_spectre(Sdata, n2b, spectre, n2c);

                        spectre = new double[n2b, 2];
                        for (int j = 0; j < n2b; j++)
                        {
                            spectre[j, 0] = Sdata[j, 0];
                            spectre[j, 1] = Sdata[j, 1];
                        }
                        n2 = n2b;
                    }

                    if (transmission_name.Length != 0 && !per_order)
                    {
                        double[,] Sdata = new double[n2, 2];
                        for (int j = 0; j < n2; j++)
                        {
                            Sdata[j, 0] = spectre[j, 0];
                            Sdata[j, 1] = spectre[j, 1];
                        }
                        int n2b = n2;

                        String transmission_path = working_path + transmission_name + Global.FITS;
                        if (ChargeSpectreFits(transmission_path, ref n2) != 0) return -1;
                        int n2c = n2;
                        MathUtil math = new MathUtil();
                        math.divise_spectre(Sdata, n2b, spectre, n2c);

                        spectre = new double[n2b, 2];
                        for (int j = 0; j < n2b; j++)
                        {
                            spectre[j, 0] = Sdata[j, 0];
                            spectre[j, 1] = Sdata[j, 1];
                        }

                        n2 = n2b;
                    }

                    // One MathUtil serves both the shift and the normalisation. Normalisation runs
                    // after the shift and applies only to the full spectrum.
                    MathUtil math1 = new MathUtil();
                    if ((int)(shift * 10000) != 0)
                    {
                        math1.translate_spectre(spectre, n2, shift);
                    }
                    if (flag_normalise)
                    {
                        math1.normalise_spectre(spectre, n2, la1, la2);
                    }

                    string nom_out = working_path + s + "full" + Global.FITS;

                    FITS header = new FITS();

                    header.bitpix = -32;
                    header.naxis = 1;
                    header.naxis1 = n2;
                    header.naxis2 = 0;
                    header.crval1 = spectre[0, 0];
                    // cdelt1 uses the same even-step formula as for the orders, over the processed
                    // full spectrum.
                    header.cdelt1 = (spectre[(n2 - 1), 0] - spectre[0, 0]) / (n2 - 1);
                    header.objname = nom_objet;
                    header.date_obs = date_fits;
                    header.exptime = exposure_time;
                    header.bss_inst = instrument;
                    header.bss_site = site;
                    // bss_typical_resolution is left empty for the full spectrum, whereas orders
                    // carry resolution_power. The numeric resolution field is set in both cases.
                    header.bss_typical_resolution = "";
                    header.bss_resolution = "";
                    header.bss_wave_resolution = "";
                    if (resolution_power != "")
                        header.resolution = Convert.ToDouble(resolution_power);
                    else
                        header.resolution = 0;
                    header.observer = observateur;
                    header.cunit1 = "Angstrom";
                    header.ctype1 = "Wavelength";
                    header.bunit = "";
                    header.btype = "";
                    header.o_cal = "";
                    header.s_cal = "";
                    header.q_cal = 0;
                    header.origin = "";
                    header.crpix1 = 1;
                    header.bss_vhel = Math.Round(RV, 3);
                    header.bss_cosm = "Removed";
                    header.bss_tell = "None";
                    header.bss_norm = "None";
                    header.bss_ord = "";
                    header.version = Global.VERSION;
                    header.comment1 = "Generated by ISIS software";
                    header.comment2 = "";
                    header.objra = "";
                    header.objdec = "";
                    header.objbmag = 0.0;
                    header.objvmag = 0.0;
                    header.sptype = "";
                    header.objrv = 0.0;
                    header.jd_obs = Math.Round(jd_start, 4);
                    header.jd_mid = Math.Round(jd_mid, 4);
                    header.jd_hel = Math.Round(jd_hel, 4);
                    header.exptime2 = true_exposure;
                    header.longitude = longitude;
                    header.latitude = latitude;
                    header.altitude = altitude;
                    float[] fluxes = new float[n2];
                    for (int j = 0; j < n2; j++)
                        fluxes[j] = (float)spectre[j, 1];
                    FitsUtil fu = new FitsUtil();
                    fu.writeFits_Bess(nom_out, fluxes, header);

                    // The processed full spectrum is also saved as a .dat next to the FITS.
                    // gen_out then receives the prefix, so the caller can find both files.
                    nom_out = working_path + s + "full.dat";
                    SauveSpectre(nom_out, n2);
                    gen_out = s;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur : " + e.Message);
                return -1;
            }
            return 0;
        }

        public void delete_tempo_file(string path)
        {

            string[] files = System.IO.Directory.GetFiles(path, "@*.*", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string s in files)
            {
                System.IO.File.Delete(s);
            }
            files = System.IO.Directory.GetFiles(path, "#*.*", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string s in files)
            {
                System.IO.File.Delete(s);
            }
        }

        /// <summary>
        /// Reads a binary PPM with magic "P6", keeps each pixel as the sum of its three samples,
        /// and writes the result as a 32-bit FITS named nom_out. Only maximum values 255 and 65535
        /// are accepted; any other header returns false. header gets the image size and empty or
        /// default values for all other fields.
        /// </summary>
        public bool loadppm(string path, string nom_in, string nom_out, ref IMAGE buffer, ref FITS_2D header)
        {
            string nom = path + nom_in + ".ppm";
            if (!File.Exists(nom))
            {
                MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            BinaryReader ftp = new BinaryReader(new FileStream(nom, FileMode.Open));
            // The magic must be 'P' then '6'. The OR short-circuits, so when the first character
            // is wrong the second is never read.
            if (ftp.ReadChar() != 'P' || ftp.ReadChar() != '6')
            {
                ftp.Close();
                return false;
            }
            // Skips the single separator after the magic. The parser expects exactly one character
            // between tokens and a space right after the width.
            ftp.ReadChar();
            string s = "";
            string t = "";
            char c;
            // Width digits are collected up to a space. Height digits are collected up to the
            // first non-digit, which the loop consumes.
            while ((c = ftp.ReadChar()) != ' ')
                s = s + c;
            while ((c = ftp.ReadChar()) >= '0' && c <= '9')
                t = t + c;
            int b = 0;
            // The maximum value is checked one character at a time. "255" selects 8-bit samples (b
            // = 1). Otherwise the first character is taken as already read and the next four must
            // be "5535", as in "65535", which selects 16-bit samples (b = 2).
            if (ftp.ReadChar() == '2')
            {
                b = 1;
                if (ftp.ReadChar() != '5' || ftp.ReadChar() != '5')
                {
                    ftp.Close();
                    return false;
                }
            }
            else
            {
                b = 2;
                if (ftp.ReadChar() != '5' || ftp.ReadChar() != '5' || ftp.ReadChar() != '3' || ftp.ReadChar() != '5')
                {
                    ftp.Close();
                    return false;
                }
            }
            // Skips the one whitespace character that ends the header, so the next read is the
            // first pixel byte.
            ftp.ReadChar();
            int width = int.Parse(s);
            int height = int.Parse(t);
            header.naxis = 2;
            header.naxis1 = width;
            header.naxis2 = height;
            header.bitpix = 32;
            header.bscale = 1.0;
            header.bzero = 0.0;
            header.bin1 = 1;
            header.bin2 = 1;
            header.date_obs = "";
            header.date_end = "";
            header.exptime = 0.0;
            header.objname = "";
            header.observer = "";
            header.telescop = "";
            header.swcreate = "";
            header.sitename = "";
            header.sitelong = "";
            header.sitelat = "";
            header.siteelev = "";
            header.comment1 = "";
            header.comment2 = "";
            // Buffer IMAGEM
            buffer.pic = null;
            buffer.date = null;
            buffer.imax = width;
            buffer.jmax = height;
            buffer.jd = 0;
            buffer.exposure = 0;
            buffer.sh = 4095;
            buffer.sb = 0;
            // Rows are stored bottom-up: file row j goes to buffer row height - j - 1. With height
            // 3, the first row read lands at offset 2 * width.
            buffer.pic = new int[width * height];
            if (b == 1)
            {
                for (int j = 0; j < height; j++)
                {
                    int r = (height - j - 1) * width;
                    for (int i = 0; i < width; i++)
                    {
                        int k = r + i;
                        int rouge = ftp.ReadByte();
                        int vert = ftp.ReadByte();
                        int bleu = ftp.ReadByte();
                        // In 8-bit files each stored value ranges from 0 to 765.
                        buffer.pic[k] = rouge + vert + bleu;
                    }
                }
            }
            else
            {
                for (int j = 0; j < height; j++)
                {
                    int r = (height - j - 1) * width;
                    for (int i = 0; i < width; i++)
                    {
                        int k = r + i;
                        // 16-bit samples are big-endian in the file. Reversing the two bytes
                        // before BitConverter.ToUInt16 gives the right value on a little-endian
                        // machine: bytes 01 02 give 258. Each stored value then ranges from 0 to
                        // 196605.
                        byte[] xs = ftp.ReadBytes(2);
                        Array.Reverse(xs);
                        UInt16 ss = BitConverter.ToUInt16(xs, 0);
                        int rouge = ss;
                        xs = ftp.ReadBytes(2);
                        Array.Reverse(xs);
                        ss = BitConverter.ToUInt16(xs, 0);
                        int vert = ss;
                        xs = ftp.ReadBytes(2);
                        Array.Reverse(xs);
                        ss = BitConverter.ToUInt16(xs, 0);
                        int bleu = ss;
                        buffer.pic[k] = rouge + vert + bleu;
                    }
                }
            }
            ftp.Close();
            // Sauvegarde l'image en FITS
            nom = path + nom_out + Global.FITS;
            // The FITS is written only after the reader is closed; a write failure returns false
            // with buffer already filled.
            if (!writeFits32(nom, buffer, header))
                return false;
            return true;
        }

        public bool cfa2rgb(string path, ref IMAGE buffer, uint matrice, int mode, FITS_2D header)
        {
            int r1 = 3;
            int r2;

            // Calcul les coordonnees du point vert en haut a gauche de la matrice
            int pr, pb;
            if (matrice == 0x94949494)
            {
                pr = 2;  // i
                pb = 3;  // j
            }
            else if (matrice == 0xB4B4B4B4)
            {
                if (mode == 1)
                {
                    pr = 2;
                    pb = 2;
                }
                else
                {
                    pr = 2;
                    pb = 3;
                }
            }
            else if (matrice == 0x61616161)
            {
                pr = 2;
                pb = 3;
            }
            else if (matrice == 0x1E1E1E1E)
            {
                pr = 3;
                pb = 2;
            }
            else if (matrice == 0x16161616)
            {
                pr = 3;
                pb = 2;
            }
            else
                return false;
            int[] rs;
            int[] gs;
            int[] bs;
            int masque = r1;
            // The window is 3 by 3, so ms is 9 and r2 is 1.
            int ms = masque * masque;
            int w = buffer.imax;
            int h = buffer.jmax;

            int buffsize = w * h;
            rs = new int[buffsize];
            gs = new int[buffsize];
            bs = new int[buffsize];
            int[] dp = new int[ms];
            double[] Spixel = new double[ms];

            // Calcul des gradients pour chacun des points
            r2 = masque / 2;
            // dp[i + 3j] = (1 - j) * w + i - 1. Index 4 is the centre, 1 and 7 are +w and -w, 3
            // and 5 are -1 and +1, and 0, 2, 6 and 8 are the diagonals.
            for (int i = 0; i < masque; i++)
                for (int j = 0; j < masque; j++)
                    dp[i + j * masque] = (r2 - j) * w + i - r2;

            // Every second row from pb and every second column from pr is visited, stopping before
            // the last row and column so the +w and +1 neighbours stay inside. Since pr and pb are
            // at least 2, the reads reaching back to k - 2 * w - 2 stay inside as well. k starts
            // at r + pr and moves by 2 with i, so k always equals r + i.
            for (int j = pb; j < (h - r2); j += 2)
            {
                int r = j * w;
                int k = r + r2 + pr - 1;
                for (int i = pr; i < (w - r2); i += 2)
                {
                    for (int p = 0; p < ms; p++)
                        Spixel[p] = buffer.pic[k + dp[p]];
                    double G, R, Bl;
                    // Point central
                    G = Spixel[4];
                    R = (Spixel[1] + Spixel[3] + Spixel[5] + Spixel[7]) / 4.0;
                    Bl = (Spixel[0] + Spixel[2] + Spixel[6] + Spixel[8]) / 4.0;
                    // Adding 0.5 before the cast rounds non-negative values to the nearest
                    // integer: 10.4 gives 10 and 10.5 gives 11.
                    rs[r + i] = (int)(G + 0.5);
                    gs[r + i] = (int)(2.0 * R + 0.5);
                    bs[r + i] = (int)(Bl + 0.5);

                    // Point a gauche
                    G = (buffer.pic[k + dp[3] - 1] + Spixel[4]) / 2.0;
                    R = Spixel[3];
                    Bl = (Spixel[0] + Spixel[6]) / 2.0;
                    rs[r + i - 1] = (int)(G + 0.5);
                    gs[r + i - 1] = (int)(2.0 * R + 0.5);
                    bs[r + i - 1] = (int)(Bl + 0.5);

                    // Point en dessous
                    G = (Spixel[4] + buffer.pic[k + dp[7] - w]) / 2.0;
                    R = Spixel[7];
                    Bl = (Spixel[6] + Spixel[8]) / 2.0;
                    rs[r + i - w] = (int)(G + 0.5);
                    gs[r + i - w] = (int)(2.0 * R + 0.5);
                    bs[r + i - w] = (int)(Bl + 0.5);

                    // Point en bas a gauche
                    G = (buffer.pic[k + dp[3] - 1] + Spixel[4] + buffer.pic[k + dp[6] - w - 1] + buffer.pic[k + dp[7] - w]) / 4.0;
                    R = (Spixel[3] + buffer.pic[k + dp[6] - 1] + Spixel[7] + buffer.pic[k + dp[6] - w]) / 4.0;
                    Bl = (Spixel[6]);
                    rs[r + i - w - 1] = (int)(G + 0.5);
                    gs[r + i - w - 1] = (int)(2.0 * R + 0.5);
                    bs[r + i - w - 1] = (int)(Bl + 0.5);

                    k = k + 2;
                }
            }

            // Impression des fichiers .fits
            int kk = 0;
            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    buffer.pic[kk] = rs[kk];
                    kk = kk + 1;
                }
            }

            // Each write must finish before the next copy overwrites buffer.pic. A failed write
            // returns false with buffer holding that plane.
            string name = path + "@r" + Global.FITS;
            if (!writeFits16(name, buffer, header, false))
                return false;

            kk = 0;
            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    buffer.pic[kk] = gs[kk];
                    kk = kk + 1;
                }
            }

            name = path + "@g" + Global.FITS;
            if (!writeFits16(name, buffer, header, false))
                return false;

            kk = 0;
            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    buffer.pic[kk] = bs[kk];
                    kk = kk + 1;
                }
            }

            name = path + "@b" + Global.FITS;
            if (!writeFits16(name, buffer, header, false))
                return false;

            kk = 0;
            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    // The last file holds the per-pixel sum of the three planes, and this sum is
                    // what buffer keeps afterwards.
                    buffer.pic[kk] = rs[kk] + gs[kk] + bs[kk];
                    kk = kk + 1;
                }
            }

            name = path + "@rgb" + Global.FITS;
            if (!writeFits16(name, buffer, header, false))
                return false;
            return true;
        }
    }
}
