/*
 * Reads and writes FITS files and CCF masks for the reduction. Both public readFitsHeader
 * overloads go through one private helper, which borrows LoadImage and keeps only the header
 * values. readFits_Bess parses a 1D spectrum card by card into a FITS header and the shared
 * spectre array, and writeFits_Bess writes one back through writeCardBess. The card code shares
 * the class fields key, val, comment, card and isString, so they must be set before encodeCard and
 * read only after decodeCard. Errors are shown in a message box and reported by the return value.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class FileIO
    {
        /// <summary>
        /// Reads the header of a 2D FITS image into p: size (imax, jmax), date, jd and exposure
        /// (null and 0 when the header has none). p.pic is left as it is.
        /// </summary>
        public bool readFitsHeader(string path, ref IMAGE p)
        {
            // The FITS_2D filled here is discarded; only the values placed in p reach the caller.
            FITS_2D header = new FITS_2D();
            return readFitsHeader(path, ref p, ref header);
        }

        /// <summary>
        /// Reads the header of a 2D FITS image into header. Keywords missing from the file leave
        /// the fields of header as they were.
        /// </summary>
        public bool readFitsHeader(string path, ref FITS_2D header)
        {
            // This IMAGE only gives LoadImage somewhere to read into; its size, dates and pixels
            // are dropped on return.
            IMAGE p = new IMAGE();
            return readFitsHeader(path, ref p, ref header);
        }

        // The image is read by LoadImage (the reader that fits its BITPIX); only the header
        // values are kept, the pixels read are dropped.
        private bool readFitsHeader(string path, ref IMAGE p, ref FITS_2D header)
        {
            // lu starts from the caller's p with exposure cleared, so a file whose header has no
            // exposure yields 0 rather than a value left over in p.
            IMAGE lu = p;
            lu.exposure = 0.0;
            if (!LoadImage(path, ref lu, ref header)) return false;
            // The pixels LoadImage read are replaced by the caller's own pic array, so only the
            // header-derived fields of p change.
            lu.pic = p.pic;
            p = lu;
            return true;
        }

        /// <summary>
        /// Reads a 1D FITS spectrum with its BeSS keywords. The samples go to spectre[n, 2]:
        /// column 0 the wavelength crval1 + (i + 1 - crpix1) * cdelt1, column 1 the value.
        /// n receives NAXIS1. Keywords missing from the file leave the fields of header as they
        /// were, except crpix1 which then is 1. BITPIX 16, 32, -32 and -64 are read, scaled by
        /// BSCALE and BZERO.
        /// </summary>
        public bool readFits_Bess(string nom, ref int n, ref FITS header)
        {
            BinaryReader br = null;
            byte[] buffer;
            string[] cards;
            double bscale = 1.0;
            double bzero = 0.0;
            // Counts the cards read so far: it identifies the first card and later sizes the
            // header padding.
            int count = 0;
            int ncomment = 0;
            bool isValid = true;

            if (!File.Exists(nom))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // With CRPIX1 absent, sample i lands at crval1 + i * cdelt1.
            header.crpix1 = 1;
            try
            {
                br = new BinaryReader(new FileStream(nom, FileMode.Open, FileAccess.Read));
                while (true)
                {
                    // Cards are 80 bytes each. A file that ends before END gives a short read, and
                    // the EndOfStreamException thrown here is an IOException, so the catch below
                    // reports it and returns false.
                    buffer = br.ReadBytes(80);
                    if (buffer.Length < 80)
                        throw new EndOfStreamException();
                    // Only the first string of the converted card is used. After decodeCard, the
                    // switch reads the keyword from key, its value from val and the text of a
                    // COMMENT card from comment.
                    cards = ByteArrayToStrings(buffer, 80);
                    card = cards[0];
                    decodeCard();
                    // count is 0 only for the first card, so this test requires the file to open
                    // with SIMPLE.
                    if ((key.CompareTo("SIMPLE") != 0) && (count == 0))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + nom + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The file " + nom + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    count++;
                    switch (key)
                    {
                        // A malformed number makes int.Parse or double.Parse throw
                        // FormatException, which the second catch turns into a header-reading
                        // message and a false return.
                        case "BITPIX": header.bitpix = int.Parse(val); break;
                        case "NAXIS": header.naxis = int.Parse(val); break;
                        case "NAXIS1": header.naxis1 = int.Parse(val); break;
                        case "NAXIS2": header.naxis2 = int.Parse(val); break;
                        // BSCALE and BZERO stay local. They are applied to the samples below and
                        // never stored in header.
                        case "BSCALE": bscale = double.Parse(val); break;
                        case "BZERO": bzero = double.Parse(val); break;
                        case "CRPIX1": header.crpix1 = (int)double.Parse(val); break;
                        case "CRVAL1": header.crval1 = double.Parse(val); break;
                        case "CDELT1": header.cdelt1 = double.Parse(val); break;
                        case "CTYPE1": header.ctype1 = val; break;
                        case "CUNIT1": header.cunit1 = val; break;
                        case "BUNIT": header.bunit = val; break;
                        case "BTYPE": header.btype = val; break;
                        case "OBJNAME": header.objname = val; break;
                        case "OBJRA": header.objra = val; break;
                        case "OBJDEC": header.objdec = val; break;
                        case "OBJBMAG": header.objbmag = double.Parse(val); break;
                        case "OBJVMAG": header.objvmag = double.Parse(val); break;
                        case "OBJRV": header.objrv = double.Parse(val); break;
                        case "SPTYPE": header.sptype = val; break;
                        case "DATE-OBS": header.date_obs = val; break;
                        case "JD-OBS": header.jd_obs = double.Parse(val); break;
                        case "JD-MID": header.jd_mid = double.Parse(val); break;
                        case "JD-HEL": header.jd_hel = double.Parse(val); break;
                        case "EXPTIME": header.exptime = double.Parse(val); break;
                        case "EXPTIME2": header.exptime2 = val; break;
                        case "OBSERVER": header.observer = val; break;
                        case "ORIGIN": header.origin = val; break;
                        case "VERSION": header.version = val; break;
                        case "GEO_LONG": header.longitude = double.Parse(val); break;
                        case "GEO_LAT": header.latitude = double.Parse(val); break;
                        case "GEO_ELEV": header.altitude = double.Parse(val); break;
                        case "SPE_RPOW": header.resolution = double.Parse(val); break;
                        case "O_CAL": header.o_cal = val; break;
                        case "S_CAL": header.s_cal = val; break;
                        case "Q_CAL": header.q_cal = int.Parse(val); break;
                        case "BSS_INST": header.bss_inst = val; break;
                        case "BSS_SITE": header.bss_site = val; break;
                        case "BSS_ESRP": header.bss_resolution = val; break;
                        case "BSS_SRPW": header.bss_wave_resolution = val; break;
                        case "BSS_ITRP": header.bss_typical_resolution = val; break;
                        case "BSS_VHEL": header.bss_vhel = double.Parse(val); break;
                        case "BSS_COSM": header.bss_cosm = val; break;
                        case "BSS_TELL": header.bss_tell = val; break;
                        case "BSS_NORM": header.bss_norm = val; break;
                        case "BSS_ORD": header.bss_ord = val; break;
                        // Only the first two COMMENT cards are kept; later ones are counted and
                        // dropped.
                        case "COMMENT":
                            if (ncomment == 0) header.comment1 = comment;
                            else if (ncomment == 1) header.comment2 = comment;
                            ncomment++;
                            break;
                    }
                    // Keywords the switch does not know are skipped. END is tested after the
                    // switch, so it is included in count for the padding seek.
                    if (key.CompareTo("END") == 0) break;
                }

                // Les données commencent au bloc de 2880 octets qui suit l'entête
                br.BaseStream.Seek(Padding(count * 80), SeekOrigin.Current);

                // Bytes per sample: 2 for BITPIX 16, 4 for 32 and -32, and 8 for -64.
                int octets = Math.Abs(header.bitpix) / 8;
                // Returning from inside try still runs finally, which closes the reader.
                if (header.bitpix != 16 && header.bitpix != 32 && header.bitpix != -32 && header.bitpix != -64)
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Format de fichier FITS incompatible (BITPIX = " + header.bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else MessageBox.Show("FITS file format not compatible (BITPIX =  " + header.bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // nb both sizes spectre and becomes n, so n changes only when the whole read
                // succeeds.
                int nb = pixelCount(br, header.naxis1, 1, octets);
                byte[] dat = br.ReadBytes(nb * octets);
                // One 8-byte scratch buffer serves every type. A 16-bit sample fills only b[0] and
                // b[1], which is all ToInt16 reads.
                byte[] b = new byte[8];
                double valeur;
                spectre = new double[nb, 2];
                for (int i = 0; i < nb; i++)
                {
                    // FITS est big-endian : les octets sont inversés avant conversion
                    for (int k = 0; k < octets; k++)
                        b[k] = dat[i * octets + octets - 1 - k];
                    // With octets = 4 and i = 2, the loop above put dat[11], dat[10], dat[9] and
                    // dat[8] into b[0] to b[3]. BitConverter then reads them in host order, which
                    // this reversal takes to be little-endian.
                    if (header.bitpix == 16) valeur = BitConverter.ToInt16(b, 0);
                    else if (header.bitpix == 32) valeur = BitConverter.ToInt32(b, 0);
                    else if (header.bitpix == -32) valeur = BitConverter.ToSingle(b, 0);
                    else valeur = BitConverter.ToDouble(b, 0);
                    // Example: crval1 = 6500, cdelt1 = 0.1 and crpix1 = 3 give 6499.8 for i = 0
                    // and 6500.0 for i = 2. The i + 1 turns the 0-based index into the 1-based
                    // FITS pixel number.
                    spectre[i, 0] = header.crval1 + (i + 1 - header.crpix1) * header.cdelt1;
                    // Example: a 16-bit raw value of -32768 with BZERO 32768 and BSCALE 1 gives 0.
                    spectre[i, 1] = valeur * bscale + bzero;
                }
                n = nb;
            }
            catch (IOException ex)
            {
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            catch (FormatException ex)
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Erreur de lecture de l'entête de " + nom + " : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error reading the header of " + nom + ": " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            finally
            {
                // Runs on every exit, including the early returns for a first card that is not
                // SIMPLE and for an unsupported BITPIX.
                if (br != null) br.Close();
            }
            return isValid;
        }

        /// <summary>
        /// Writes data as a 1D FITS spectrum (BITPIX -32) with the BeSS keywords of header.
        /// NAXIS1 is the length of data. Text keywords that are empty are left out. Returns 0 on
        /// success, -1 on error.
        /// </summary>
        public int writeFits_Bess(string nom, float[] data, FITS header)
        {
            BinaryWriter bw = null;
            int length = 0;
            int flag = 0;
            try
            {
                // FileMode.Create replaces any existing file. If writing fails part-way, the
                // partly written file is left as it is.
                bw = new BinaryWriter(new FileStream(nom, FileMode.Create, FileAccess.Write));

                // SIMPLE, BITPIX, NAXIS and NAXIS1 lead in the order FITS requires. Each call adds
                // 1 or 0, so length counts only the cards actually written.
                length += writeCardBess(bw, "SIMPLE", "T", false);
                length += writeCardBess(bw, "BITPIX", "-32", false);
                length += writeCardBess(bw, "NAXIS", "1", false);
                length += writeCardBess(bw, "NAXIS1", data.Length.ToString(), false);
                length += writeCardBess(bw, "CRPIX1", header.crpix1.ToString(), false);
                // CRVAL1 and CDELT1 use the "R" round-trip format so the wavelength scale reads
                // back unchanged; the other doubles use the default format.
                length += writeCardBess(bw, "CRVAL1", header.crval1.ToString("R"), false);
                length += writeCardBess(bw, "CDELT1", header.cdelt1.ToString("R"), false);
                length += writeCardBess(bw, "CTYPE1", header.ctype1, true);
                length += writeCardBess(bw, "CUNIT1", header.cunit1, true);
                length += writeCardBess(bw, "BUNIT", header.bunit, true);
                length += writeCardBess(bw, "BTYPE", header.btype, true);
                length += writeCardBess(bw, "OBJNAME", header.objname, true);
                length += writeCardBess(bw, "OBJRA", header.objra, true);
                length += writeCardBess(bw, "OBJDEC", header.objdec, true);
                // Numeric keywords are always written, so an unset magnitude or Julian date
                // appears as 0 instead of being left out.
                length += writeCardBess(bw, "OBJBMAG", header.objbmag.ToString(), false);
                length += writeCardBess(bw, "OBJVMAG", header.objvmag.ToString(), false);
                length += writeCardBess(bw, "OBJRV", header.objrv.ToString(), false);
                length += writeCardBess(bw, "SPTYPE", header.sptype, true);
                length += writeCardBess(bw, "DATE-OBS", header.date_obs, true);
                length += writeCardBess(bw, "JD-OBS", header.jd_obs.ToString(), false);
                length += writeCardBess(bw, "JD-MID", header.jd_mid.ToString(), false);
                length += writeCardBess(bw, "JD-HEL", header.jd_hel.ToString(), false);
                length += writeCardBess(bw, "EXPTIME", header.exptime.ToString(), false);
                length += writeCardBess(bw, "EXPTIME2", header.exptime2, true);
                length += writeCardBess(bw, "OBSERVER", header.observer, true);
                length += writeCardBess(bw, "ORIGIN", header.origin, true);
                length += writeCardBess(bw, "VERSION", header.version, true);
                length += writeCardBess(bw, "GEO_LONG", header.longitude.ToString(), false);
                length += writeCardBess(bw, "GEO_LAT", header.latitude.ToString(), false);
                length += writeCardBess(bw, "GEO_ELEV", header.altitude.ToString(), false);
                length += writeCardBess(bw, "SPE_RPOW", header.resolution.ToString(), false);
                length += writeCardBess(bw, "O_CAL", header.o_cal, true);
                length += writeCardBess(bw, "S_CAL", header.s_cal, true);
                length += writeCardBess(bw, "Q_CAL", header.q_cal.ToString(), false);
                length += writeCardBess(bw, "BSS_INST", header.bss_inst, true);
                length += writeCardBess(bw, "BSS_SITE", header.bss_site, true);
                length += writeCardBess(bw, "BSS_ESRP", header.bss_resolution, true);
                length += writeCardBess(bw, "BSS_SRPW", header.bss_wave_resolution, true);
                length += writeCardBess(bw, "BSS_ITRP", header.bss_typical_resolution, true);
                length += writeCardBess(bw, "BSS_VHEL", header.bss_vhel.ToString(), false);
                length += writeCardBess(bw, "BSS_COSM", header.bss_cosm, true);
                length += writeCardBess(bw, "BSS_TELL", header.bss_tell, true);
                length += writeCardBess(bw, "BSS_NORM", header.bss_norm, true);
                length += writeCardBess(bw, "BSS_ORD", header.bss_ord, true);
                // If comment1 is empty and comment2 is set, only one COMMENT card is written, and
                // readFits_Bess will load that card into comment1.
                length += writeCardBess(bw, "COMMENT", header.comment1, true);
                length += writeCardBess(bw, "COMMENT", header.comment2, true);
                length += writeCardBess(bw, "END", null, false);

                // FITS pads the last header block with ASCII blanks. Padding of the header's byte
                // count gives the number of fill bytes needed.
                byte[] fillBytes = new byte[Padding(length * 80)];
                for (int i = 0; i < fillBytes.Length; i++)
                    fillBytes[i] = (byte)(' ');
                bw.Write(fillBytes);

                // Données en flottants 32 bits big-endian
                byte[] buf = new byte[4 * data.Length];
                // Example: for i = 1, b[3], b[2], b[1] and b[0] go into buf[4] to buf[7], turning
                // host order into big-endian.
                for (int i = 0; i < data.Length; i++)
                {
                    byte[] b = BitConverter.GetBytes(data[i]);
                    buf[4 * i + 0] = b[3];
                    buf[4 * i + 1] = b[2];
                    buf[4 * i + 2] = b[1];
                    buf[4 * i + 3] = b[0];
                }
                bw.Write(buf);
                // The data block is closed with zero bytes, not the blanks used after the header.
                bw.Write(new byte[Padding(4 * data.Length)]);
            }
            catch (IOException ioe)
            {
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ioe.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ioe.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                flag = -1;
            }
            finally
            {
                // Only IOException is caught above. Any other exception reaches the caller after
                // the writer has been flushed and closed here.
                if (bw != null) bw.Flush();
                if (bw != null) bw.Close();
            }
            return flag;
        }

        // Writes one card, returns the number of cards written (0 for an empty text value).
        private int writeCardBess(BinaryWriter bw, string k, string v, bool texte)
        {
            if (texte && string.IsNullOrEmpty(v)) return 0;
            // encodeCard builds card from these fields, so all four must be set before it is
            // called.
            key = k;
            comment = null;
            isString = texte;
            // COMMENT carries its text in comment with val set to null, and encodeCard gets false,
            // as it does for END.
            if (k == "COMMENT")
            {
                val = null;
                comment = v;
                encodeCard(false);
            }
            else
            {
                val = v;
                // v is null only for END, because null text values already returned 0 and numeric
                // values arrive as ToString results.
                encodeCard(v != null);
            }
            bw.Write(StringToByteArray(card));
            return 1;
        }

        /// <summary>
        /// Reads a CCF mask (.lst): one line per spectral line, with the start and end
        /// wavelengths of its window and its weight. mask_range receives the number of lines.
        /// Returns 0 on success, -1 on error.
        /// </summary>
        public int ChargeMask(string nom, ref double[] ll1, ref double[] ll2, ref double[] pond, ref int mask_range)
        {
            string ligne;
            string[] word;
            char[] delimiter = new char[] { ' ', '\t' };

            try
            {
                if (!File.Exists(nom))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (-1);
                }
                // The lines are read once and scanned twice: first to count non-blank lines and
                // size the arrays, then to parse them.
                string[] lignes = File.ReadAllLines(nom);
                int n = 0;
                foreach (string l in lignes)
                    if (l.Trim().Length != 0) n++;

                ll1 = new double[n];
                ll2 = new double[n];
                pond = new double[n];
                n = 0;
                foreach (string l in lignes)
                {
                    ligne = l.Trim();
                    if (ligne.Length == 0) continue;
                    // Runs of spaces and tabs count as one separator, and columns after the third
                    // are ignored.
                    word = ligne.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
                    // Here -1 comes after the arrays have been replaced and partly filled, while
                    // mask_range keeps the caller's value.
                    if (word.Length < 3)
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Le nombre de colonnes est inférieur à 3\r\ndans la ligne : " + ligne + "\r\ndu fichier : " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else MessageBox.Show("Less than 3 columns\r\nin line: " + ligne + "\r\nof file: " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return (-1);
                    }
                    ll1[n] = Convert.ToDouble(word[0]);
                    ll2[n] = Convert.ToDouble(word[1]);
                    pond[n] = Convert.ToDouble(word[2]);
                    n++;
                }
                // Example: the lines "6562.0 6564.0 1.0", a blank line and "4861.0 4862.0 0.5"
                // give mask_range = 2 and ll1 = {6562.0, 4861.0}.
                mask_range = n;
                return (0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message);
                return (-1);
            }
        }
    }
}
