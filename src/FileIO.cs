/*
 * Loads astronomical images into an IMAGE buffer with a FITS_2D header, either from FITS files or
 * from camera RAW files. The FITS loaders first read the header to learn BITPIX, then hand the
 * file to the reader for that sample format. The RAW loaders pick the 32- or 64-bit libdcraw
 * wrapper from the process pointer size, decode the mosaic and fill the header from the camera
 * metadata. Most of them then debayer through cfa2rgb or cfa2rgb3, and the batch variants write a
 * FITS file and log its path in a TextBox. Failures show a French or English MessageBox, chosen by
 * Global.LANGUE, and return false.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace dalsavan
{
    partial class FileIO
    {
        public double[,] spectre;

        //Header de fichier
        string card, key, val, comment;
        bool isString;

        //Informations FITS
        public FITS header_profil;

        /******** Chargement d'une image **********/

        public void clear_header_profil()
        {
            // Resets every field of header_profil to a blank 1-D spectrum profile: 32-bit float
            // samples (BITPIX -32), one axis of zero length, and wavelength in Angstrom on axis 1.
            // The text fields become empty strings and the numeric fields become zero.
            header_profil.bitpix = -32;
            header_profil.naxis = 1;
            header_profil.naxis1 = 0;
            header_profil.naxis2 = 0;
            header_profil.crval1 = 0;
            header_profil.cdelt1 = 0;
            // Under the FITS linear axis rule, the wavelength of pixel i is crval1 + (i - crpix1)
            // * cdelt1. For example, crval1 = 6500, cdelt1 = 0.1 and crpix1 = 1 put pixel 11 at
            // 6501. With cdelt1 still 0, every pixel maps to crval1 until a caller sets the
            // dispersion.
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
            header_profil.objbmag = 0.0;
            header_profil.objvmag = 0.0;
            header_profil.sptype = "";
            header_profil.objrv = 0.0;
            header_profil.jd_mid = 0.0;
            header_profil.jd_obs = 0.0;
            header_profil.jd_hel = 0.0;
            header_profil.exptime2 = "";
        }

        
        /// <summary>
        /// Returns true only when the file exists, its header can be read and BITPIX is 16, 32, -32
        /// or -64. The pixels and header fields then come from the matching reader. The header
        /// reader reports the axis sizes too, but this method does not use them; only BITPIX picks
        /// the reader.
        /// </summary>
        public Boolean LoadImage(string nom, ref IMAGE buffer, ref FITS_2D header)
        {
            int bitpix = 0, naxis1 = 0, naxis2 = 0;
            
            // The existence check comes before any header parsing, so a missing file gives a clear
            // message rather than a failure deeper in the readers.
            if (!File.Exists(nom))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // If the header cannot be read, the method returns false with no message of its own
            // here.
            if (!this.GetFitsHeaderInfo(nom, ref bitpix, ref naxis1, ref naxis2, 1)) return false;

            // BITPIX 16 and 32 are signed integer samples, while -32 and -64 are IEEE float and
            // double samples. Each sign and size needs its own decoding routine.
            if (bitpix == 16)
            {
                //Lecture du fichier FITS 
                if (!this.readFits16(nom, ref buffer, ref header)) return false; 
            }  
            else if (bitpix == 32)
            {
                if (!this.readFits32(nom, ref buffer, ref header)) return false; 
            }       
            else if (bitpix == -32)      
            {
                if (!this.readFits32r(nom, ref buffer, ref header)) return false; 
            }       
            else if (bitpix == -64)      
            {
                if (!this.readFits64r(nom, ref buffer, ref header)) return false; 
            } 
            else
            {
                // Any other BITPIX, such as 8 or 64, falls through to here, and nothing is loaded
                // into buffer or header.
                if (Global.LANGUE == "FR") MessageBox.Show("Format de fichier FITS incompatible (BITPIX = " + bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else MessageBox.Show("FITS file format not compatible (BITPIX =  " + bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same dispatch as LoadImage, but the header is read with GetFitsHeaderInfo_extension and
        /// 16-bit data with readFits16_extension. The 32, -32 and -64 cases reuse the same readers
        /// as LoadImage.
        /// </summary>
        public Boolean LoadImageExtension(string nom, ref IMAGE buffer, ref FITS_2D header)
        {
            int bitpix = 0, naxis1 = 0, naxis2 = 0;

            if (!File.Exists(nom))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Only BITPIX from this extension-aware header read decides which reader runs. The
            // axis sizes it returns are ignored here.
            if (!this.GetFitsHeaderInfo_extension(nom, ref bitpix, ref naxis1, ref naxis2, 1)) return false;

            if (bitpix == 16)
            {
                //Lecture du fichier FITS 
                if (!this.readFits16_extension(nom, ref buffer, ref header)) return false;
            }
            else if (bitpix == 32)
            {
                if (!this.readFits32(nom, ref buffer, ref header)) return false;
            }
            else if (bitpix == -32)
            {
                if (!this.readFits32r(nom, ref buffer, ref header)) return false;
            }
            else if (bitpix == -64)
            {
                if (!this.readFits64r(nom, ref buffer, ref header)) return false;
            }
            else
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Format de fichier FITS incompatible (BITPIX = " + bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else MessageBox.Show("FITS file format not compatible (BITPIX =  " + bitpix + ")", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //Load Raw image
        public Boolean LoadImageRaw(string path, string nom, ref IMAGE buffer, ref FITS_2D header)
        {
            // nom is used as the complete file path. path is only passed on to cfa2rgb.
            if (!File.Exists(nom))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + nom + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + nom + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Both wrappers are built, but only one is used. Pointer size 4 means a 32-bit
            // process, so the 32-bit library is called; any other size calls the 64-bit one.
            LIBDCRAW.Libdcraw32 dll1 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 dll2 = new LIBDCRAW.Libdcraw64();

            LIBDCRAW.DataInfo info = new LIBDCRAW.DataInfo();
            int res = 0;

            // The value returned by getDLLVersion is not used. The call only touches the chosen
            // library before decoding.
            if (IntPtr.Size == 4)
                dll1.getDLLVersion();
            else
                dll2.getDLLVersion();

            // fileRaw2Cfa fills info with the camera metadata and hands back the undebayered pixel
            // array through buffer.pic. A negative result means the decode failed.
            if (IntPtr.Size == 4)
                res = dll1.fileRaw2Cfa(nom, ref info, out buffer.pic);
            else
                res = dll2.fileRaw2Cfa(nom, ref info, out buffer.pic);

            if (res >= 0) //OK
            {
                // imax holds the image width and jmax the height, both in pixels, taken straight
                // from the decoder.
                buffer.imax = info.width;
                buffer.jmax = info.height;

                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                // With BITPIX 16, BZERO 32768 follows the FITS convention for unsigned 16-bit data
                // stored as signed values. The stored value plus 32768 gives the sensor count.
                header.bzero = 32768;
                // Truncates the shutter time to four decimals. For example, 0.0333333 s gives
                // (int)333.333 = 333, which becomes 0.0333 s. Values are cut toward zero, not
                // rounded.
                header.exptime = ((int)(10000 * info.shutter)) / 10000.0;
                header.naxis = 2;
                header.naxis1 = info.width;
                header.naxis2 = info.height;
                header.objname = "";
                header.observer = "";
                // make and model arrive as fixed-size char arrays padded with NUL characters.
                // Trimming them keeps the padding out of the text, as in "make model, ISO=400".
                header.comment1 = new string(info.make).TrimEnd('\0') + " " + new string(info.model).TrimEnd('\0') + ", ISO=" + info.iso_speed;
                // The raw filters value is kept as decimal text in COMMENT2, so the CFA layout
                // code survives in the header.
                header.comment2 = info.filters.ToString();

                // timestamp is taken as whole seconds since 1970-01-01 00:00:00, with no time-zone
                // conversion. For example, 86400 gives 1970-01-02T00:00:00.
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds((double)info.timestamp);
                header.date_obs = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                // The end time is the start time plus the shutter duration. Fractional seconds are
                // added, but the output format drops them, so a 0.5 s exposure can show the same
                // second as DATE-OBS.
                dt = dt.AddSeconds((double)info.shutter);
                header.date_end = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                uint filters = info.filters;
                string camera = new string(info.model).TrimEnd('\0');


                //filters = 0 -> Bayer pattern
                int mode_bayer_forced = 0;
                // The model string must match one of these three names exactly, with the same
                // case, for mode_bayer_forced to be 1. Every other camera passes 0 to the debayer
                // step.
                if (camera == "EOS 5D Mark II" || camera == "EOS 60D" || camera == "EOS 600D") mode_bayer_forced = 1;

                // The header has already been filled by this point, so a CFA failure still leaves
                // the caller's header overwritten with this file's metadata.
                if (!this.cfa2rgb(path, ref buffer, filters, mode_bayer_forced, header))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Type CFA inconnu.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Unknow CFA type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                // Reached when fileRaw2Cfa returns a negative code. buffer.imax and buffer.jmax
                // are left untouched in that case.
                if (Global.LANGUE == "FR") MessageBox.Show("Impossible de lire l'image RAW " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Unable to read RAW image " + nom, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //Convert Raw image
        public Boolean LoadImageRaw2(string path, string nom_in, string nom_out, ref FITS_2D header, TextBox txtOut)
        {
            // path and nom_in are joined with no separator, so path must already end with one. For
            // example, "raw\" + "a.cr2" gives "raw\a.cr2".
            string fileInput = path + nom_in;

            if (!File.Exists(fileInput))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fileInput + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + fileInput + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The buffer is local to this method. The debayered pixels reach the caller only
            // through the FITS file written below, not through a parameter.
            IMAGE buffer = new IMAGE();
            buffer.pic = null;

            LIBDCRAW.Libdcraw32 dll1 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 dll2 = new LIBDCRAW.Libdcraw64();

            LIBDCRAW.DataInfo info = new LIBDCRAW.DataInfo();
            int res = 0;

            if (IntPtr.Size == 4)
                dll1.getDLLVersion();
            else
                dll2.getDLLVersion();

            if (IntPtr.Size == 4)
                res = dll1.fileRaw2Cfa(fileInput, ref info, out buffer.pic);
            else
                res = dll2.fileRaw2Cfa(fileInput, ref info, out buffer.pic);


            if (res >= 0) //OK
            {
                buffer.imax = info.width;
                buffer.jmax = info.height;
                // These buffer fields are reset because the buffer is new here and goes straight
                // to writeFits32. The RAW decode itself supplies only the pixels and the size.
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4096;
                buffer.sb = 0;
                buffer.date = null;

                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                header.bzero = 32768;
                header.exptime = ((int)(10000 * info.shutter)) / 10000.0;
                header.naxis = 2;
                header.naxis1 = info.width;
                header.naxis2 = info.height;
                header.objname = "";
                header.observer = "";
                header.comment1 = new string(info.make).TrimEnd('\0') + " " + new string(info.model).TrimEnd('\0') + ", ISO=" + info.iso_speed;
                header.comment2 = info.filters.ToString();

                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds((double)info.timestamp);
                header.date_obs = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                dt = dt.AddSeconds((double)info.shutter);
                header.date_end = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                uint filters = info.filters;
                string camera = new string(info.model).TrimEnd('\0');


                //filters = 0 -> Bayer pattern
                int mode_bayer_forced = 0;
                if (camera == "EOS 5D Mark II" || camera == "EOS 60D" || camera == "EOS 600D") mode_bayer_forced = 1;

                // cfa2rgb receives the same path used for the input and output files, together
                // with the header filled above.
                if (!this.cfa2rgb(path, ref buffer, filters, mode_bayer_forced, header))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Type CFA inconnu.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Unknow CFA type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The output name is path + nom_out + Global.FITS, again with no separator added,
                // so nom_out is a bare name inside path.
                string fileOut = path + nom_out + Global.FITS;
                // If writing fails, the method returns false and shows no message of its own here.
                if (!this.writeFits32(fileOut, buffer, header))
                {
                    return false;
                }
                else
                {
                    // Both language branches append the same arrow line, so the log text is the
                    // same in French and English.
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    else
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    // Moving the caret to the end and scrolling keeps the newest line visible.
                    // DoEvents lets the form repaint between files when this is called in a loop
                    // on the UI thread.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Impossible de lire l'image RAW " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Unable to read RAW image " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //Convert Raw image
        public Boolean LoadImageRaw3(string path, string nom_in, string nom_out, ref FITS_2D header, System.Windows.Forms.TextBox txtOut)
        {
            // Unlike LoadImageRaw2, nom_in is already the full input path, so path is used only
            // for cfa2rgb and the output file.
            string fileInput = nom_in;

            if (!File.Exists(fileInput))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fileInput + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + fileInput + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // This is a fresh local buffer, as in LoadImageRaw2. Only the written FITS file and
            // the ref header carry results back to the caller.
            IMAGE buffer = new IMAGE();
            buffer.pic = null;

            LIBDCRAW.Libdcraw32 dll1 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 dll2 = new LIBDCRAW.Libdcraw64();

            LIBDCRAW.DataInfo info = new LIBDCRAW.DataInfo();
            int res = 0;

            if (IntPtr.Size == 4)
                dll1.getDLLVersion();
            else
                dll2.getDLLVersion();

            if (IntPtr.Size == 4)
                res = dll1.fileRaw2Cfa(fileInput, ref info, out buffer.pic);
            else
                res = dll2.fileRaw2Cfa(fileInput, ref info, out buffer.pic);

            if (res >= 0) //OK
            {
                buffer.imax = info.width;
                buffer.jmax = info.height;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4096;
                buffer.sb = 0;
                buffer.date = null;

                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                header.bzero = 32768;
                header.exptime = ((int)(10000 * info.shutter)) / 10000.0;
                header.naxis = 2;
                header.naxis1 = info.width;
                header.naxis2 = info.height;
                header.objname = "";
                header.observer = "";
                header.comment1 = new string(info.make).TrimEnd('\0') + " " + new string(info.model).TrimEnd('\0') + ", ISO=" + info.iso_speed;
                header.comment2 = info.filters.ToString();

                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds((double)info.timestamp);
                header.date_obs = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                dt = dt.AddSeconds((double)info.shutter);
                header.date_end = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                uint filters = info.filters;
                string camera = new string(info.model).TrimEnd('\0');

                //filters = 0 -> Bayer pattern
                int mode_bayer_forced = 0;
                if (camera == "EOS 5D Mark II" || camera == "EOS 60D" || camera == "EOS 600D") mode_bayer_forced = 1;

                // The debayer step runs before writing. On a CFA failure, no output file is
                // created, but the header has already been changed.
                if (!this.cfa2rgb(path, ref buffer, filters, mode_bayer_forced, header))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Type CFA inconnu.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Unknow CFA type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The output goes to path even though the input may sit in another folder, because
                // nom_in carries its own directory.
                string fileOut = path + nom_out + Global.FITS;
                if (!this.writeFits32(fileOut, buffer, header))
                {
                    return false;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    else
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Impossible de lire l'image RAW " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Unable to read RAW image " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        //Convert Raw image (Multi-Frames)
        public Boolean LoadImageRaw4(string path, string nom_in, string nom_out, int index, ref FITS_2D header, TextBox txtOut)
        {
            // As in LoadImageRaw3, nom_in is the complete input path.
            string fileInput = nom_in;

            if (!File.Exists(fileInput))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fileInput + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + fileInput + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The buffer is local and is filled here, but this method writes no file itself.
            IMAGE buffer = new IMAGE();
            buffer.pic = null;

            LIBDCRAW.Libdcraw32 dll1 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 dll2 = new LIBDCRAW.Libdcraw64();

            LIBDCRAW.DataInfo info = new LIBDCRAW.DataInfo();
            int res = 0;

            if (IntPtr.Size == 4)
                dll1.getDLLVersion();
            else
                dll2.getDLLVersion();

            if (IntPtr.Size == 4)
                res = dll1.fileRaw2Cfa(fileInput, ref info, out buffer.pic);
            else
                res = dll2.fileRaw2Cfa(fileInput, ref info, out buffer.pic);


            if (res >= 0) //OK
            {
                buffer.imax = info.width;
                buffer.jmax = info.height;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4096;
                buffer.sb = 0;
                buffer.date = null;

                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                header.bzero = 32768;
                header.exptime = ((int)(10000 * info.shutter)) / 10000.0;
                header.naxis = 2;
                header.naxis1 = info.width;
                header.naxis2 = info.height;
                header.objname = "";
                header.observer = "";
                header.comment1 = new string(info.make).TrimEnd('\0') + " " + new string(info.model).TrimEnd('\0') + ", ISO=" + info.iso_speed;
                header.comment2 = info.filters.ToString();

                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds((double)info.timestamp);
                header.date_obs = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                dt = dt.AddSeconds((double)info.shutter);
                header.date_end = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                uint filters = info.filters;
                string camera = new string(info.model).TrimEnd('\0');


                //filters = 0 -> Bayer pattern
                int mode_bayer_forced = 0;
                if (camera == "EOS 5D Mark II" || camera == "EOS 60D" || camera == "EOS 600D") mode_bayer_forced = 1;

                // Unlike the other RAW converters, this one passes the output name, the index and
                // the log TextBox to cfa2rgb3. Writing and logging are therefore left to that
                // call. This method only maps a false result to the CFA error message.
                if (!this.cfa2rgb3(path, nom_out, index, ref buffer, filters, mode_bayer_forced, header, txtOut))
                {
                    if (Global.LANGUE == "FR") MessageBox.Show("Type CFA inconnu.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else MessageBox.Show("Unknow CFA type.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Impossible de lire l'image RAW " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Unable to read RAW image " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //Convert Raw image (No debayering)
        public Boolean LoadImageRaw5(string path, string nom_in, string nom_out, ref FITS_2D header, System.Windows.Forms.TextBox txtOut)
        {
            // Same decode as LoadImageRaw3, but the mosaic is written without debayering. The FITS
            // file keeps one sensor value per pixel at full width and height.
            string fileInput = nom_in;

            if (!File.Exists(fileInput))
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Le fichier " + fileInput + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("File " + fileInput + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            IMAGE buffer = new IMAGE();
            buffer.pic = null;

            LIBDCRAW.Libdcraw32 dll1 = new LIBDCRAW.Libdcraw32();
            LIBDCRAW.Libdcraw64 dll2 = new LIBDCRAW.Libdcraw64();

            LIBDCRAW.DataInfo info = new LIBDCRAW.DataInfo();
            int res = 0;

            if (IntPtr.Size == 4)
                dll1.getDLLVersion();
            else
                dll2.getDLLVersion();

            //charge en raw/cfa
            if (IntPtr.Size == 4)
                res = dll1.fileRaw2Cfa(fileInput, ref info, out buffer.pic);
            else
                res = dll2.fileRaw2Cfa(fileInput, ref info, out buffer.pic);

            // No camera model check or filters handling happens on this path. The layout code is
            // still recorded in COMMENT2 below, so a later debayer step can read it from the file.
            if (res >= 0) //OK
            {
                buffer.imax = info.width;
                buffer.jmax = info.height;
                buffer.jd = 0;
                buffer.exposure = 0;
                buffer.sh = 4096;
                buffer.sb = 0;
                buffer.date = null;

                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1;
                header.bzero = 32768;
                header.exptime = ((int)(10000 * info.shutter)) / 10000.0;
                header.naxis = 2;
                header.naxis1 = info.width;
                header.naxis2 = info.height;
                header.objname = "";
                header.observer = "";
                header.comment1 = new string(info.make).TrimEnd('\0') + " " + new string(info.model).TrimEnd('\0') + ", ISO=" + info.iso_speed;
                header.comment2 = info.filters.ToString();

                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds((double)info.timestamp);
                header.date_obs = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                dt = dt.AddSeconds((double)info.shutter);
                header.date_end = dt.ToString("yyyy-MM-ddTHH:mm:ss");

                // The undebayered CFA data in buffer.pic goes straight to writeFits32 with the
                // header filled above. There is no CFA error case here; only a decode or write
                // failure returns false.
                string fileOut = path + nom_out + Global.FITS;
                if (!this.writeFits32(fileOut, buffer, header))
                {
                    return false;
                }
                else
                {
                    if (Global.LANGUE == "FR")
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    else
                        txtOut.Text += "---> " + fileOut + System.Environment.NewLine;
                    // As in the other converters, the log scrolls to the newest line, and DoEvents
                    // keeps the window responsive during batch runs.
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else
            {
                if (Global.LANGUE == "FR") MessageBox.Show("Impossible de lire l'image RAW " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else MessageBox.Show("Unable to read RAW image " + fileInput, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }



    }
}
