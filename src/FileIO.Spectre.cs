/*
 * Reads and writes one-dimensional spectra as whitespace-separated text columns and as FITS, and
 * checks the minimal header of FITS images. Most methods share two members of the class: spectre,
 * an n-by-2 array of wavelength and value that the text loaders fill and the save methods read,
 * and header_profil, which the FITS spectrum methods fill and pass to readFits_Bess and
 * writeFits_Bess. The overloads that take a double[,] data use the transposed [2, n] layout
 * instead. Text loaders make two passes: the first counts non-blank lines to size the array, and
 * the second parses them. Most failures are shown in a message box and returned as -1 or false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class FileIO
    {
        /// <summary>
        /// Scans the 80-byte header cards from the start of the file and returns BITPIX, NAXIS1 and
        /// NAXIS2 through the ref parameters, with true on success. Unlike GetFitsHeaderInfo, an
        /// EXTEND card stops the first END from ending the scan, so reading goes on until the next
        /// END and values from a later header overwrite those of the first. The NAXIS test runs
        /// once, after the loop, on the last NAXIS value seen.
        /// </summary>
        public bool GetFitsHeaderInfo_extension(string path, ref int codage, ref int imax, 
                    ref int jmax, int flag_message)
        {
            // lit les infos minimales d'un FITS à partir du path indiqué
            // le paramètre path doit contenir l'extension.fit ou .fits ou .FIT
            byte[] card = new byte[80];
            string[] tag = new string[1];
            int end, naxis;
            bool flag_fin = true;
            // EXTEND is a flag. It is set to 1 when an EXTEND card is seen and cleared again at
            // each END it lets through.
            int EXTEND = 0;
            BinaryReader reader = null;

            naxis = 0;
            // end counts the cards read, and it only serves to tell the first card (end == 0) from
            // later ones.
            end = 0;
            try
            {
                // The file is opened read-only. The finally block closes the reader on each way
                // out of the try, early returns included.
                reader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read));
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                while (true)
                {
                    // Each FITS header card is exactly 80 bytes. Its text is put into the card
                    // field before decodeCard runs, and the key and val fields are read after that
                    // call.
                    card = reader.ReadBytes(80);
                    tag = ByteArrayToStrings(card, 80);
                    this.card = tag[0];
                    decodeCard();
                    // Only the first card is checked here, and it must carry the SIMPLE keyword.
                    // Any other keyword there rejects the file, and flag_message chooses whether
                    // the user is told.
                    if (key.CompareTo("SIMPLE") != 0 && end == 0)
                    {
                        if (flag_message != 0)
                        {
                            if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                        reader.Close();
                        return (false);
                    }

                    // Int32.Parse throws FormatException on a non-numeric value. Only IOException
                    // is caught below, so such an exception leaves this method, although the
                    // finally block still closes the reader.
                    if (key.CompareTo("BITPIX") == 0) codage = Int32.Parse(val);
                    if (key.CompareTo("NAXIS") == 0)
                    {
                        naxis = Int32.Parse(val);
                    }
                    if (key.CompareTo("NAXIS1") == 0) imax = Int32.Parse(val);
                    if (key.CompareTo("NAXIS2") == 0) jmax = Int32.Parse(val);
                    if (key.CompareTo("EXTEND") == 0) EXTEND = 1;
                    // When EXTEND was seen, the first END clears the flag and the loop continues
                    // into the following bytes, padding and any extension header included. The
                    // next END without a new EXTEND ends the scan. For example, SIMPLE…EXTEND…END
                    // followed by XTENSION…NAXIS1 = 1024…END returns imax = 1024 from the second
                    // header.
                    if (key.CompareTo("END") == 0)
                    {
                        end++;
                       if (EXTEND == 0) break;
                       else EXTEND = 0;
                    }
                    // END cards are counted twice, which has no effect because end is only
                    // compared with zero.
                    end++;
                   
                }

                // A header without any NAXIS card leaves naxis at 0 and is rejected here. This
                // message is shown whatever flag_message is.
                if (naxis != 2)
                {
                    if (reader != null)
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le nombre d'axes est different de 2.",
                          Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The number of axis is not 2.",
                          Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        reader.Close();
                    }
                    return (false);
                }
            }
            catch (IOException ex)
            {
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message,
                   Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message,
                   Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // flag_fin set to false tells the caller that the header could not be read.
                flag_fin = false;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return flag_fin;
        }

        /// <summary>
        /// Runs the same card scan as GetFitsHeaderInfo_extension, but it stops at the first END
        /// and checks NAXIS as soon as that card is met, before NAXIS1 and NAXIS2 are read. A
        /// header with no NAXIS card is therefore accepted. imax and jmax keep whatever the caller
        /// passed in if their cards are absent.
        /// </summary>
        public bool GetFitsHeaderInfo(string path, ref int codage, ref int imax, ref int jmax, int flag_message)
        {
            // lit les infos minimales d'un FITS à partir du path indiqué
            // le paramètre path doit contenir l'extension.fit ou .fits ou .FIT
            byte[] card = new byte[80];
            string[] tag=new string[1];
            int end;
            bool flag_fin = true;
            BinaryReader reader = null;

            end = 0;
            try
            {
                reader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read));
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                while (true)
                {
                    card = reader.ReadBytes(80);
                    tag = ByteArrayToStrings(card, 80);
                    this.card = tag[0];
                    decodeCard();
                    if (key.CompareTo("SIMPLE") != 0 && end == 0)
                    {
                        if (flag_message != 0)
                        {
                            if (Global.LANGUE == "FR")
                                MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.",
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else MessageBox.Show("Error: File " + path + " if not FITS type.",
                                    Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        reader.Close();
                        return (false);
                    }

                    if (key.CompareTo("BITPIX") == 0) codage = Int32.Parse(val);
                    // NAXIS is tested on the spot. NAXIS = 3, for instance, returns false at once,
                    // and the ref outputs hold only what was read before that card.
                    if (key.CompareTo("NAXIS") == 0 && Int32.Parse(val) != 2)
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le nombre d'axes est different de 2.",
                          Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The number of axis is not 2.",
                          Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        reader.Close();
                        return (false);
                    }
                    if (key.CompareTo("NAXIS1") == 0) imax = Int32.Parse(val);
                    if (key.CompareTo("NAXIS2") == 0) jmax = Int32.Parse(val);
                    // The first END ends the header. EXTEND is not looked at, so any extension
                    // after it is ignored.
                    if (key.CompareTo("END") == 0)
                    {
                        end++;
                        break;
                    }
                    end++;
                }
            }
            catch (IOException ex)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message,
                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message,
                     Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                flag_fin = false;
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return flag_fin;
        }

        /// <summary>
        /// Writes longueur rows of the shared spectre array as text, with one "wavelength value"
        /// line per row. The custom format .0000 always gives four decimals but no leading zero
        /// below 1, so 0.5 becomes .5000 and 6562.8 becomes 6562.8000. Both numbers use the current
        /// culture's decimal separator. Returns 0, or -1 after a message, for example when longueur
        /// exceeds the rows of spectre.
        /// </summary>
        public int SauveSpectre(string nom, int longueur)
        {
            // sauvegarde le spectre spectre[n,2]
            string s;
            int n;
            try
            {
                // StreamWriter creates the file or overwrites an existing one.
                StreamWriter file = new StreamWriter(nom);
                for (n = 0; n < longueur; n++)
                {
                    s = spectre[n, 0].ToString(".0000") + " " +
                        spectre[n, 1].ToString();
                    file.WriteLine(s);
                }
                file.Flush();
                file.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
            return (0);
        }

        /// <summary>
        /// Writes exactly the same text layout as SauveSpectre(string, int), with .0000 on the
        /// wavelength and default formatting on the value.
        /// </summary>
        public int SauveSpectre_noformat(string nom, int longueur)
        {
            // sauvegarde le spectre spectre[n,2]
            string  s;
            int n;
            try
            {
                StreamWriter file = new StreamWriter(nom);
                for (n = 0; n < longueur; n++)
                {
                    s = spectre[n, 0].ToString(".0000") + " " +
                        spectre[n, 1].ToString();
                    file.WriteLine(s);
                }
                file.Flush();
                file.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
            return (0);
        }
        
        /// <summary>
        /// Saves the first longueur points of spectre as a one-dimensional FITS spectrum through
        /// writeFits_Bess, with header_profil as the header. Several text fields of header_profil
        /// are cleared first, while fields not set here keep their previous values. Returns 0 on
        /// success, or -1 after showing the exception.
        /// </summary>
        public int SauveSpectreFits(string nom ,int longueur)
        {
            // sauvegarde le spectre spectre[n,2]
            // image en format float(nombre réel, pas nécessairement entier)
            float[] buf;
            int n = longueur;
            try
            {
                // BITPIX -32 is the FITS code for 32-bit IEEE floating point, which matches the
                // float buffer built below.
                header_profil.bitpix = -32;
                header_profil.naxis = 1;
                header_profil.naxis1 = n;
                header_profil.naxis2 = 0;
                // The wavelength axis is stored as linear: the pixel at crpix1 = 1 has wavelength
                // crval1, and each further pixel adds cdelt1. Only the first and last wavelengths
                // are used, so an uneven grid is written as if it were evenly spaced.
                header_profil.crval1 = spectre[0, 0];
                // For example, a first wavelength of 4000.0, a last of 4100.0 and n = 201 give
                // (4100 - 4000) / 200 = 0.5 per pixel. With n = 1 the division is 0.0 / 0 and
                // gives NaN. With n = 0, spectre[-1, 0] throws and the method returns -1.
                header_profil.cdelt1 = (spectre[n - 1, 0] - spectre[0, 0]) / (n - 1);
                header_profil.crpix1 = 1;
                header_profil.bunit = "";
                header_profil.btype = "";
                header_profil.q_cal = 0;
                header_profil.s_cal = "";
                header_profil.o_cal = "";
                header_profil.origin = "";
                buf = new float[n];
                // Values are narrowed to float, which keeps about seven significant digits.
                for (int i = 0; i < n; i++)
                  buf[i] = (float)spectre[i,1];

                writeFits_Bess(nom, buf, header_profil);
                return (0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);	// renvoi le type d'erreur s'il y a un problème
                return (-1);
            }
        }

        /// <summary>
        /// Writes a spectrum held in the transposed layout data[2, n], with wavelengths in row 0
        /// and values in row 1. The point count is data.Length / 2, so a double[2, 500] with Length
        /// 1000 gives 500 lines. The value uses 0.########, which keeps at most eight decimals and
        /// drops trailing zeros: 1.25 stays 1.25 and 0.123456789 becomes 0.12345679. Returns true,
        /// or false after a message.
        /// </summary>
        public bool SauveSpectre(string nom, double[,] data)
        {
            // sauvegarde le spectre data[2,n]
            string s;
            int n, longueur;
            try
            {
                longueur = data.Length / 2;
                StreamWriter file = new StreamWriter(nom);
                for (n = 0; n < longueur; n++)
                {
                    s = data[0, n].ToString(".0000") + " " +
                        data[1, n].ToString("0.########");
                    file.WriteLine(s);
                }
                file.Flush();
                file.Close();
                return (true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (false);
            }
        }

        /// <summary>
        /// FITS counterpart of SauveSpectre(string, double[,]). It builds the same linear axis from
        /// data[0, 0] and data[0, n - 1] and narrows the values in row 1 to float. Unlike the int
        /// overload, it does not clear bunit, btype, the calibration fields or origin, so those are
        /// written with whatever header_profil already holds.
        /// </summary>
        public bool SauveSpectreFits(string nom, double[,] data)
        {
            // sauvegarde le spectre data[2,n]
            // image en format float(nombre réel, pas nécessairement entier)
            float[] buf;
            int i,n;
            try
            {
                n = data.Length/2;
                header_profil.bitpix = -32;
                header_profil.naxis = 1;
                header_profil.naxis1 = n;
                header_profil.naxis2 = 0;
                header_profil.crval1 = data[0,0];
                // For a single point the step is 0.0 / 0, which is NaN. For an empty array,
                // data[0, -1] throws and false is returned.
                header_profil.cdelt1 = (data[0, n - 1] - data[0, 0]) / (n - 1);
                header_profil.crpix1 = 1;
                buf = new float[n];
                for (i = 0; i < n; i++)
                    buf[i] = (float)data[1, i];

                writeFits_Bess(nom, buf, header_profil);
                return (true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex);	// renvoi le type d'erreur s'il y a un problème
                return (false);
            }
        }

        /// <summary>
        /// Reads whitespace-separated numbers from path + nom_in + ".dat" into an integer image of
        /// w by h pixels. It then writes that image as a 32-bit FITS file, path + nom_out +
        /// Global.FITS, through writeFits32. Both ref structures are filled here: header gets a
        /// two-axis 32-bit header with blank text fields, and buffer gets the pixel array. Returns
        /// false if reading, parsing or writing fails.
        /// </summary>
        public bool loadASCII(string path, string nom_in, string nom_out, int w, int h, double coef,
                            ref IMAGE buffer, ref FITS_2D header)
        {
            //**** lit un fichier ASCII vers un buffer
            try
            {
                StreamReader f=null;

                string FichierSource = path + nom_in + ".dat";
                f = new StreamReader(FichierSource);
                // The whole file is read at once, so line breaks carry no meaning. Values are
                // taken in order, however they are laid out in rows.
                string s = f.ReadToEnd();
                int imax = w;
                int jmax = h;

                header.naxis=2;
                header.naxis1=imax;
                header.naxis2=jmax;
                header.bitpix=32;
                header.bscale = 1.0;
                header.bzero = 0.0;
                header.bin1=1;
                header.bin2=1;
                header.date_obs = "";
                header.date_end = "";
                header.exptime = 0.0;
                header.objname = "";
                header.observer = "";
                header.telescop = "";
                header.swcreate="";
                header.sitename = "";
                header.sitelong = "";
                header.sitelat = "";
                header.siteelev = "";
                header.comment1 = "";
                header.comment2 = "";

                buffer.pic = null;
                buffer.date = null;
                buffer.imax = imax;
                buffer.jmax = jmax;
                buffer.jd = 0.0;
                buffer.exposure = 0.0;
                buffer.sh = 4095;
                buffer.sb = 0;
                // There is one Int32 per pixel, stored row by row, so pixel (n, j) sits at index j
                // * imax + n.
                buffer.pic = new Int32[imax * jmax];
                // séparateur = espace ou tabulation ou nouvelle ligne
                char[] delimiter = new char[] { ' ', '\t', '\n' };
                string[] words = s.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                int i = 0;
                int j, n;
                for (j = 0; j < jmax; j++)
                {
                    for (n = 0; n < imax; n++)
                    {
                       // Each value is multiplied by coef and truncated toward zero by the int
                       // cast: with coef = 1000, 1.2345 becomes 1234 and -1.2345 becomes -1234.
                       // Fewer than w * h values makes words[i] throw, so false is returned. Extra
                       // values are ignored.
                       buffer.pic[i] = (int)( coef * Convert.ToDouble(words[i]));
                       i++;
                    }
                }
                f.Close();
                f.Dispose();

                string fichier = path + nom_out + Global.FITS;
                // The text file is closed before the FITS file is written. When writeFits32 fails,
                // false is returned without a message from this method.
                if (!writeFits32(fichier, buffer, header)) return false;

            }  // try
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }

            return true;
        }

        //---------------------------------------------------------------------------
        // Lit un fichier spectre
        // nom = path + nom ; exemple "c:/spectres/test.dat"
        // nb_colonne = nombre total de colonnes dans le fichier (normalement 2)
        // longueur = longueur du spectre
        //---------------------------------------------------------------------------
        public int ChargeSpectre(string nom, int nb_colonne, ref int longueur)
        {
            // Loads a text spectrum into the shared spectre array in two passes: the first counts
            // non-blank lines to size spectre, and the second parses them. Returns 0 with longueur
            // set to the number of points, or -1 after a message. longueur is changed only on
            // success and on a column mismatch, where it is set to 0.
            StreamReader f;
            string ligne;
            string[] word;

            try
            {
                if (!File.Exists(nom))
                {
                    MessageBox.Show("Le fichier " + nom + " est introuvable."
                    , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }

                // nombre de lignes utiles
                f = new StreamReader(nom);
                int longueur1 = 0;
                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;
                    ligne = ligne.Trim();
                    // Lines that are empty or only white space are not counted. The second pass
                    // skips them the same way, so the count and the rows match.
                    if (ligne.Length != 0) longueur1++;
                }
                f.Close();
                f.Dispose();

                if (longueur1 == 0)
                {
                    MessageBox.Show("Le fichier " + nom + " est vide."
                        , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    f.Close();
                    f.Dispose();
                    return (-1);
                }
                // spectre is replaced here, before parsing succeeds, so after a later failure it
                // holds a partly filled array.
                spectre = new double[longueur1, 2];

                // séparateur = espace ou tabulation
                char[] delimiter = new char[] { ' ', '\t' };
                f = new StreamReader(nom);
                longueur1 = 0;

                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;
                    ligne = ligne.Trim();
                    if (ligne.Length != 0)
                    {
                        word = ligne.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        // Every non-blank line must have exactly nb_colonne tokens, but only the
                        // first two are stored. With nb_colonne = 3, the line "6562.8 1.02 0.01"
                        // is accepted and 0.01 is dropped. With nb_colonne = 1, a line passes this
                        // test, word[1] then throws and -1 is returned.
                        if (word.Length != nb_colonne)
                        {
                            MessageBox.Show("Le nombre de colonnes est différent de " +
                                nb_colonne.ToString()
                                + "\r\ndans la ligne : " + ligne + "\r\ndu fichier : " + nom
                                , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            f.Close();
                            f.Dispose();
                            longueur = 0;
                            return (-1);
                        }
                        spectre[longueur1, 0] = Convert.ToDouble(word[0]);
                        spectre[longueur1, 1] = Convert.ToDouble(word[1]);
                        longueur1++;
                    }
                }
                f.Close();
                f.Dispose();
                longueur = longueur1;
                return (0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
        }

        public int ChargeSpectre_exo(string nom, ref double[] erreur, ref int nb_col ,ref int longueur)
        {
            // Loads a text spectrum like ChargeSpectre but accepts two or three columns on each
            // line. The third column goes into erreur, which is reallocated to the point count.
            // Lines with two columns leave their erreur entry at 0, and the two kinds of line may
            // be mixed. nb_col returns the token count of the last line parsed.
            StreamReader f;
            string ligne;
            string[] word;

            try
            {
                if (!File.Exists(nom))
                {
                    MessageBox.Show("Le fichier " + nom + " est introuvable."
                    , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }

                // nombre de lignes utiles
                f = new StreamReader(nom);
                int longueur1 = 0;
                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;
                    ligne = ligne.Trim();
                    if (ligne.Length != 0) longueur1++;
                }
                f.Close();
                f.Dispose();

                if (longueur1 == 0)
                {
                    MessageBox.Show("Le fichier " + nom + " est vide."
                        , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    f.Close();
                    f.Dispose();
                    return (-1);
                }
                spectre = new double[longueur1, 2];
                erreur = new double[longueur1];

                // séparateur = espace ou tabulation
                char[] delimiter = new char[] { ' ', '\t' };
                f = new StreamReader(nom);
                longueur1 = 0;

                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;
                    ligne = ligne.Trim();
                    if (ligne.Length != 0)
                    {
                        word = ligne.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        nb_col = word.Length;
                        // The message prints nb_col, the count found on the offending line, for
                        // example 4 for a line with four tokens.
                        if (nb_col != 2 && nb_col != 3)
                        {
                            MessageBox.Show("Le nombre de colonnes est différent de " +
                                nb_col.ToString()
                                + "\r\ndans la ligne : " + ligne + "\r\ndu fichier : " + nom
                                , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            f.Close();
                            f.Dispose();
                            longueur = 0;
                            return (-1);
                        }
                        if(nb_col == 2)
                        {
                            spectre[longueur1, 0] = Convert.ToDouble(word[0]);
                            spectre[longueur1, 1] = Convert.ToDouble(word[1]);
                        }
                        else
                        {  
                            spectre[longueur1, 0] = Convert.ToDouble(word[0]);
                            spectre[longueur1, 1] = Convert.ToDouble(word[1]);
                            erreur[longueur1] = Convert.ToDouble(word[2]);
                        }
                        longueur1++;
                    }
                }
                f.Close();
                f.Dispose();
                longueur = longueur1;
                return (0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
        }

        /// <summary>
        /// Convertit un fichier *.DAT multi colonnes
        /// vers un fichier *.DAT qui ne contient que 2 colonnes (longueur d onde avec sa flux)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="nom_in0"></param>
        /// <param name="nom_out0"></param>
        /// <param name="col">; colonne à sélectionner pour le flux qui deviendra
        /// ......la 2ième colonne du nouveau fichier(la 1ième colonne est toujours la longueur d'onde)</param>
        /// <param name="txtOut"></param>
        public int ConvertDAT(string path, string nom_in0, string nom_out0, int col, TextBox txtOut)
        {
            // Reads path + nom_in0 + ".dat", keeps column 1 as wavelength and column col (counted
            // from 1) as flux, and writes each pair to path + nom_out0 + ".dat". Progress and
            // column errors go to txtOut, and file errors go to a message box. Returns 0 or -1,
            // and the shared spectre array is replaced with the extracted pairs.
            try
            {
                String fichier = path + nom_in0 + ".dat";
                if (!System.IO.File.Exists(fichier))
                {
                    MessageBox.Show("Le fichier " + fichier + " est introuvable.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }

               
                // Nb colonne ecoute (<= au nbr reel)
                int nb_colonne = 0;

                StreamReader fff;
                fff = new StreamReader(fichier);
                string line0;
                
                int longueur = 0;
                while (true)
                {
                    line0 = fff.ReadLine();
                    if (line0 == null) break;
                    line0 = line0.Trim();
                    if (line0.Length != 0) longueur++;
                }
                fff.Close();
                fff.Dispose();

                if (longueur == 0)
                {
                    MessageBox.Show("Le fichier " + fichier + " est vide."
                        , Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fff.Close();
                    fff.Dispose();
                    return (-1);
                }

                // on memorise le nb de lignes
                int n = longueur;
                if (Global.LANGUE == "FR") txtOut.Text = txtOut.Text + "Longueur : " + longueur.ToString() + "\r\n";
                else txtOut.Text = txtOut.Text + "Length: " + longueur.ToString() + "\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // DoEvents lets the text box repaint before the parse, which may be long.
                System.Windows.Forms.Application.DoEvents();

                spectre = new double[longueur, 2];

                string[] word;
                // séparateur = espace ou tabulation
                char[] delimiter = new char[] { ' ', '\t' };
                fff = new StreamReader(fichier);
                longueur = 0;

                while (true)
                {
                    line0 = fff.ReadLine();
                    if (line0 == null) break;
                    line0 = line0.Trim();
                    // si on a reussi à lire quelque chose
                    if (line0.Length != 0)
                    {
                        word = line0.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        nb_colonne = word.Length;
                        // col is one-based, so col = 3 takes word[2]. Only lines with fewer than
                        // col tokens fail, and extra columns are allowed. col = 0 or below passes
                        // this test, then word[col - 1] throws and the catch returns -1.
                        if (nb_colonne < col)
                        {
                            if (Global.LANGUE == "FR")
                            {
                                txtOut.Text = txtOut.Text +
                                    "ERREUR : vérifier le nombre de colonnes.\r\n";
                                txtOut.Text = txtOut.Text +
                                    "(nb. col : " + nb_colonne.ToString() + ")\r\n";
                            }
                            else
                            {
                                txtOut.Text = txtOut.Text +
                                    "ERROR: check column number.\r\n";
                            }
                            txtOut.Text = txtOut.Text +
                                "(nb. col : " + nb_colonne.ToString() + ")\r\n";
                            return (-1);
                        }
                        spectre[longueur, 0] = Convert.ToDouble(word[0]);
                        spectre[longueur, 1] = Convert.ToDouble(word[col - 1]);
                        longueur++;
                    }
                }
                fff.Close();
                fff.Dispose();

                // Reading is finished and the input closed before the output is created, so the
                // output name may be the same as the input name.
                string fichier1 = path + nom_out0 + ".dat";
                StreamWriter fi = new StreamWriter(fichier1);
                string line;
                for (int i = 0; i < n; i++)
                {
                    // Uses the same .0000 wavelength format as SauveSpectre.
                    line = spectre[i, 0].ToString(".0000") + " "
                        + spectre[i, 1].ToString();
                    fi.WriteLine(line);
                }
                fi.Flush();
                fi.Close();
            }    // try
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return -1;
            }
            return (0);
        }

        //---------------------------------------------------------------------------
        // Lit un fichier spectre     au format FITS
        //---------------------------------------------------------------------------
        public int ChargeSpectreFits(string nom, ref int longueur)
        {
            // Resets header_profil to spectrum defaults (float data, one axis, an Angstrom
            // wavelength axis, blank text and zero numbers) and then calls readFits_Bess. Fields
            // keep these defaults unless that call sets them. Returns 0 with longueur set, or -1
            // if the file is missing, the read reports false or an exception occurs.
            try
            {
                if (!File.Exists(nom))
                {
                    MessageBox.Show("Le fichier " + nom + " est introuvable.",
                        Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }
                header_profil.bitpix = -32;
                header_profil.naxis = 1;
                header_profil.naxis1 = 0;
                header_profil.naxis2 = 0;
                header_profil.crval1 = 0;
                header_profil.cdelt1 = 0;
                header_profil.crpix1 = 1;
                header_profil.objname = "";
                header_profil.date_obs = "";
                header_profil.exptime = 0;
                header_profil.bss_inst = "";
                header_profil.bss_resolution = "";
                header_profil.bss_wave_resolution = "";
                header_profil.bss_typical_resolution = "";
                header_profil.bss_site = "";
                header_profil.observer = "";
                header_profil.cunit1 = "Angstrom";
                header_profil.ctype1 = "Wavelength";
                header_profil.bunit = "";
                header_profil.btype = "";
                header_profil.o_cal = "";
                header_profil.s_cal = "";
                header_profil.q_cal = 0;
                header_profil.origin = "";
                header_profil.bss_vhel = 0;
                header_profil.bss_cosm = "";
                header_profil.bss_tell = "";
                header_profil.bss_norm = "";
                header_profil.version = "";
                header_profil.bss_ord = "";
                header_profil.comment1 = "";
                header_profil.comment2 = "";
                header_profil.objra = "";
                header_profil.objdec = "";
                header_profil.objbmag = 0;
                header_profil.objvmag = 0;
                header_profil.sptype = "";
                header_profil.objrv = 0;
                header_profil.jd_obs = 0;
                header_profil.jd_mid = 0;
                header_profil.jd_hel = 0;
                header_profil.exptime2 = "";

                // longueur is written only after readFits_Bess succeeds, so on failure the
                // caller's value is unchanged.
                int longueur1 = 0;
                if (!readFits_Bess(nom, ref longueur1, ref header_profil)) return -1;
                longueur = longueur1;
                return (0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
        }

        //---------------------------------------------------------------------------
        // Lit un fichier spectre
        // nom = path + nom ; exemple "c:/spectres/test.dat"
        // nb_colonne = nombre de colonne dans le fichier (normalement 2)
        //---------------------------------------------------------------------------
        public bool ChargeSpectre(string nom, int nb_colonne,ref double[,] data)
        {
            // Loads a text spectrum into a new data[2, n] array instead of spectre: row 0 gets the
            // first column and row 1 the second. There is no existence check, so a missing file
            // makes StreamReader throw and false is returned after a message. An empty file gives
            // a [2, 0] array and true.
            StreamReader f;
            string ligne;
            string[] word;

            try
            {
                // nombre de lignes utiles
                f = new StreamReader(nom);
                int long1 = 0;
                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;
                    ligne = ligne.Trim();
                    if (ligne.Length != 0) long1++;
                }
                f.Close();
                f.Dispose();

                // data is replaced before parsing, so if a later line fails the caller gets back
                // this partly filled array.
                data = new double[2, long1];

                // séparateur = espace ou tabulation
                char[] delimiter = new char[] { ' ', '\t' };
                f = new StreamReader(nom);
                long1 = 0;

                while (true)
                {
                    ligne = f.ReadLine();
                    if (ligne == null) break;

                    // split the line
                    ligne = ligne.Trim();
                    if (ligne.Length != 0)
                    {
                        word = ligne.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                        // Applies the same exact column-count rule as the int overload, and only
                        // word[0] and word[1] are kept.
                        if (word.Length != nb_colonne)
                        {
                            MessageBox.Show("ERREUR : le nombre de colonnes est différent de " +
                                nb_colonne.ToString());
                            f.Close();
                            f.Dispose();
                            return false;
                        }
                        data[0, long1] = Convert.ToDouble(word[0]);
                        data[1, long1] = Convert.ToDouble(word[1]);
                        long1++;
                    }
                }
                f.Close();
                f.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
        }

       

        //---------------------------------------------------------------------------
        // Lit un fichier spectre
        //---------------------------------------------------------------------------
        public bool ChargeSpectreFits(string nom, ref double[,] data)
        {
            // Loads a FITS spectrum like ChargeSpectreFits(string, ref int), then copies it from
            // spectre into a new data[2, n] array. Unlike that overload, this one does not reset
            // jd_obs, jd_mid, jd_hel and exptime2, so they keep earlier values unless
            // readFits_Bess sets them.
            try
            {
                // spectre de 1 dimension
                header_profil.bitpix = -32;
                header_profil.naxis = 1;
                header_profil.naxis1 = 0;
                header_profil.naxis2 = 0;
                header_profil.crval1 = 0;
                header_profil.cdelt1 = 0;
                header_profil.crpix1 = 1;
                header_profil.objname = "";
                header_profil.date_obs = "";
                header_profil.exptime = 0;
                header_profil.bss_inst = "";
                header_profil.bss_resolution = "";
                header_profil.bss_wave_resolution = "";
                header_profil.bss_typical_resolution = "";
                header_profil.bss_site = "";
                header_profil.observer = "";
                header_profil.cunit1 = "Angstrom";
                header_profil.ctype1 = "Wavelength";
                header_profil.bunit = "";
                header_profil.btype = "";
                header_profil.o_cal = "";
                header_profil.s_cal = "";
                header_profil.q_cal = 0;
                header_profil.origin = "";
                header_profil.bss_vhel = 0;
                header_profil.bss_cosm = "";
                header_profil.bss_tell = "";
                header_profil.bss_norm = "";
                header_profil.version = "";
                header_profil.bss_ord = "";
                header_profil.comment1 = "";
                header_profil.comment2 = "";
                header_profil.objra = "";
                header_profil.objdec = "";
                header_profil.objbmag = 0;
                header_profil.objvmag = 0;
                header_profil.sptype = "";
                header_profil.objrv = 0;

                int longueur = 0;
                if (!readFits_Bess(nom, ref longueur, ref header_profil)) return false;

                // The copy reads spectre after readFits_Bess returns, taking whatever that call
                // left in its first longueur rows. spectre itself stays as it is.
                data = new double[2, longueur];
                for (int i = 0; i < longueur; i++)
                {
                    data[0, i] = spectre[i, 0];
                    data[1, i] = spectre[i, 1];
                }
                return true;
            } 
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes a profile with its pixel index, starting at 0, in place of a wavelength, so {3.5,
        /// 4.2} gives the lines "0 3.5" and "1 4.2". Values use default formatting in the current
        /// culture. Returns true, or false after a message. A null profil throws inside the try and
        /// also gives false.
        /// </summary>
        public bool SauveRawSpec(string nom, double[] profil)
        {
            // sauvegarde le profil : indice du pixel et valeur
            string s;
            int n;
            try
            {
                StreamWriter file = new StreamWriter(nom);
                for (n = 0; n < profil.Length; n++)
                {
                    s = n.ToString() + " " + profil[n].ToString();
                    file.WriteLine(s);
                }
                file.Flush();
                file.Close();
                return (true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (false);
            }
        }

    } // classe FileIO  
}
