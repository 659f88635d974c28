/*
 * Loads a two-axis FITS image into an IMAGE's integer pixel array and copies selected header
 * keywords into a FITS_2D record. Each reader walks the header one 80-byte card at a time, stores
 * the card in the shared card field, calls decodeCard, and reads the key and val it leaves behind.
 * It then seeks past the header padding to the next 2880-byte boundary and calls pixelCount to
 * check the declared size against the bytes left before allocating. Samples are stored big-endian,
 * so they are byte-swapped, scaled by BSCALE and BZERO and truncated to int, and a parseable date
 * card becomes a Julian date in p.jd. The readers differ in sample type (16-bit, 32-bit integer,
 * 32-bit float), in whether headers after an EXTEND card are read, and in when BITPIX and NAXIS
 * are checked.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class FileIO
    {
        /* Lecture d'un fichier au format FITS extension - image 16 bits signés - gère les fichiers de plus de 16 bits
         * 
         * @param path  : chemin du fichier à lire
         * @param p     : fichier au format JD
         * @param header : fichier d'entête à remplir
        */
        public bool readFits16_extension(string path, ref IMAGE p, ref FITS_2D header)
        {
            // Reads a signed 16-bit image whose primary header may be followed by further headers,
            // keeping one running card count across all of them. It returns false after a warning
            // or an I/O error, and true otherwise.
            BinaryReader br = null;
            byte[] buffer = null;
            string[] cards;
            // The defaults 1 and 0 leave raw sample values unchanged when the file has no BSCALE
            // or BZERO card.
            Double bscale = 1.0;
            Double bzero = 0.0;
            // Clearing the date means the Julian date step runs only when this file has a DATE-OBS
            // or DATE-BEG card. Without one, p.jd keeps whatever value it already held.
            p.date = null;
            bool isValid = true;
            // count is the number of 80-byte cards read so far. It identifies the first card for
            // the SIMPLE test and gives the header length for the padding seek.
            int count = 0;
            // MEF is 1 while an EXTEND card has been seen and its END not yet reached, which tells
            // the END handler to keep scanning.
            int MEF = 0;
            int octets = 1;

            // Only IOException is caught. EndOfStreamException derives from it, so a file cut
            // short in the header or data ends in the error message and false. A FormatException
            // from int.Parse or double.Parse on a bad value is not caught here; it passes to the
            // caller after the finally block closes the reader.
            try
            {
                // A missing file raises FileNotFoundException, which is an IOException, so the
                // catch below reports it.
                br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                // The loop ends only through the END break, an early return or an exception. A
                // file with no END card is read until a card comes up short.
                while (true)
                {
                    // ReadBytes returns fewer than 80 bytes only when the stream runs out, so a
                    // short card means a truncated header.
                    buffer = br.ReadBytes(80);
                    if (buffer.Length < 80)
                        throw new EndOfStreamException();
                    // Only the first returned string becomes the current card. These three lines
                    // must stay in this order, because every test below reads the key and val that
                    // decodeCard derives from card.
                    cards = ByteArrayToStrings(buffer, 80);
                    card = cards[0];
                    decodeCard();
                    //tag SIMPLE
                    if ((key.CompareTo("SIMPLE") != 0) && (count == 0))
                    {
                        // The first card (count 0) must carry SIMPLE; any other keyword there
                        // rejects the file before anything is parsed. Global.LANGUE "FR" selects
                        // the French text, and any other value selects English.
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        br.Close();
                        return false;
                    }

                    if (key.CompareTo("BITPIX") == 0)
                    {
                        // BITPIX is only recorded here; the comparison with 16 happens after the
                        // loop.
                        header.bitpix = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS") == 0)
                    {
                        // With several headers each NAXIS overwrites the previous one. For
                        // example, a primary NAXIS = 0 followed by an extension NAXIS = 2 leaves
                        // 2.
                        header.naxis = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS1") == 0)
                    {
                        // NAXIS1, the row length, becomes imax and NAXIS2 becomes jmax. Together
                        // they give the pixel count passed to pixelCount.
                        p.imax = int.Parse(val);
                        header.naxis1 = p.imax;
                    }

                    if (key.CompareTo("NAXIS2") == 0)
                    {
                        p.jmax = int.Parse(val);
                        header.naxis2 = p.jmax;
                    }

                    if (key.CompareTo("BSCALE") == 0)
                    {
                        // The local copy is the one the pixel loop applies; the header copy is
                        // only recorded.
                        bscale = double.Parse(val);
                        header.bscale = bscale;
                    }

                    if (key.CompareTo("BZERO") == 0)
                    {
                        bzero = double.Parse(val);
                        header.bzero = bzero;
                    }

                    if (key.CompareTo("BIN1") == 0)
                    {
                        header.bin1 = int.Parse(val);
                    }

                    if (key.CompareTo("BIN2") == 0)
                    {
                        header.bin2 = int.Parse(val);
                    }

                    if (key.CompareTo("DATE-OBS") == 0)
                    {
                        // DATE-OBS and DATE-BEG both write p.date, so whichever appears later in
                        // the header is the one converted to a Julian date.
                        p.date = val;
                        header.date_obs = p.date;
                    }
                    if (key.CompareTo("DATE-BEG") == 0)
                    {
                        p.date = val;
                        header.date_obs = p.date;
                    }
                    if (key.CompareTo("DATE-END") == 0)
                    {
                        // DATE-END is only stored and plays no part in the Julian date.
                        header.date_end = val;
                    }

                    if (key.CompareTo("OBSERVER") == 0)
                    {
                        header.observer = val;
                    }

                    if (key.CompareTo("TELESCOP") == 0)
                    {
                        header.telescop = val;
                    }
                    if (key.CompareTo("EXPTIME") == 0)
                    {
                        Double exptime;
                        // A value that does not parse as a double sets the exposure to 0.0 instead
                        // of failing. EXPTIME and EXPOSURE write the same two fields, so the later
                        // card wins.
                        bool b = Double.TryParse(val, out exptime);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exptime;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("EXPOSURE") == 0)
                    {
                        Double exposure;
                        bool b = Double.TryParse(val, out exposure);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exposure;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("SWCREATE") == 0)
                    {
                        // This card and the site cards below are copied as strings without parsing
                        // or checking.
                        header.swcreate = val;
                    }

                    if (key.CompareTo("SITENAME") == 0)
                    {
                        header.sitename = val;
                    }

                    if (key.CompareTo("SITELONG") == 0)
                    {
                        header.sitelong = val;
                    }

                    if (key.CompareTo("SITELAT") == 0)
                    {
                        header.sitelat = val;
                    }

                    if (key.CompareTo("SITEELEV") == 0)
                    {
                        header.siteelev = val;
                    }

                    // EXTEND increments octets. It also sets MEF, so the
                    // next END card does not end the scan and reading moves on into the following
                    // header.
                    if (key.CompareTo("EXTEND") == 0)
                    {
                        MEF = 1;
                        octets++;
                    }

                    // The END card is counted once: here before the break, or by the count++
                    // below when the scan continues, so count always includes the END card when
                    // the padding is computed.
                    if (key.CompareTo("END") == 0)
                    {
                        if (MEF == 0)
                        {
                            count++;
                            break;
                        }
                        //in case there are multiple MEF extensions
                        MEF = 0;
                    }
                    // This increment counts ordinary cards and any END card that closed a header
                    // marked by EXTEND. Blank padding cards read between headers are counted too,
                    // so count stays the total number of cards read from the start of the file.
                    count++;
                }

                // Because this check runs after every header is read, it tests the last NAXIS and
                // BITPIX seen. A primary header with NAXIS 0 and BITPIX 8, followed by an
                // extension with NAXIS 2 and BITPIX 16, passes. These two messages are French
                // only.
                if (header.naxis != 2)
                {
                    MessageBox.Show("Erreur : le nombre d'axes est différent de 2");
                    br.Close();
                    return false;
                }

                if (header.bitpix != 16)
                {
                    MessageBox.Show("Erreur : le type de données est incorrect");
                    br.Close();
                    return false;
                }

                //decaler dans le fichier fits - data chunk de 2880 x 4 cartes de 80 octets pour les cartes d'entête
                int shift = (count * 80) % 2880;
                // Worked example: 10 cards take 800 bytes, 800 % 2880 = 800, and shift = 2880 −
                // 800 = 2080, so the data starts at byte 2880. With 36 cards, 2880 % 2880 = 0, so
                // the zero case is kept out of the subtraction and no seek happens.
                if (shift > 0)
                {
                    shift = 2880 - shift;
                }
                // The seek is relative to the position just after the last END card, so it lands
                // on the first data byte.
                br.BaseStream.Seek(shift, SeekOrigin.Current);
                // pixelCount throws EndOfStreamException when the image does not fit in the rest
                // of the file. The catch turns that into a message and a false result.
                int pixels = pixelCount(br, p.imax, p.jmax, 2);
                p.pic = new int[pixels];
                Int16 valeur;
                byte[] dat2 = new byte[2 * pixels];
                byte[] dat1 = new byte[2];
                int ipix, offset;
                // All samples are read in one call, two bytes per pixel, rows of imax pixels one
                // after another.
                br.Read(dat2, 0, 2 * pixels);

                for (ipix = 0; ipix < pixels; ipix++)
                {
                    // offset is twice the pixel index; pixel 3 starts at byte 6.
                    offset = ipix + ipix;
                    // Samples are big-endian, and BitConverter uses machine order, so swapping the
                    // pair decodes correctly on a little-endian host. For example, bytes 0x01 0x02
                    // give 258 and bytes 0xFF 0xFE give −2.
                    dat1[0] = dat2[offset + 1];
                    dat1[1] = dat2[offset];
                    valeur = BitConverter.ToInt16(dat1, 0);
                    // The physical value is raw × BSCALE + BZERO, and the cast truncates it toward
                    // zero. With BZERO 32768 and BSCALE 1, raw −32768 becomes 0 and raw 32767
                    // becomes 65535, which the int array holds without loss.
                    p.pic[ipix] = (int)(valeur * bscale + bzero);
                }

                //calcul du JD
                if (p.date != null)
                {
                    DateTime mydate = new DateTime();
                    // The date is parsed with DateTime's culture-dependent rules. A string it
                    // cannot read sets p.jd to 0 instead of throwing.
                    if (DateTime.TryParse(p.date, out mydate) == true)
                    {
                        mydate = DateTime.Parse(p.date);
                        int Y = mydate.Year;
                        int M = mydate.Month;
                        // ud is the day of the month plus the time of day as a fraction of 24
                        // hours. For example, 18:00:00 on the 5th gives 5 + 18/24 = 5.75.
                        double ud = mydate.Day + ((mydate.Hour + mydate.Minute / 60.0 + mydate.Second / 3600.0 + mydate.Millisecond / 1000.0 / 3600.0) / 24.0);

                        // January and February count as months 13 and 14 of the previous year.
                        // This places any leap day at the end of the counted year for the
                        // day-count terms below.
                        if ((mydate.Month == 1) || (mydate.Month == 2))
                        {
                            Y = Y - 1;
                            M = M + 12;
                        }

                        // Integer division truncates. For Y = 1999, A = 19 and B = 2 − 19 + 19/4 =
                        // 2 − 19 + 4 = −13.
                        int A = Y / 100;
                        int B = 2 - A + A / 4;
                        // Trace for 2000-01-01 12:00:00: Y = 1999, M = 13, ud = 1.5, floor(365.25
                        // × 6715) = 2452653 and floor(30.6001 × 14) = 428. The sum is 2452653 +
                        // 428 − 13 − 1524.5 + 1.5 = 2451545.0.
                        p.jd = (Math.Floor(365.25 * (Y + 4716))
                              + Math.Floor(30.6001 * (M + 1))
                              + B
                              - 1524.5 + ud);
                    }
                    else
                        p.jd = 0;
                }

            }
            catch (IOException ex)
            {
                // The exception text is shown in the language selected by Global.LANGUE. The
                // method then returns false once the finally block has closed the reader.
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            finally
            {
                // br is still null only when opening the FileStream threw, so there is nothing to
                // close in that case.
                if (br != null) br.Close();
            }
            // This is true unless the catch ran. The format and type checks above return false
            // directly and never reach this line.
            return isValid;
        }

        /* Lecture d'un fichier au format FITS image 16 bits signés - gère les fichiers de plus de 16 bits
         * 
         * @param path  : chemin du fichier à lire
         * @param p     : fichier au format JD
         * @param header : fichier d'entête à remplir
        */
        public bool readFits16(string path, ref IMAGE p, ref FITS_2D header)
        {
            // Reads a signed 16-bit image from a single header and stops at the first END card.
            // BITPIX and NAXIS are rejected as soon as their card is read, so header fields parsed
            // before a bad card are already filled in when false is returned.
            BinaryReader br = null;
            byte[] buffer = null;
            string[] cards;
            Double bscale = 1.0;
            Double bzero = 0.0;
            p.date = null;
            bool isValid = true;
            // count includes the END card, because the END branch increments it before breaking.
            int count = 0;

            try
            {
                br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                while (true)
                {
                    // A card shorter than 80 bytes throws EndOfStreamException, which the
                    // IOException catch reports.
                    buffer = br.ReadBytes(80);
                    if (buffer.Length < 80)
                        throw new EndOfStreamException();
                    cards = ByteArrayToStrings(buffer, 80);
                    card = cards[0];
                    // decodeCard must run on the card just stored before key and val are tested
                    // below.
                    decodeCard();
                    //tag SIMPLE
                    if ((key.CompareTo("SIMPLE") != 0) && (count == 0))
                    {
                        // Any keyword other than SIMPLE on the first card rejects the file.
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        br.Close();
                        return false;
                    }

                    if (key.CompareTo("BITPIX") == 0)
                    {
                        // Any BITPIX other than 16 ends reading at this card and returns false.
                        if (int.Parse(val) != 16)
                        {
                            MessageBox.Show("Erreur : le type de données est incorrect");
                            br.Close();
                            return false;
                        }
                        header.bitpix = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS") == 0)
                    {
                        // NAXIS must be exactly 2, so a 1-D spectrum or a 3-D cube is refused
                        // here.
                        if (int.Parse(val) != 2)
                        {
                            MessageBox.Show("Erreur : le nombre d'axes est différent de 2");
                            br.Close();
                            return false;
                        }
                        header.naxis = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS1") == 0)
                    {
                        // If NAXIS1 or NAXIS2 never appears, p.imax or p.jmax keeps the value it
                        // held before the call, and pixelCount works from that value.
                        p.imax = int.Parse(val);
                        header.naxis1 = p.imax;
                    }

                    if (key.CompareTo("NAXIS2") == 0)
                    {
                        p.jmax = int.Parse(val);
                        header.naxis2 = p.jmax;
                    }

                    if (key.CompareTo("BSCALE") == 0)
                    {
                        // The pixel loop applies this local copy, not the header field.
                        bscale = double.Parse(val);
                        header.bscale = bscale;
                    }

                    if (key.CompareTo("BZERO") == 0)
                    {
                        bzero = double.Parse(val);
                        header.bzero = bzero;
                    }

                    if (key.CompareTo("BIN1") == 0)
                    {
                        header.bin1 = int.Parse(val);
                    }

                    if (key.CompareTo("BIN2") == 0)
                    {
                        header.bin2 = int.Parse(val);
                    }

                    if (key.CompareTo("DATE-OBS") == 0)
                    {
                        // DATE-BEG below writes the same fields, so the later of the two cards
                        // sets the date.
                        p.date = val;
                        header.date_obs = p.date;
                    }
                    if (key.CompareTo("DATE-BEG") == 0)
                    {
                        p.date = val;
                        header.date_obs = p.date;
                    }
                    if (key.CompareTo("DATE-END") == 0)
                    {
                        header.date_end = val;
                    }

                    if (key.CompareTo("OBSERVER") == 0)
                    {
                        header.observer = val;
                    }

                    if (key.CompareTo("TELESCOP") == 0)
                    {
                        header.telescop = val;
                    }
                    if (key.CompareTo("EXPTIME") == 0)
                    {
                        Double exptime;
                        // An unparseable value gives an exposure of 0.0, and a later EXPTIME or
                        // EXPOSURE card overrides an earlier one.
                        bool b = Double.TryParse(val, out exptime);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exptime;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("EXPOSURE") == 0)
                    {
                        Double exposure;
                        bool b = Double.TryParse(val, out exposure);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exposure;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("SWCREATE") == 0)
                    {
                        header.swcreate = val;
                    }

                    if (key.CompareTo("SITENAME") == 0)
                    {
                        header.sitename = val;
                    }

                    if (key.CompareTo("SITELONG") == 0)
                    {
                        header.sitelong = val;
                    }

                    if (key.CompareTo("SITELAT") == 0)
                    {
                        header.sitelat = val;
                    }

                    if (key.CompareTo("SITEELEV") == 0)
                    {
                        header.siteelev = val;
                    }

                    // There is no EXTEND handling here, so any header after the first END is never
                    // read.
                    if (key.CompareTo("END") == 0)
                    {
                        count++;
                        break;
                    }
                    count++;
                }

                //decaler dans le fichier fits - data chunk de 2880 x 4 cartes de 80 octets pour les cartes d'entête
                int shift = (count * 80) % 2880;
                // Example: 37 cards take 2960 bytes, 2960 % 2880 = 80, and shift = 2800, so the
                // data starts at byte 5760.
                if (shift > 0)
                {
                    shift = 2880 - shift;
                }
                br.BaseStream.Seek(shift, SeekOrigin.Current);
                // Two bytes per pixel: a 1000 × 1000 image needs 2,000,000 bytes after the
                // padding.
                int pixels = pixelCount(br, p.imax, p.jmax, 2);
                p.pic = new int[pixels];
                Int16 valeur;
                byte[] dat2 = new byte[2 * pixels];
                byte[] dat1 = new byte[2];
                int ipix, offset;
                // One read pulls the whole image into dat2 in row order.
                br.Read(dat2, 0, 2 * pixels);

                for (ipix = 0; ipix < pixels; ipix++)
                {
                    offset = ipix + ipix;
                    // Swapping the two bytes turns the big-endian sample into the order
                    // BitConverter expects on a little-endian host.
                    dat1[0] = dat2[offset + 1];
                    dat1[1] = dat2[offset];
                    valeur = BitConverter.ToInt16(dat1, 0);
                    // The double result is truncated toward zero. With BSCALE 0.5, raw 7 gives 3.5
                    // → 3 and raw −7 gives −3.5 → −3.
                    p.pic[ipix] = (int)(valeur * bscale + bzero);
                }

                //calcul du JD
                if (p.date != null)
                {
                    DateTime mydate = new DateTime();
                    // An unparseable date sets p.jd to 0. A null date skips this block and leaves
                    // p.jd as it was.
                    if (DateTime.TryParse(p.date, out mydate) == true)
                    {
                        mydate = DateTime.Parse(p.date);
                        int Y = mydate.Year;
                        int M = mydate.Month;
                        // Time of day becomes a fraction of a day, so 06:00 on the 20th gives ud =
                        // 20.25.
                        double ud = mydate.Day + ((mydate.Hour + mydate.Minute / 60.0 + mydate.Second / 3600.0 + mydate.Millisecond / 1000.0 / 3600.0) / 24.0);

                        // The month shift means February 29 falls at the end of the shifted year.
                        if ((mydate.Month == 1) || (mydate.Month == 2))
                        {
                            Y = Y - 1;
                            M = M + 12;
                        }

                        int A = Y / 100;
                        int B = 2 - A + A / 4;
                        // Trace for 1999-12-31 00:00: Y = 1999, M = 12, ud = 31, A = 19, B = −13,
                        // floor(365.25 × 6715) = 2452653 and floor(30.6001 × 13) = 397. The result
                        // is 2451543.5.
                        p.jd = (Math.Floor(365.25 * (Y + 4716))
                              + Math.Floor(30.6001 * (M + 1))
                              + B
                              - 1524.5 + ud);
                    }
                    else
                        p.jd = 0;
                }

            }
            catch (IOException ex)
            {
                // I/O failures, including those raised by pixelCount and by short header cards,
                // end here with a message and a false result.
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            finally
            {
                if (br != null) br.Close();
            }
            // True unless the catch ran; the validation failures return false earlier.
            return isValid;
        }

        /* Lecture d'un fichier au format FITS image 32 bits signés - gère les fichiers de plus de 16 bits
         * 
         * @param path  : chemin du fichier à lire
         * @param p     : fichier au format JD
         * @param header : fichier d'entête à remplir
        */
        public bool readFits32(string path, ref IMAGE p, ref FITS_2D header)
        {
            // Reads a signed 32-bit integer image with the same single-header flow as readFits16,
            // but BITPIX must be 32 and each sample is four bytes. Only DATE-OBS sets the
            // observation date here; DATE-BEG is not read.
            BinaryReader br = null;
            byte[] buffer = null;
            string[] cards;
            Double bscale = 1.0;
            Double bzero = 0.0;
            p.date = null;
            bool isValid = true;
            // count includes the END card and feeds the padding calculation after the loop.
            int count = 0;

            try
            {
                br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                while (true)
                {
                    // A truncated header ends in EndOfStreamException, which the catch reports.
                    buffer = br.ReadBytes(80);
                    if (buffer.Length < 80)
                        throw new EndOfStreamException();
                    cards = ByteArrayToStrings(buffer, 80);
                    card = cards[0];
                    // key and val are valid only after this call on the current card.
                    decodeCard();
                    ////tag SIMPLE
                    if ((key.CompareTo("SIMPLE") != 0) && (count == 0))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        br.Close();
                        return false;
                    }

                    if (key.CompareTo("BITPIX") == 0)
                    {
                        // Any BITPIX other than 32 ends reading here and returns false.
                        if (int.Parse(val) != 32)
                        {
                            MessageBox.Show("Erreur : le type de données est incorrect");
                            br.Close();
                            return false;
                        }
                        header.bitpix = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS") == 0)
                    {
                        // Only two-axis images are accepted.
                        if (int.Parse(val) != 2)
                        {
                            MessageBox.Show("Erreur : le nombre d'axes est différent de 2");
                            br.Close();
                            return false;
                        }
                        header.naxis = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS1") == 0)
                    {
                        // imax times jmax is the pixel count that pixelCount checks.
                        p.imax = int.Parse(val);
                        header.naxis1 = p.imax;
                    }

                    if (key.CompareTo("NAXIS2") == 0)
                    {
                        p.jmax = int.Parse(val);
                        header.naxis2 = p.jmax;
                    }

                    if (key.CompareTo("BSCALE") == 0)
                    {
                        // The local bscale is what scales each pixel below.
                        bscale = double.Parse(val);
                        header.bscale = bscale;
                    }

                    if (key.CompareTo("BZERO") == 0)
                    {
                        bzero = double.Parse(val);
                        header.bzero = bzero;
                    }

                    if (key.CompareTo("BIN1") == 0)
                    {
                        header.bin1 = int.Parse(val);
                    }

                    if (key.CompareTo("BIN2") == 0)
                    {
                        header.bin2 = int.Parse(val);
                    }

                    if (key.CompareTo("DATE-OBS") == 0)
                    {
                        // DATE-OBS is the only card that sets p.date in this reader.
                        p.date = val;
                        header.date_obs = val;
                    }
                    if (key.CompareTo("DATE-END") == 0)
                    {
                        header.date_end = val;
                    }
                    if (key.CompareTo("EXPTIME") == 0)
                    {
                        Double exptime;
                        // A value that fails to parse sets the exposure to 0.0, and the later of
                        // EXPTIME and EXPOSURE wins.
                        bool b = Double.TryParse(val, out exptime);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exptime;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("EXPOSURE") == 0)
                    {
                        Double exposure;
                        bool b = Double.TryParse(val, out exposure);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exposure;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("OBSERVER") == 0)
                    {
                        header.observer = val;
                    }
                    if (key.CompareTo("TELESCOP") == 0)
                    {
                        header.telescop = val;
                    }
                    if (key.CompareTo("SWCREATE") == 0)
                    {
                        header.swcreate = val;
                    }

                    if (key.CompareTo("SITENAME") == 0)
                    {
                        header.sitename = val;
                    }

                    if (key.CompareTo("SITELONG") == 0)
                    {
                        header.sitelong = val;
                    }

                    if (key.CompareTo("SITELAT") == 0)
                    {
                        header.sitelat = val;
                    }

                    if (key.CompareTo("SITEELEV") == 0)
                    {
                        header.siteelev = val;
                    }

                    if (key.CompareTo("END") == 0)
                    {
                        // END is counted before the break, so the header size includes it.
                        count++;
                        break;
                    }
                    count++;
                }

                //decaler dans le fichier fits - data chunk de 2880 x 4 cartes de 80 octets pour les cartes d'entête
                int shift = (count * 80) % 2880;
                // Example: 20 cards take 1600 bytes, so shift = 2880 − 1600 = 1280 and the data
                // begins at byte 2880.
                if (shift > 0)
                {
                    shift = 2880 - shift;
                }
                br.BaseStream.Seek(shift, SeekOrigin.Current);
                // Four bytes per pixel: a 1024 × 1024 image needs 4,194,304 bytes left after the
                // padding.
                int pixels = pixelCount(br, p.imax, p.jmax, 4);
                p.pic = new int[pixels];
                Int32 valeur;
                byte[] dat2 = new byte[4 * pixels];
                byte[] dat1 = new byte[4];
                int ipix, offset;
                // The whole image is read into dat2 in one call.
                br.Read(dat2, 0, 4 * pixels);

                for (ipix = 0; ipix < pixels; ipix++)
                {
                    // Each pixel occupies four bytes, so pixel 2 starts at byte 8.
                    offset = 4 * ipix;
                    // These four assignments reverse the byte order. For example, big-endian bytes
                    // 00 00 01 00 become 00 01 00 00 and decode as 256 on a little-endian host.
                    dat1[0] = dat2[offset + 3];
                    dat1[3] = dat2[offset];
                    dat1[1] = dat2[offset+2];
                    dat1[2] = dat2[offset+1];
                    valeur = BitConverter.ToInt32(dat1, 0);
                    // A double holds every Int32 exactly, so with BSCALE 1 and BZERO 0 each value
                    // comes back unchanged. Any other scaling is truncated toward zero by the
                    // cast.
                    p.pic[ipix] = (int)(valeur * bscale + bzero);
                }

                //calcul du JD
                if (p.date != null)
                {
                    DateTime mydate = new DateTime();
                    // An unreadable date string sets p.jd to 0.
                    if (DateTime.TryParse(p.date, out mydate) == true)
                    {
                        mydate = DateTime.Parse(p.date);
                        int Y = mydate.Year;
                        int M = mydate.Month;
                        // ud folds the hour, minute, second and millisecond into a fractional day.
                        double ud = mydate.Day + ((mydate.Hour + mydate.Minute / 60.0 + mydate.Second / 3600.0 + mydate.Millisecond / 1000.0 / 3600.0) / 24.0);

                        if ((mydate.Month == 1) || (mydate.Month == 2))
                        {
                            Y = Y - 1;
                            M = M + 12;
                        }

                        // A is the century, and B corrects for Gregorian leap years that skip
                        // century years not divisible by 400.
                        int A = Y / 100;
                        int B = 2 - A + A / 4;
                        p.jd = (Math.Floor(365.25 * (Y + 4716))
                              + Math.Floor(30.6001 * (M + 1))
                              + B
                              - 1524.5 + ud);
                    }
                    else
                        p.jd = 0;
                }
            }
            catch (IOException ex)
            {
                // The exception message is shown and false is returned; the reader is closed in
                // finally.
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            finally
            {
                if (br != null) br.Close();
            }
            return isValid;
        }

        /* Lecture d'un fichier au format FITS image 32 bits réels - gère les fichiers de plus de 16 bits
         * 
         * @param path  : chemin du fichier à lire
         * @param p     : fichier au format JD
         * @param header : fichier d'entête à remplir
        */
        public bool readFits32r(string path, ref IMAGE p, ref FITS_2D header)
        {
            // Reads a 32-bit IEEE float image (BITPIX −32) with the same single-header flow. Each
            // sample is scaled and truncated into the int array, and only DATE-OBS sets the date.
            BinaryReader br = null;
            byte[] buffer = null;
            string[] cards;
            Double bscale = 1.0;
            Double bzero = 0.0;
            p.date = null;
            bool isValid = true;
            int count = 0;

            try
            {
                br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                while (true)
                {
                    buffer = br.ReadBytes(80);
                    if (buffer.Length < 80)
                        throw new EndOfStreamException();
                    cards = ByteArrayToStrings(buffer, 80);
                    card = cards[0];
                    decodeCard();
                    //tag SIMPLE
                    if ((key.CompareTo("SIMPLE") != 0) && (count == 0))
                    {
                        if (Global.LANGUE == "FR") MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        br.Close();
                        return false;
                    }

                    if (key.CompareTo("BITPIX") == 0)
                    {
                        // In FITS a negative BITPIX marks floating-point samples, and −32 means
                        // single precision.
                        if (int.Parse(val) != -32)
                        {
                            MessageBox.Show("Erreur : le type de données est incorrect");
                            br.Close();
                            return false;
                        }
                        header.bitpix = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS") == 0)
                    {
                        if (int.Parse(val) != 2)
                        {
                            MessageBox.Show("Erreur : le nombre d'axes est différent de 2");
                            br.Close();
                            return false;
                        }
                        // NAXIS must be 2; any other value stops reading at this card.
                        header.naxis = int.Parse(val);
                    }

                    if (key.CompareTo("NAXIS1") == 0)
                    {
                        p.imax = int.Parse(val);
                        header.naxis1 = p.imax;
                    }

                    if (key.CompareTo("NAXIS2") == 0)
                    {
                        p.jmax = int.Parse(val);
                        header.naxis2 = p.jmax;
                    }

                    if (key.CompareTo("BSCALE") == 0)
                    {
                        bscale = double.Parse(val);
                        header.bscale = bscale;
                    }

                    if (key.CompareTo("BZERO") == 0)
                    {
                        bzero = double.Parse(val);
                        header.bzero = bzero;
                    }

                    if (key.CompareTo("BIN1") == 0)
                    {
                        header.bin1 = int.Parse(val);
                    }

                    if (key.CompareTo("BIN2") == 0)
                    {
                        header.bin2 = int.Parse(val);
                    }

                    if (key.CompareTo("DATE-OBS") == 0)
                    {
                        // This is the only card that feeds the Julian date in this reader.
                        p.date = val;
                        header.date_obs = val;
                    }
                    if (key.CompareTo("DATE-END") == 0)
                    {
                        header.date_end = val;
                    }
                    if (key.CompareTo("EXPTIME") == 0)
                    {
                        Double exptime;
                        bool b = Double.TryParse(val, out exptime);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exptime;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("EXPOSURE") == 0)
                    {
                        Double exposure;
                        bool b = Double.TryParse(val, out exposure);
                        if (b == false)
                            p.exposure = 0.0;
                        else
                            p.exposure = exposure;
                        header.exptime = p.exposure;
                    }
                    if (key.CompareTo("OBSERVER") == 0)
                    {
                        header.observer = val;
                    }
                    if (key.CompareTo("TELESCOP") == 0)
                    {
                        header.telescop = val;
                    }
                    if (key.CompareTo("SWCREATE") == 0)
                    {
                        header.swcreate = val;
                    }

                    if (key.CompareTo("SITENAME") == 0)
                    {
                        header.sitename = val;
                    }

                    if (key.CompareTo("SITELONG") == 0)
                    {
                        header.sitelong = val;
                    }

                    if (key.CompareTo("SITELAT") == 0)
                    {
                        header.sitelat = val;
                    }

                    if (key.CompareTo("SITEELEV") == 0)
                    {
                        header.siteelev = val;
                    }

                    if (key.CompareTo("END") == 0)
                    {
                        // END is counted, then the header loop ends.
                        count++;
                        break;
                    }
                    count++;
                }

                //decaler dans le fichier fits - data chunk de 2880 x 4 cartes de 80 octets pour les cartes d'entête
                int shift = (count * 80) % 2880;
                // Example: 40 cards take 3200 bytes, 3200 % 2880 = 320, and shift = 2560, so the
                // data begins at byte 5760.
                if (shift > 0)
                {
                    shift = 2880 - shift;
                }
                br.BaseStream.Seek(shift, SeekOrigin.Current);
                // Four bytes per float; pixelCount checks them against the bytes left before the
                // loop starts reading.
                int pixels = pixelCount(br, p.imax, p.jmax, 4);
                p.pic = new int[pixels];
                // Unlike the integer readers, samples are read one at a time straight from the
                // stream.
                for (int ipix = 0; ipix < pixels; ipix++)
                {
                    // ReadSingle decodes four bytes as little-endian. On a little-endian host,
                    // GetBytes gives back those same four bytes in file order, so the swaps below
                    // reverse them.
                    float fvaleur = br.ReadSingle();
                    byte[] bytes = BitConverter.GetBytes(fvaleur);
                    byte swap;
                    // Swapping bytes 0↔3 and 1↔2 fully reverses the sample. File bytes 3F 80 00 00
                    // thus decode as 1.0.
                    swap = bytes[0];
                    bytes[0] = bytes[3];
                    bytes[3] = swap;
                    swap = bytes[1];
                    bytes[1] = bytes[2];
                    bytes[2] = swap;
                    Double dvaleur = BitConverter.ToSingle(bytes, 0);
                    // The scaled value is truncated toward zero, so 12.9 becomes 12 and −0.5
                    // becomes 0.
                    p.pic[ipix] = (int)(dvaleur * bscale + bzero);
                }

                //calcul du JD
                if (p.date != null)
                {
                    DateTime mydate = new DateTime();
                    // A date that fails to parse sets p.jd to 0.
                    if (DateTime.TryParse(p.date, out mydate) == true)
                    {
                        mydate = DateTime.Parse(p.date);
                        int Y = mydate.Year;
                        int M = mydate.Month;
                        // The fractional day includes milliseconds, converted through seconds to
                        // hours.
                        double ud = mydate.Day + ((mydate.Hour + mydate.Minute / 60.0 + mydate.Second / 3600.0 + mydate.Millisecond / 1000.0 / 3600.0) / 24.0);

                        if ((mydate.Month == 1) || (mydate.Month == 2))
                        {
                            Y = Y - 1;
                            M = M + 12;
                        }

                        int A = Y / 100;
                        int B = 2 - A + A / 4;
                        // The same Julian date formula as the other readers. For 2000-01-01
                        // 12:00:00 it gives 2451545.0.
                        p.jd = (Math.Floor(365.25 * (Y + 4716))
                              + Math.Floor(30.6001 * (M + 1))
                              + B
                              - 1524.5 + ud);
                    }
                    else
                        p.jd = 0;
                }
            }
            catch (IOException ex)
            {
                // Short files and failed opens are reported here, and false is returned.
                if (Global.LANGUE == "FR") MessageBox.Show("L'erreur suivante s'est produite : " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Error: " + ex.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            finally
            {
                if (br != null) br.Close();
            }
            // True unless an I/O error was caught.
            return isValid;
        }

        /// <summary>
        /// Returns imax × jmax after checking that the image fits in the stream from its current
        /// position onward. It must therefore be called after the padding seek. Callers pass the
        /// bytes per sample (2 or 4), and every failed check throws EndOfStreamException, which
        /// their IOException catch reports.
        /// </summary>
        private static int pixelCount(BinaryReader br, int imax, int jmax, int bytesPerPixel)
        {
            // The product is formed as a long, so a 50000 × 50000 image gives 2,500,000,000
            // instead of wrapping negative.
            long pixels = (long)imax * jmax;
            // remaining is measured from Position, which after the seek is the first data byte.
            long remaining = br.BaseStream.Length - br.BaseStream.Position;
            // Example: 1000 × 1000 at 2 bytes needs 2,000,000 remaining bytes, so 1,999,999
            // throws. The int.MaxValue bound keeps the callers' byte buffers and byte counts
            // within int range.
            if (imax < 0 || jmax < 0 || pixels * bytesPerPixel > remaining || pixels * bytesPerPixel > int.MaxValue)
                throw new EndOfStreamException();
            // With 2 or 4 bytes per pixel, pixels is at most half or a quarter of int.MaxValue
            // here, so the cast keeps its value.
            return (int)pixels;
        }
    }
}
