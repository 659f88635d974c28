/*
 * Reads 64-bit floating-point 2-D FITS images, writes 32-bit and 16-bit integer FITS images, and
 * reads small whitespace-separated text tables. Header cards pass through instance fields that
 * every method here shares. readFits64r puts each 80-byte record in card and calls decodeCard,
 * which sets key, val, comment and isString. The writers do the reverse: they set key, val,
 * comment and isString first, then call encodeCard, which leaves the finished 80-character record
 * in card. Header and pixel data are both padded to whole 2880-byte blocks with Padding, and
 * pixels are byte-reversed between the big-endian file order and the in-memory int array p.pic.
 * ChargeListe, SpectreMinMax and SpectreMinMax2 read text columns, and ConvertFitsToFits chains
 * LoadImage with writeFits32.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace dalsavan
{
    partial class FileIO
    {
        /// <summary>
        /// Loads a FITS file whose BITPIX is -64 and NAXIS is 2 into p.pic and copies the keywords
        /// it recognises into header; returns true on success. Cards are read until END, the rest
        /// of the header block is skipped, and each big-endian double is scaled by BSCALE and BZERO
        /// and truncated to int. p.jd is then derived from DATE-OBS. A wrong first keyword, BITPIX
        /// or NAXIS shows a message and returns false, as does any IOException, including a data
        /// section shorter than NAXIS1 × NAXIS2 doubles. Keywords the file lacks leave the matching
        /// header and p fields as the caller passed them.
        /// </summary>
        public bool readFits64r(String path, ref IMAGE p, ref FITS_2D header)
        {
            int i, n;
            BinaryReader br;
            String[] header_str;
            Byte[] byte_header;
            int offset;
            double bscale, bzero;
            double pixval;
            double exposure;
            DateTime T;
            int Y, M;
            double D;
            int A, B;

            // Cleared so the Julian date step at the end runs only when this file supplies a
            // DATE-OBS card; otherwise p.jd keeps the caller's value.
            p.date = null;

            bool flag_ok = true;
            br = null;

            offset = 0;
            try
            {
                // Opened read-only. The finally block closes it on every exit, including
                // exceptions other than IOException, such as a FormatException from Int32.Parse on
                // a malformed value.
                br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read));
                // Defaults used when the header has no BSCALE or BZERO card; they leave each
                // stored value unchanged (v × 1 + 0).
                bscale = 1;
                bzero = 0;

                br.BaseStream.Seek(0, SeekOrigin.Begin);

                while (true)//Lecture de l'entête
                {

                    // One header card per pass: exactly 80 bytes, turned into a single trimmed
                    // string. A card of spaces therefore becomes empty, and the END card becomes
                    // just "END".
                    byte_header = br.ReadBytes(80);
                    header_str = ByteArrayToStrings(byte_header, 80);
                    card = header_str[0];

                    // decodeCard parses the shared card field, leaving the keyword in key and the
                    // value in val. val and comment are not cleared between cards, so each test
                    // below reads val only after its own keyword matched.
                    decodeCard();
                     // Only the first card (offset 0) must be SIMPLE; every later card passes this
                     // test whatever its keyword.
                     if (key.CompareTo("SIMPLE") != 0 && offset == 0)
                     {

                         if (Global.LANGUE == "FR")
                         {
                             MessageBox.Show("Erreur : le fichier " + path + " n'est pas au format FITS.", Global.APPLICATION,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         }
                         else
                         {
                             MessageBox.Show("Error: The file " + path + " is not a FITS type.", Global.APPLICATION,
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         }
                         br.Close();
                         return false;
                     }
                     // Only -64 (64-bit IEEE floating point in the FITS standard) is accepted,
                     // because the pixel loop below reads 8 bytes per value as a double.
                     if (key.CompareTo("BITPIX") == 0)
                     {
                         if (Int32.Parse(val) != -64)
                         {
                             MessageBox.Show("Erreur : le type de données est incorrect");
                             br.Close();
                             return false;
                         }
                         header.bitpix = Int32.Parse(val);
                     }
                     // Exactly two axes are required; the pixel count is taken as NAXIS1 × NAXIS2
                     // with no further dimension.
                     if (key.CompareTo("NAXIS") == 0)
                     {
                         if (Int32.Parse(val) != 2)
                         {
                             MessageBox.Show("Erreur : le nombre d'axes est différent de 2");
                             br.Close();
                             return false;
                         }
                         header.naxis = Int32.Parse(val);
                     }
                     if (key.CompareTo("NAXIS1") == 0)
                     {
                         // NAXIS1 is the row length (imax) and NAXIS2 the row count (jmax). Pixel
                         // i of the data lands at p.pic[i], so row j starts at index j × imax.
                         p.imax = Int32.Parse(val);
                         header.naxis1 = p.imax;
                     }
                     if (key.CompareTo("NAXIS2") == 0)
                     {
                         p.jmax = Int32.Parse(val);
                         header.naxis2 = p.jmax;
                     }
                     if (key.CompareTo("BSCALE") == 0)
                     {
                         bscale = Double.Parse(val);
                         header.bscale = bscale;
                     }
                    if (key.CompareTo("BZERO") == 0)
                    {
                        bzero = Double.Parse(val);
                        header.bzero = bzero;
                    }
                    if (key.CompareTo("BIN1") == 0)
                     {
                         header.bin1 = Int32.Parse(val);
                     }
                     if (key.CompareTo("BIN2") == 0)
                     {
                         header.bin2 = Int32.Parse(val);
                     }
                     if (key.CompareTo("DATE-OBS") == 0)
                     {
                         p.date = val;
                         header.date_obs = val;
                     }
                     if (key.CompareTo("DATE-END") == 0)
                     {
                         header.date_end = val;
                     }
                     // EXPTIME and EXPOSURE both feed p.exposure and header.exptime, so whichever
                     // comes later in the header wins. A value TryParse rejects becomes 0 rather
                     // than failing the load.
                     if (key.CompareTo("EXPTIME") == 0)
                     {
                        bool parse = Double.TryParse(val, out exposure);
                         if (!parse)
                        {
                            p.exposure = 0;
                        }
                         else
                         {
                             p.exposure = exposure;
                         }
                         header.exptime = p.exposure;
                     }
                     if (key.CompareTo("EXPOSURE") == 0)
                     {
                         bool parse = Double.TryParse(val, out exposure);
                         if (!parse)
                         {
                             p.exposure = 0;
                         }
                         else
                         {
                             p.exposure = exposure;
                         }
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
                     // The END card is counted before leaving the loop, because the header size
                     // used for the padding skip includes it.
                     if (key.CompareTo("END") == 0)
                     {
                         offset++;
                         break;
                     }
                     offset++;
                }

                // Bytes left before the next 2880-byte block boundary. For example, 10 cards use
                // 800 bytes, so 2880 - 800 = 2080 bytes are skipped; 36 cards fill exactly 2880
                // bytes and give 0, not a whole extra block.
                int diff = (offset * 80) % 2880;
                if (diff > 0) diff = 2880 - diff;


                br.BaseStream.Seek(diff, SeekOrigin.Current);

                // npix is computed as long so a large NAXIS1 × NAXIS2 cannot wrap before the
                // checks. Negative sizes, counts beyond Int32.MaxValue, and data shorter than 8
                // bytes per pixel are all rejected before p.pic is allocated.
                long npix = (long)p.imax * p.jmax;
                if (p.imax < 0 || p.jmax < 0 || npix > Int32.MaxValue
                    || npix * 8 > br.BaseStream.Length - br.BaseStream.Position)
                {
                    // EndOfStreamException derives from IOException, so this lands in the catch
                    // below: a message is shown and false is returned.
                    throw new EndOfStreamException();
                }

                p.pic = new int[p.imax * p.jmax];

                n = p.imax * p.jmax;
                for (i = 0; i < n; i++)
                {
                    // BinaryReader.ReadDouble reads little-endian while FITS stores big-endian.
                    // The value is read as-is and its 8 bytes are reversed into a before decoding,
                    // which yields the stored value on a little-endian host. b and a are two
                    // separate arrays with the same bytes, so b keeps the original order while a
                    // is overwritten.
                    double in_val = br.ReadDouble();
                    byte[] b = BitConverter.GetBytes(in_val);
                    byte[] a = BitConverter.GetBytes(in_val);


                    a[7] = b[0];
                    a[6] = b[1];
                    a[5] = b[2];
                    a[4] = b[3];
                    a[3] = b[4];
                    a[2] = b[5];
                    a[1] = b[6];
                    a[0] = b[7];

                    pixval = BitConverter.ToDouble(a, 0);

                    // Physical value = stored × BSCALE + BZERO, then cast to int, which truncates
                    // toward zero. For example, stored 1.7 with BSCALE 2 and BZERO 100 gives 103.4
                    // and stores 103.
                    p.pic[i] = (int)(pixval * bscale + bzero);


                }
                // Converts DATE-OBS to a Julian date with the Gregorian calendar formula, counting
                // months from March to February. The string is parsed by DateTime.TryParse under
                // the current culture; a value it rejects sets p.jd to 0.
                if (p.date != null)
                {
                    T = default(DateTime);
                    if (DateTime.TryParse(p.date, out T))
                    {
                        T = DateTime.Parse(p.date);
                        Y = T.Year;
                        M = T.Month;
                        // D is the day of month plus the time of day as a fraction of 24 hours; a
                        // time of 12:00:00.000 adds 12 / 24 = 0.5.
                        D = ((double)T.Day + ((double)T.Hour + (double)T.Minute / 60 + (double)T.Second / 3600 + (double)T.Millisecond / 1000 / 3600) / 24);
                        // January and February are treated as months 13 and 14 of the previous
                        // year, so any leap day falls at the end of the counted year.
                        if (T.Month == 1 || T.Month == 2)
                        {
                            Y--;
                            M += 12;
                        }
                        // A is the century and B the Gregorian correction, 2 - A + A / 4 with
                        // integer division; for Y = 1999, A = 19 and B = 2 - 19 + 4 = -13.
                        A = Y / 100;
                        B = 2 - A + A / 4;
                        // Worked example with Y = 1999, M = 13 (a January input), D = 1.5 and B =
                        // -13: floor(365.25 × 6715) = 2452653 and floor(30.6001 × 14) = 428, so
                        // 2452653 + 428 - 13 - 1524.5 + 1.5 = 2451545.0.
                        p.jd = Math.Floor(365.25 * (Y + 4716)) + Math.Floor(30.6001 * (M + 1)) + (double)B - 1524.5 + D;
                    }
                    else
                        p.jd = 0;
                }

            }
            catch (IOException ioe)
            {
                // Only IOException is handled here. The message is shown in French or English
                // depending on Global.LANGUE, and false is returned; other exception types
                // propagate to the caller.
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("L'erreur suivante s'est produite : " + ioe.Message, Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Error: " + ioe.Message, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                flag_ok = false;
            }
            finally
            {
                // Runs on every exit, including the early returns that already closed br; closing
                // a BinaryReader a second time has no further effect.
                if (br != null) br.Close();
            }

            return flag_ok;
        }//fin readFits64r


        /// <summary>
        /// Writes p as a FITS image of 32-bit signed big-endian pixels, with a header built from
        /// header. The order is fixed: header cards, header padding, the pixel block, then its
        /// padding. Returns false after showing a message if an IOException occurs. Each string
        /// field of header is read with .Length, so it must be non-null; an empty string suppresses
        /// that card.
        /// </summary>
        public bool writeFits32(String path, IMAGE p, FITS_2D header)
        {
            BinaryWriter bw;
            int length;
            byte[] fillBytes;
            byte[] buf;
            int maxByte, i;

            bw = null;
            length = 0;
            bool flag_ok = true;
            try
            {
                // FileMode.Create replaces any existing file at path.
                bw = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write));

                // Every card follows the same steps: set key, val, comment and isString, call
                // encodeCard, convert card to bytes, write, count. All four fields must be set
                // each time, because encodeCard reads whatever they still hold from the previous
                // card. SIMPLE, BITPIX, NAXIS, NAXIS1 and NAXIS2 come first, in this order, as the
                // FITS standard requires.
                key = "SIMPLE";
                val = "T";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                // length counts the cards written so far and later sets the header padding, so
                // every card written must increment it.
                length++;

                key = "BITPIX";
                val = "32";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS";
                val = "2";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS1";
                val = p.imax.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS2";
                val = p.jmax.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // BZERO 0 and BSCALE 1 declare that the stored integers are the pixel values
                // themselves, whatever scaling the source file had.
                key = "BZERO";
                val = "0";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BSCALE";
                val = "1";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BIN1";
                val = header.bin1.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BIN2";
                val = header.bin2.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // Optional cards are written only for non-empty strings and are quoted because
                // isString is true. A null string here throws NullReferenceException, which the
                // IOException handler does not catch.
                if (header.date_obs.Length != 0)
                {
                    key = "DATE-OBS";
                    val = header.date_obs;
                    comment = "Date of observation start";
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }

                if (header.date_end.Length != 0)
                {
                    key = "DATE-END";
                    val = header.date_end;
                    comment = "Date of observation end";
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                // EXPTIME is always written. double.ToString uses the current culture, the same
                // one Double.TryParse in readFits64r uses when reading it back.
                key = "EXPTIME";
                val = header.exptime.ToString();
                comment = "[s] Total time of exposure";
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                if (header.objname.Length != 0)
                {
                    key = "OBJNAME";
                    val = header.objname;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.observer.Length != 0)
                {
                    key = "OBSERVER";
                    val = header.observer;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.telescop.Length != 0)
                {
                    key = "TELESCOP";
                    val = header.telescop;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.swcreate.Length != 0)
                {
                    key = "SWCREATE";
                    val = header.swcreate;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitename.Length != 0)
                {
                    key = "SITENAME";
                    val = header.sitename;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitelong.Length != 0)
                {
                    key = "SITELONG";
                    val = header.sitelong;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitelat.Length != 0)
                {
                    key = "SITELAT";
                    val = header.sitelat;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.siteelev.Length != 0)
                {
                    key = "SITEELEV";
                    val = header.siteelev;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                // COMMENT cards use encodeCard(false) with val null, so no "= " is written and the
                // text starts right after the 8-character keyword field.
                if (header.comment1.Length != 0)
                {
                    key = "COMMENT";
                    val = null;
                    comment = header.comment1;
                    isString = true;
                    encodeCard(false);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.comment2.Length != 0)
                {
                    key = "COMMENT";
                    val = null;
                    comment = header.comment2;
                    isString = true;
                    encodeCard(false);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                // END takes no value or comment; encodeCard pads it to 80 characters, and it is
                // counted so the padding below includes it.
                key = "END";
                val = null;
                comment = null;
                isString = false;
                encodeCard(false);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // Fills the header to a 2880-byte boundary with ASCII spaces; for example, 14
                // cards make 1120 bytes, so 1760 spaces follow.
                fillBytes = new byte[Padding(length * 80)];
                for (i = 0; i < fillBytes.Length; i++)
                    fillBytes[i] = (byte)(' ');
                bw.Write(fillBytes);

                maxByte = p.imax * p.jmax;
           

                // One buffer holds every pixel as 4 bytes so the data goes out in a single Write.
                // maxByte is the pixel count, not a byte count, and 4 × maxByte is computed in
                // int.
                byte[] buf_lect = new byte[4 * maxByte];
                // Iterations run in parallel, and each writes only bytes 4k to 4k+3 for its own
                // pixel, so no two iterations touch the same element. BitConverter.GetBytes
                // returns machine order; reversing it gives FITS big-endian order on a
                // little-endian host, so 0x00000102 arrives as 02 01 00 00 and is stored as 00 00
                // 01 02.
                Parallel.For(0, maxByte, k =>
                {

                    int ik = 4 * k;
                    byte[] b = BitConverter.GetBytes(p.pic[k]);
                    buf_lect[ik + 0] = b[3];
                    buf_lect[ik + 3] = b[0];
                    buf_lect[ik + 1] = b[2];
                    buf_lect[ik + 2] = b[1];
                   
                });
                bw.Write(buf_lect, 0, 4 * maxByte);



                // Pads the data to a 2880-byte boundary. A 512 × 512 image has 1048576 bytes, and
                // 1048576 % 2880 = 256, so 2624 filler bytes follow.
                fillBytes = new byte[Padding(4 * p.imax * p.jmax)];
                for (i = 0; i < fillBytes.Length; i++)
                    fillBytes[i] = (byte)(' ');
                bw.Write(fillBytes);
            }
            catch (IOException ioe)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("L'erreur suivante s'est produite : " + ioe.Message, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Error: " + ioe.Message, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                flag_ok = false;
            }
            finally
            {
                // Flush and Close run even after an exception, so whatever was already written
                // stays in the file.
                if (bw != null) bw.Flush();
                if (bw != null) bw.Close();
            }
            return flag_ok;
        } //fin writeFits32


        /// <summary>
        /// Writes p.pic as a big-endian 16-bit integer FITS image. When flag_scale is set and the
        /// largest pixel exceeds 32767, every pixel is scaled down by 32767 / max. Values still
        /// outside the short range are clamped.
        /// </summary>
        public bool writeFits16(String path, IMAGE p, FITS_2D header, bool flag_scale)
        {
            BinaryWriter bw;
            int length;
            byte[] fillBytes;
            byte[] buf;
            double pix;
            int pixs = 0, imax, i, j;

            bw = null;
            bool flag_ok = true;
            length = 0;

            try
            {
                // factor1 stays 1 unless scaling is both requested and needed, so without
                // flag_scale pixels are only clamped.
                double factor1 = 1;
                if (flag_scale)
                {

                    // The starting value -32000 only has to lie below 32767, because the result is
                    // compared with 32767 and nothing else. For an empty p.pic it stays -32000 and
                    // no scaling happens.
                    imax = -32000;
                    for (i = 0; i < p.pic.Length; i++)
                    {

                        if (p.pic[i] > imax) imax = p.pic[i];

                    }
                    // Scaling shrinks every pixel by the same ratio so that the maximum maps to
                    // 32767. A maximum of 65534 gives factor1 = 0.5, turning 65534 into 32767 and
                    // 1000 into 500. Negative pixels are scaled too, and the clamp below still
                    // catches any below -32768.
                    if (imax > 32767) 
                        {
                        factor1 = ((double)(32767) / imax);
                        }
                        else
                        {
                        factor1 = 1;
                        }
                }

  

                // The file is created only after the maximum scan, so a failure during the scan
                // neither creates nor overwrites path.
                bw = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.Write));

                key = "SIMPLE";
                val = "T";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // BITPIX 16 means two-byte signed integers, matching the short values written
                // below.
                key = "BITPIX";
                val = "16";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS";
                val = "2";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS1";
                val = p.imax.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "NAXIS2";
                val = p.jmax.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // BZERO 0 and BSCALE 1 mean the written shorts are read back as they are. factor1
                // is not recorded in any card, so after scaling a reader sees the scaled values.
                key = "BZERO";
                val = "0";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BSCALE";
                val = "1";
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BIN1";
                val = header.bin1.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                key = "BIN2";
                val = header.bin2.ToString();
                comment = null;
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // The cards from DATE-OBS to END follow the same rules as in writeFits32: optional
                // strings only when non-empty, EXPTIME always, then COMMENT cards and END.
                if (header.date_obs.Length != 0)
                {
                    key = "DATE-OBS";
                    val = header.date_obs;
                    comment = "Date of observation start";
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }

                if (header.date_end.Length != 0)
                {
                    key = "DATE-END";
                    val = header.date_end;
                    comment = "Date of observation end";
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                key = "EXPTIME";
                val = header.exptime.ToString();
                comment = "[s] Total time of exposure";
                isString = false;
                encodeCard(true);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                if (header.objname.Length != 0)
                {
                    key = "OBJNAME";
                    val = header.objname;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.observer.Length != 0)
                {
                    key = "OBSERVER";
                    val = header.observer;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.telescop.Length != 0)
                {
                    key = "TELESCOP";
                    val = header.telescop;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.swcreate.Length != 0)
                {
                    key = "SWCREATE";
                    val = header.swcreate;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitename.Length != 0)
                {
                    key = "SITENAME";
                    val = header.sitename;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitelong.Length != 0)
                {
                    key = "SITELONG";
                    val = header.sitelong;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.sitelat.Length != 0)
                {
                    key = "SITELAT";
                    val = header.sitelat;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.siteelev.Length != 0)
                {
                    key = "SITEELEV";
                    val = header.siteelev;
                    comment = null;
                    isString = true;
                    encodeCard(true);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.comment1.Length != 0)
                {
                    key = "COMMENT";
                    val = null;
                    comment = header.comment1;
                    isString = true;
                    encodeCard(false);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }
                if (header.comment2.Length != 0)
                {
                    key = "COMMENT";
                    val = null;
                    comment = header.comment2;
                    isString = true;
                    encodeCard(false);
                    buf = StringToByteArray(card.ToString());
                    bw.Write(buf);
                    length++;
                }

                key = "END";
                val = null;
                comment = null;
                isString = false;
                encodeCard(false);
                buf = StringToByteArray(card.ToString());
                bw.Write(buf);
                length++;

                // Same header padding as in writeFits32: space bytes up to the next multiple of
                // 2880.
                fillBytes = new byte[Padding(length * 80)];
                for (i = 0; i < fillBytes.Length; i++)
                    fillBytes[i] = (byte)(' ');
                bw.Write(fillBytes);

                pixs = 0;
                // j walks rows and i walks columns, while pixs runs through p.pic linearly, so the
                // output order equals array order; the loops only bound the count at imax × jmax.
                for (j = 0; j < p.jmax; j++)
                {
                    for (i = 0; i < p.imax; i++)
                    {
                        // The int pixel times factor1 is computed in double, so the range test
                        // below happens before any narrowing.
                        pix = p.pic[pixs] * factor1;                       

                        short outpix;

                        // Clamping keeps out-of-range values at the short limits instead of
                        // letting them wrap. In range, the cast truncates toward zero, so 3.9
                        // becomes 3 and -3.9 becomes -3.
                        if (pix > 32767) 
                        {
                            outpix = 32767;
                        }
                        else if (pix < -32768)
                        {
                            outpix = -32768;
                        }
                        else
                        {
                            outpix = (short)(pix);
                        }

                        // Swaps the two bytes from BitConverter's machine order to big-endian on a
                        // little-endian host: 258 (0x0102) is produced as 02 01 and written as 01
                        // 02.
                        byte[] bytes = BitConverter.GetBytes(outpix);
                        byte t, t1;
                        t1 = bytes[0];
                        bytes[0] = bytes[1];
                        bytes[1] = t1;
                        t = bytes[1];

                        // BinaryWriter.Write(byte[]) writes both bytes, one call per pixel.
                        bw.Write(bytes);

                        pixs++;
                    }
                }



                // Two bytes per pixel: a 100 × 100 image gives 20000 bytes, and 20000 % 2880 =
                // 2720, so 160 filler bytes complete the last block.
                fillBytes = new byte[Padding(2 * p.imax * p.jmax)];
                for (i = 0; i < fillBytes.Length; i++)
                    fillBytes[i] = (byte)(' ');
                bw.Write(fillBytes);
            }
            catch (IOException ioe)
            {
                if (Global.LANGUE == "FR")
                {
                    MessageBox.Show("L'erreur suivante s'est produite : " + ioe.Message, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Error: " + ioe.Message, Global.APPLICATION,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                flag_ok = false;
            }
            finally
            {
                 if (bw != null) bw.Flush();
                 if (bw != null) bw.Close();
            }
            return flag_ok;
        }     //fin writeFits16   

 


        /// <summary>
        /// Splits the record in the card field into key, val and comment, and sets isString when
        /// the value is a quoted string. Fields are assigned only on the branch taken, so values
        /// from the previous card can remain; a COMMENT card, for instance, sets comment but leaves
        /// val and isString untouched.
        /// </summary>
        public void decodeCard()
        {
            int n;

            // Anything beyond 80 characters is dropped.
            if (card.Length > 80)
            {
                card = card.Substring(0, 80);
            }

            // Cards of 8 characters or fewer, such as the trimmed END card read by readFits64r,
            // become the key as a whole, with no value.
            if (card.Length < 9)
            {  // Treat all short cards as comments
                key = (String)card;
                return;
            }

            // Columns 1-8 hold the keyword; surrounding spaces are removed.
            key = (card.Substring(0, 8)).Trim();

            // A blank keyword field means the text from column 9 on is commentary.
            if (key.Length == 0) //signifie key non valable
            {
                key = "";
                comment = card.Substring(8);
                return;
            }

            // A 9-character card has a keyword but no room for the "= " indicator, so its value is
            // set empty.
            if (card.Length < 10)
            {  // short card; no value
                val = "";
                return;
            }

            // COMMENT and HISTORY are always commentary, and so is any card without "= " in
            // columns 9-10. The text from column 9 on goes to comment, and val is not changed.
            if (key.Equals("COMMENT") || key.Equals("HISTORY") || !(card.Substring(8, 2)).Equals("= "))
            {
                comment = card.Substring(8).Trim();
                return;
            }

            // value_confuse holds columns 11-80, trimmed, with the value and any "/ comment" still
            // together.
            String value_confuse = card.Substring(10).Trim(); // Cut columns 11-80
            if (value_confuse.Length == 0)
            {   //No value
                val = "";
                return;
            }

            n = -1;
            // A leading single quote starts a string value. Inside it, a doubled quote stands for
            // a literal quote and does not end the string.
            if (value_confuse[0] == '\'') //On a une chaîne de caractères (string)
            {
                for (int i = 1; i < value_confuse.Length; )
                {
                    // Example: for 'IT''S' / x, the first search from index 1 finds a quote at 3.
                    // It is followed by another quote, so the search resumes at 5 and finds the
                    // closing quote at 6.
                    n = StringIndexOf(value_confuse, '\'', i);
                    // A closing quote in the last position ends the string with nothing after it.
                    if (n == value_confuse.Length - 1)
                    {
                        break;
                    }
                    else if (n == -1)
                    {  // Unterminated string field
                        // With no closing quote, the card is marked invalid by a null key, and the
                        // whole card is kept in comment.
                        key = null;    // flag this card as illegal
                        comment = card;
                        return;
                    }
                    else if (value_confuse[n + 1] != '\'')
                    {   // closing quote found
                        break;
                    }
                    else
                    {             // start search again after pair of quote chars
                        // A doubled quote is skipped as a pair, and the search continues after it.
                        i = n + 2;
                    }
                }// end for i
                // val is the text between the outer quotes, trimmed, with doubled quotes left as
                // two characters: 'IT''S' gives IT''S. For '' the closing quote is at 1, so val is
                // empty.
                val = value_confuse.Substring(1, n - 1).Trim(); //récupération du string

                // Text after the closing quote becomes the comment, with one leading slash
                // removed; an empty remainder leaves comment null.
                if (n + 1 >= value_confuse.Length)
                {
                    comment = null;
                }
                else
                {
                    comment = value_confuse.Substring(n + 1).Trim();
                    if (comment[0] == '/')
                    {
                        if (comment.Length > 1) comment = comment.Substring(1);
                        else comment = "";
                    }
                    if (comment.Length == 0) comment = null;
                }
                isString = true;
                return;
            }
            // Find comments after value by looking for a slash
            n = value_confuse.IndexOf('/');
            // For unquoted values the first slash separates value from comment, so 2 / bin gives
            // val "2" and comment "bin".
            if (n != -1)
            {
                comment = value_confuse.Substring(n + 1).Trim();
                val = value_confuse.Substring(0, n).Trim();
                return;
            }
            // With no slash, the whole trimmed remainder is the value.
            val = value_confuse;
        }//fin decodeCard



        /// <summary>
        /// Builds an 80-character record from key, val, comment and isString and stores it in card.
        /// nullable forces the "= " indicator and a blank 20-character value field even when val is
        /// null. Without it, a null val makes the card a keyword followed directly by commentary.
        /// </summary>
        public void encodeCard(bool nullable)
        { // Builds 80-char card string
            // pad is 80 spaces, and every Substring taken from it below asks for at most 80
            // characters.
            String pad = "                                                                                ";
            StringBuilder card_s = new StringBuilder(80);

            if (key != null)
            {
                card_s.Append(key);
                // Keywords shorter than 8 characters are space-padded to fill columns 1-8; longer
                // ones are appended whole, shifting everything after them.
                if (key.Length < 8)
                {
                    card_s.Append(pad.Substring(0, 8 - card_s.Length));
                }
            }

            if (val != null || nullable)
            {
                // Add keyword/value seperator
                card_s.Append("= ");

                // Add value
                if (val != null)
                {
                    // Strings get the opening quote in column 11, then the value, padded so the
                    // closing quote sits at column 20 or later, then spaces to column 30. For
                    // DATE-OBS with val ABC: the card holds 14 characters, 5 spaces bring it to
                    // 19, the quote makes 20, and 10 spaces reach 30.
                    if (isString)
                    {
                        card_s.Append('\'');
                        card_s.Append(val);
                        if (card_s.Length < 19)
                            card_s.Append(pad.Substring(0, 19 - card_s.Length));
                        card_s.Append('\'');
                        if (card_s.Length < 30)
                            card_s.Append(pad.Substring(0, 30 - card_s.Length));
                    }
                    else
                    {
                        // Non-string values are right-justified to end in column 30: BITPIX with
                        // val 32 gets 18 spaces after the 10-character prefix. Values of 20
                        // characters or more are appended without padding.
                        if (val.Length < 20)
                        {
                            card_s.Append(pad.Substring(0, 20 - val.Length));
                        }
                        card_s.Append(val);
                    }
                }
                else
                { // No value
                    // A forced empty value still fills the 20-character value field, so any
                    // comment starts in the same column as it would after a value.
                    card_s.Append(pad.Substring(0, 20));
                }


                if (comment != null)
                {
                    // The comment is appended as " / text", adding a space after the slash only
                    // when the text does not already start with one.
                    card_s.Append(" /" + (comment.StartsWith(" ") ? comment : " " + comment));
                }
            }
            else if (comment != null && comment.StartsWith("= "))
            {
                // Commentary starting with "= " gets two leading spaces so those characters do not
                // land in columns 9-10, where decodeCard would read them as a value indicator.
                card_s.Append("  " + comment);
            }
            else if (comment != null)
            {
                // Other commentary follows the keyword field directly, so it starts in column 9
                // when a keyword was padded to 8, or in column 1 when key is null.
                card_s.Append(comment);
            }// else card must have null keyword and value and is just for a comment

            // Now make it an 80-byte card image...
            if (card_s.Length > 80)
            {
                // Overlong cards are cut at 80 characters, which can drop the end of a comment or
                // a long value.
                card_s.Length = 80;
            }
            else if (card_s.Length < 80)
            {
                card_s.Append(pad.Substring(0, 80 - card_s.Length));
            }
            card = card_s.ToString();
        }//fin encodeCard
        

        /// <summary>
        /// Returns the number of bytes that brings size up to the next multiple of 2880, the FITS
        /// block length: 880 gives 2000, while 2880 and 0 both give 0.
        /// </summary>
        public int Padding(int size)
        {
            int diff = size % 2880;
            if (diff > 0) diff = 2880 - diff;
            return diff;
        }

        /// <summary>
        /// Converts each char to one byte by keeping the low 8 bits of its UTF-16 code, so the
        /// output length equals the string length. ASCII text passes through unchanged; other
        /// characters do not survive a round trip.
        /// </summary>
        public byte[] StringToByteArray(String sourceString)
        {
            byte[] byte_out = new byte[sourceString.Length];

            for (int i = 0; i < sourceString.Length; i++)
            {
                byte_out[i] = (byte)sourceString[i];
            }

            return byte_out;
        }

        /// <summary>
        /// Splits o into o.Length / maxLen strings of maxLen characters, widening each byte to one
        /// char and trimming each string. Trailing bytes that do not fill a whole string are
        /// dropped, and fewer than maxLen bytes give an empty array.
        /// </summary>
        public static String[] ByteArrayToStrings(byte[] o, int maxLen)
        {
            String[] strings = new String[o.Length / maxLen];

            for (int i = 0; i < strings.Length; i++)
            {
                // The whole byte array is copied into a char array for each string, and then the
                // slice starting at i × maxLen is taken from it.
                char[] source = new char[o.Length];
                o.CopyTo(source, 0);
                strings[i] = (new string(source, i * maxLen, maxLen)).Trim();
            }
            return strings;
        }

        /// <summary>
        /// Wraps IndexOf so that any exception, such as a start index past the end of the string,
        /// yields -1, the same as a failed search.
        /// </summary>
        private static int StringIndexOf(String s, char c, int startIndex)
        {
            int n = -1;
            try
            {
                n = s.IndexOf(c, startIndex);
            }
            catch (Exception) { n = -1; }

            return n;
        }



        /// <summary>
        /// Reads a text file with one number per non-blank line into table, sized to the count of
        /// such lines. Returns false after a message if a line has anything other than one space-
        /// or tab-separated token, or if reading or conversion fails.
        /// </summary>
        public bool ChargeListe(string nom, ref double[] table)
        {
            try
            {
                StreamReader reader = new StreamReader(nom);
                string l;
                int li = 0;
                // The first pass only counts non-blank lines, so the second pass can fill an array
                // of exactly that size.
                while (true)
                {
                    l = reader.ReadLine();
                    if (l == null) break;
                    l = l.Trim();
                    if (l.Length == 0) continue;
                    li++;
                }
                reader.Close();
                reader.Dispose();
                // table is replaced before parsing starts, so after a later failure the caller
                // holds a new array filled only up to the bad line.
                table = new double[li];

                reader = new StreamReader(nom);
                string[] chaine;
                char[] delimiter = new char[2] { ' ', '\t' };
                li = 0;
                while (true)
                {
                    l = reader.ReadLine();
                    if (l == null) break;
                    l = l.Trim();
                    if (l.Length == 0) continue;
                    chaine = l.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    if (chaine.Length != 1)
                    {
                        if (Global.LANGUE == "FR")
                        {
                            MessageBox.Show("Le nombre de colonnes est différent de l'unité dans le fichier : " + nom + ".", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            MessageBox.Show("The column number is not equal to unity in the file " + nom + ".", Global.APPLICATION,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
                    table[li] = Convert.ToDouble(chaine[0]);
                    li++;
                }
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc.Message);
                return false;
            }
        }



        /// <summary>
        /// Scans a whitespace-separated text file in which every non-blank line must have
        /// nb_colonne tokens. Returns, through Max and Min, the largest and smallest second-column
        /// values among lines whose first column lies in [lambda1, lambda2], both ends included.
        /// </summary>
        public bool SpectreMinMax(string nom, Int32 nb_colonne, double lambda1, double lambda2, ref double Max, ref double Min)
        {
            try
            {
                // Starting values: if no line falls in the range they are returned unchanged,
                // giving Max = -1e10 and Min = 1e10.
                double vmax = -1e10;
                double vmin = 1e10;
                StreamReader reader = new StreamReader(nom);
                string l;
                string[] chaine;
                char[] delimiter = new char[2] { ' ', '\t' };
                while (true)
                {
                    l = reader.ReadLine();
                    if (l == null) break;
                    l = l.Trim();
                    if (l.Length == 0) continue;
                    chaine = l.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    // A line with a different token count aborts with false. With nb_colonne below
                    // 2, chaine[1] is out of range, and the catch reports it as an error.
                    if (chaine.Length != nb_colonne)
                    {
                        System.Windows.Forms.MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb_colonne.ToString());
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
                    double wave = Convert.ToDouble(chaine[0]);
                    double val = Convert.ToDouble(chaine[1]);

                    if (wave >= lambda1 && wave <= lambda2)
                    {
                        if (val > vmax)
                        {
                            vmax = val;
                        }
                        if (val < vmin)
                        {
                            vmin = val;
                        }
                    }
                }
                reader.Close();
                reader.Dispose();
                Max = vmax;
                Min = vmin;
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc.Message);
                return false;
            }
        }



        /// <summary>
        /// Works like SpectreMinMax but without a wavelength window: it takes the maximum and
        /// minimum of the second column while leaving out lines near both ends of the file. Every
        /// non-blank line must have nb_colonne tokens in both passes.
        /// </summary>
        public bool SpectreMinMax2(string nom, Int32 nb_colonne, ref double Max, ref double Min)
        {
            try
            {
                double vmax = -1e10;
                double vmin = 1e10;
                StreamReader reader = new StreamReader(nom);
                string l;
                string[] chaine;
                char[] delimiter = new char[2] { ' ', '\t' };
                // n counts non-blank lines in a first pass; the second pass needs it to place the
                // margin at the end.
                Int32 n = 0;
                while (true)
                {
                    l = reader.ReadLine();
                    if (l == null) break;
                    l = l.Trim();
                    if (l.Length == 0) continue;
                    chaine = l.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    if (chaine.Length != nb_colonne)
                    {
                        System.Windows.Forms.MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb_colonne.ToString());
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
                    n++;

                }
                reader.Close();
                reader.Dispose();
                Int32 index = 0;

                reader = new StreamReader(nom);
                while (true)
                {
                    l = reader.ReadLine();
                    if (l == null) break;
                    l = l.Trim();
                    if (l.Length == 0) continue;
                    chaine = l.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    if (chaine.Length != nb_colonne)
                    {
                        System.Windows.Forms.MessageBox.Show("ERREUR : le nombre de colonnes est différent de " + nb_colonne.ToString());
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
                    // index counts non-blank lines from 0, and only indices 21 to n - 21 are used.
                    // With n = 100 that is indices 21-79, 59 values; with 41 or fewer lines none
                    // qualify and the starting values are returned.
                    if (index > 20 && index < n - 20)
                    {
                        double wave = Convert.ToDouble(chaine[0]);
                        double val = Convert.ToDouble(chaine[1]);
                        if (val > vmax)
                        {
                            vmax = val;
                        }
                        if (val < vmin)
                        {
                            vmin = val;
                        }
                    }
                    index++;
                }
                reader.Close();
                reader.Dispose();
                Max = vmax;
                Min = vmin;
                return true;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc.Message);
                return false;
            }
        }


        /// <summary>
        /// Loads nom_in with LoadImage into a fresh IMAGE and header, writes the result to nom_out
        /// with writeFits32, and appends a line to txtOut. Returns false if either step reports
        /// failure or an exception is caught.
        /// </summary>
        public bool ConvertFitsToFits(string nom_in, string nom_out, ref FITS_2D header, System.Windows.Forms.TextBox txtOut)
        {
            try
            {
                FileIO iop = new FileIO();
                // p is a struct local whose fields are assigned one by one, which C# requires
                // before it can be passed by ref.
                IMAGE p;
                p.pic = null;
                p.date = null;
                p.imax = 0;
                p.jmax = 0;
                p.jd = 0.0;
                p.exposure = 0;
                p.sh = 4095;
                p.sb = 0;


                if (!this.LoadImage(nom_in, ref p, ref header))
                {
                    return false;
                }
                // The image is written as 32-bit integers with BZERO 0 and BSCALE 1, whatever
                // format it was loaded from.
                if (!this.writeFits32(nom_out, p, header))
                {
                    return false;
                }

                if (Global.LANGUE == "FR")
                {
                    txtOut.Text = txtOut.Text + "Conversion : " + nom_in + "  ->  " + nom_out + "\r\n";
                }
                else
                {
                    txtOut.Text = txtOut.Text + "Convert : " + nom_in + "  ->  " + nom_out + "\r\n";
                }

                // Moves the caret to the end and scrolls so the newest line is visible.
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                // Application.DoEvents processes pending window messages, so the text box repaints
                // before control returns to the caller on the UI thread.
                System.Windows.Forms.Application.DoEvents();

            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Erreur : " + exc.Message);
                return false;
            }
            return true;
        }


    }
}
