/*
 * Turns SER video frames into FITS images, and demosaics single-plane color filter array images
 * into red, green and blue estimates. cfa2rgb2 and cfa2rgb3 run the same 2x2-block interpolation.
 * The first leaves a combined image in the caller's buffer, and the second also writes each color
 * plane to its own file. readSER, readSERInfo and readSERFrame each parse the same fixed SER
 * header, then check frame size with isValidFrameSize before reading pixels. Read frames are
 * mirrored with Mirrorx and saved through writeFits32. All methods report through the txtOut log
 * box and pick French or English text from Global.LANGUE; readSER also stops early when
 * Form1.StopPgm is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    partial class FileIO
    {

        /// <summary>
        /// Demosaics buffer.pic in place and returns false only for an unrecognized matrice code.
        /// Every 2x2 block gets a red value, a doubled green value and a blue value interpolated
        /// from the original mosaic. These three are then summed into one value per pixel, written
        /// back into buffer.pic.
        /// </summary>
        public bool cfa2rgb2(string path, ref IMAGE buffer, uint matrice, int mode, FITS_2D header)
        {


            // n = 3 sets a 3x3 neighbourhood around each block's anchor pixel, and n - 1 = 2 is
            // the step between blocks in both directions.
            int n = 3;
            int m1, m2;

            // Each recognized code picks the first anchor column m1 and row m2. Only the
            // 0xB4B4B4B4 code also depends on mode. Any other code returns false before buffer is
            // touched.
            if (matrice == 0x94949494u)
            {
                m1 = 2;
                m2 = 3;
            }
            else if (matrice == 0xB4B4B4B4u)
            {
                if (mode == 1)
                {
                    m1 = 2;
                    m2 = 2;
                }
                else
                {
                    m1 = 2;
                    m2 = 3;
                }

            }
            else if (matrice == 0x61616161u)
            {
                m1 = 2;
                m2 = 3;
            }
            else if (matrice == 0x1E1E1E1Eu)
            {
                m1 = 3;
                m2 = 2;
            }

            else if (matrice == 0x16161616u)
            {
                m1 = 3;
                m2 = 2;
            }
            else
                return false;




            int size = n;
            int nbPx = size * size;

            int taille = buffer.imax * buffer.jmax;

            // The three planes start at zero. Pixels never covered by a block, such as column 0
            // when m1 is 2 or the last row and column, stay 0 in every plane.
            int[] temp = new int[taille];
            int[] temp2 = new int[taille];
            int[] temp3 = new int[taille];


            int[] offsets = new int[nbPx];
            double[] val = new double[nbPx];

            // offsets[dx + dy*3] = (1 - dy)*imax + dx - 1 gives the flat distance from the centre
            // to each 3x3 neighbour. With imax = 10 the table is [9, 10, 11, -1, 0, 1, -11, -10,
            // -9]. Entries 1, 3, 5 and 7 are the four orthogonal neighbours, and 0, 2, 6 and 8 are
            // the diagonals.
            int half = size / 2;
            int deltaX, deltaY;
            for (deltaX = 0; deltaX < size; deltaX++)
            {
                for (deltaY = 0; deltaY < size; deltaY++)
                    offsets[deltaX + deltaY * size] = (half - deltaY) * buffer.imax + deltaX - half;
            }


            int y, lineOffset, lineIndex, x, i;
            double re, gr, gb, r0, gr0, b0, r00, gr1, gb0, r1, gr2, b1;
            // m2 is at least 2, so reads reaching two rows back (y - 2) stay inside the array. The
            // bound jmax - 1 keeps row y + 1 readable.
            for (y = m2; y < buffer.jmax - half; y = y + 2)
            {

                // compute the line offset and the index of the first "x"
                lineOffset = y * buffer.imax;
                // Since half is 1, this is y*imax + m1, the flat index of pixel (x, y). It moves
                // in step with x below.
                lineIndex = lineOffset + half + m1 - 1;

                x = m1;
                // Like the row bound, imax - 1 keeps column x + 1 in range, and m1 of at least 2
                // keeps column x - 2 at or above zero.
                while (x < buffer.imax - half)
                {

                    // extract the contribution of each pixel needed for demosaicing
                    for (i = 0; i < nbPx; i++)
                        val[i] = buffer.pic[lineIndex + offsets[i]];

                    // The anchor pixel is taken as a red site. Its green estimate is the mean of
                    // its four orthogonal neighbours, and its blue estimate is the mean of its
                    // four diagonals.
                    re = val[4];
                    gr = (val[1] + val[3] + val[5] + val[7]) / 4.0;
                    gb = (val[0] + val[2] + val[6] + val[8]) / 4.0;

                    // Adding 0.5 before the int cast rounds non-negative values half up. Green is
                    // stored doubled. Example: anchor 100, orthogonal neighbours 50, 60, 70, 80
                    // and diagonals 10, 20, 30, 40 give 100, 130 and 25.
                    temp[lineIndex] = (int)(re + 0.5);
                    temp2[lineIndex] = (int)((2 * gr) + 0.5);
                    temp3[lineIndex] = (int)((gb ) + 0.5);

                    // Pixel (x-1, y), left of the anchor: red is the mean of the red sites at x-2
                    // and x on the same row. Green is the pixel itself, and blue is the mean of
                    // the pixels directly above and below it.
                    r0 = (buffer.pic[lineIndex + offsets[3] - 1] + val[4]) / 2.0;
                    gr0 = val[3];
                    b0 = (val[0] + val[6]) / 2.0;

                    temp[lineIndex - 1] = (int)((r0) + 0.5);
                    temp2[lineIndex - 1] = (int)(2 * gr0 + 0.5);
                    temp3[lineIndex - 1] = (int)(b0 + 0.5);

                    // Pixel (x, y-1): red is the mean of column x at rows y and y-2. Green is the
                    // pixel itself, and blue is the mean of its left and right neighbours.
                    r00 = (val[4] + buffer.pic[lineIndex + offsets[7] - buffer.imax]) / 2.0;
                    gr1 = val[7];
                    gb0 = (val[6] + val[8]) / 2.0;

                    temp[lineIndex - buffer.imax] = (int)((r00) + 0.5);
                    temp2[lineIndex - buffer.imax] = (int)((2 * gr1) + 0.5);
                    temp3[lineIndex - buffer.imax] = (int)(gb0 + 0.5);

                    // Pixel (x-1, y-1): red is the mean of the four red sites at its corners,
                    // (x-2, y), (x, y), (x-2, y-2) and (x, y-2). Green is the mean of its four
                    // orthogonal neighbours, and blue is the pixel itself.
                    r1 = (buffer.pic[lineIndex + offsets[3] - 1] + val[4] + buffer.pic[lineIndex + offsets[6] - buffer.imax - 1] + buffer.pic[lineIndex + offsets[7] - buffer.imax]) / 4.0;
                    gr2 = (val[3] + buffer.pic[lineIndex + offsets[6] - 1] + val[7] + buffer.pic[lineIndex + offsets[6] - buffer.imax]) / 4.0;
                    b1 = val[6];

                    temp[lineIndex - buffer.imax - 1] = (int)((r1) + 0.5);
                    temp2[lineIndex - buffer.imax - 1] = (int)(2 * gr2 + 0.5);
                    temp3[lineIndex - buffer.imax - 1] = (int)((b1) + 0.5);


                    // Moving by 2 in x, while rows also move by 2, makes the 2x2 blocks tile the
                    // image without overlap. Each output pixel is written by exactly one block.
                    x += n-1;
                    lineIndex += n-1;
                }
            }



            // This step must come after the whole interpolation. The loop above only read
            // buffer.pic, so replacing pixels earlier would feed changed values into neighbouring
            // blocks. With the example above, the sum is 100 + 130 + 25 = 255.
            int index = 0;
            int col, row;
            for (row = 0; row < buffer.jmax; row++)
            {

                for (col = 0; col < buffer.imax; col++)
                {
                    buffer.pic[index] = (temp[index]  + temp2[index] + temp3[index] );
                        
                    index++;
                }
            }


            return true;
        }


        /// <summary>
        /// Runs the same interpolation as cfa2rgb2, then saves the red, doubled-green and blue
        /// planes as three 16-bit FITS files. Afterwards buffer holds the summed image. A failed
        /// write returns false at once and leaves buffer holding the plane copied last.
        /// </summary>
        public bool cfa2rgb3(string path, string nom_out, int index, ref IMAGE buffer, uint matrice, int mode, FITS_2D header, TextBox txtOut)
        {

            int n = 3;
            int m1, m2;

            // The code table and its fallback match cfa2rgb2. An unknown code returns false before
            // any file is written.
            if (matrice == 0x94949494u)
            {
                m1 = 2;
                m2 = 3;
            }
            else if (matrice == 0xB4B4B4B4u)
            {
                if (mode == 1)
                {
                    m1 = 2;
                    m2 = 2;
                }
                else
                {
                    m1 = 2;
                    m2 = 3;
                }

            }
            else if (matrice == 0x61616161u)
            {
                m1 = 2;
                m2 = 3;
            }
            else if (matrice == 0x1E1E1E1Eu)
            {
                m1 = 3;
                m2 = 2;
            }

            else if (matrice == 0x16161616u)
            {
                m1 = 3;
                m2 = 2;
            }
            else
                return false;




            int size = n;
            int nbPx = size * size;

            int taille = buffer.imax * buffer.jmax;

            int[] temp = new int[taille];
            int[] temp2 = new int[taille];
            int[] temp3 = new int[taille];
            

            

            int[] offsets = new int[nbPx];
            double[] val = new double[nbPx];

            int half = size / 2;
            int deltaX, deltaY;
            for (deltaX = 0; deltaX < size; deltaX++)
            {
                for (deltaY = 0; deltaY < size; deltaY++)
                    offsets[deltaX + deltaY * size] = (half - deltaY) * buffer.imax + deltaX - half;
            }


            int y, lineOffset, lineIndex, x, i;
            double re, gr, gb, r0, gr0, b0, r00, gr1, gb0, r1, gr2, b1;
            for (y = m2; y < buffer.jmax - half; y = y + 2)
            {

                // compute the line offset and the index of the first "x"
                lineOffset = y * buffer.imax;
                lineIndex = lineOffset + half + m1 - 1;
                x = m1;
                while (x < buffer.imax - half)
                {

                    // extract the contribution of each pixel needed for demosaicing
                    for (i = 0; i < nbPx; i++)
                        val[i] = buffer.pic[lineIndex + offsets[i]];

                    re = val[4];
                    gr = (val[1] + val[3] + val[5] + val[7]) / 4.0;
                    gb = (val[0] + val[2] + val[6] + val[8]) / 4.0;

                    temp[lineIndex] = (int)(re + 0.5);
                    temp2[lineIndex] = (int)((2 * gr) + 0.5);
                    temp3[lineIndex] = (int)((gb) + 0.5);

                    r0 = (buffer.pic[lineIndex + offsets[3] - 1] + val[4]) / 2.0;
                    gr0 = val[3];
                    b0 = (val[0] + val[6]) / 2.0;

                    temp[lineIndex - 1] = (int)((r0) + 0.5);
                    temp2[lineIndex - 1] = (int)(2 * gr0 + 0.5);
                    temp3[lineIndex - 1] = (int)(b0 + 0.5);

                    r00 = (val[4] + buffer.pic[lineIndex + offsets[7] - buffer.imax]) / 2.0;
                    gr1 = val[7];
                    gb0 = (val[6] + val[8]) / 2.0;

                    temp[lineIndex - buffer.imax] = (int)((r00) + 0.5);
                    temp2[lineIndex - buffer.imax] = (int)((2 * gr1) + 0.5);
                    temp3[lineIndex - buffer.imax] = (int)(gb0 + 0.5);

                    r1 = (buffer.pic[lineIndex + offsets[3] - 1] + val[4] + buffer.pic[lineIndex + offsets[6] - buffer.imax - 1] + buffer.pic[lineIndex + offsets[7] - buffer.imax]) / 4.0;
                    gr2 = (val[3] + buffer.pic[lineIndex + offsets[6] - 1] + val[7] + buffer.pic[lineIndex + offsets[6] - buffer.imax]) / 4.0;
                    b1 = val[6];

                    temp[lineIndex - buffer.imax - 1] = (int)((r1) + 0.5);
                    temp2[lineIndex - buffer.imax - 1] = (int)(2 * gr2 + 0.5);
                    temp3[lineIndex - buffer.imax - 1] = (int)((b1) + 0.5);

                    // A step of 2 here equals n - 1 in cfa2rgb2, so both methods visit the same
                    // blocks.
                    x += 2;
                    lineIndex += 2;


                }
            }



            // buffer.pic serves as the staging area for each plane because writeFits16 takes an
            // IMAGE. From here on the caller's mosaic pixels are gone.
            int row,col;
            int count = 0;
            
            // les rouges
            for (row = 0; row < buffer.jmax; row++)
            {
                for (col = 0; col < buffer.imax; col++)
                {
                    buffer.pic[count] = temp[count];
                    count++;
                }
            }
            // Output names join path, nom_out, a plane letter with a dash, index and Global.FITS.
            // For example, nom_out "img" with index 5 gives "imgR-5" in path.
            string path_out = path + nom_out + "R-" + index.ToString() + Global.FITS;
            // If this write fails, the green and blue files are not written and buffer keeps the
            // red plane.
            if (!writeFits16(path_out, buffer, header, false))
                return false;
            // Each log update appends a line, moves the caret to the end, scrolls to it and pumps
            // messages so the window repaints during long work.
            txtOut.Text = txtOut.Text + "--->" + path_out + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();
            
            
            // les verts
            count = 0;
            for (row = 0; row < buffer.jmax; row++)
            {
                for (col = 0; col < buffer.imax; col++)
                {
                    // The green file holds twice the interpolated green value, as stored in temp2.
                    buffer.pic[count] = temp2[count];
                    count++;
                }
            }
            path_out = path + nom_out + "G-" + index.ToString() + Global.FITS;
            if (!writeFits16(path_out, buffer, header, false))
                return false;
            txtOut.Text = txtOut.Text + "--->" + path_out + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();




            // les bleus
            count = 0;
            for (row = 0; row < buffer.jmax; row++)
            {
                for (col = 0; col < buffer.imax; col++)
                {
                    buffer.pic[count] = temp3[count];
                    count++;
                }
            }
            path_out = path + nom_out + "B-" + index.ToString() + Global.FITS;
            if (!writeFits16(path_out, buffer, header, false))
                return false;
            txtOut.Text = txtOut.Text + "--->" + path_out + "\r\n";
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();


            // The caller gets the same combined image as from cfa2rgb2 through the ref buffer.
            count = 0;
            for (row = 0; row < buffer.jmax; row++)
            {
                for (col = 0; col < buffer.imax; col++)
                {
                    
                        buffer.pic[count] = temp[count] + temp2[count] + temp3[count];
                    count++;
                }
            }
            
            return true;

        }

        
        /// <summary>
        /// Extracts every entry of the archive at path_in + name_in into the folder path_in,
        /// logging each extracted name. It returns false, after a message box, when the file is
        /// missing or extraction throws.
        /// </summary>
        public bool unzip(string path_in, string name_in,TextBox txtOut)
        {
            try
            {
                string zipPath = path_in + name_in;
                // A missing archive is reported and returns false without raising an exception.
                if (!File.Exists(zipPath))
                {
                    if (Global.LANGUE == "FR")
                        MessageBox.Show("Le fichier " + zipPath + " est introuvable.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("File " + zipPath + " not found.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // ReadCentralDir returns the entry list from the archive's central directory, and
                // the loop extracts the entries in that order.
                System.IO.Compression.ZipStorer zip = System.IO.Compression.ZipStorer.Open(zipPath, FileAccess.Read);
                List<System.IO.Compression.ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                string name;
                foreach (System.IO.Compression.ZipStorer.ZipFileEntry entry in dir)
                {
                    // Path.GetFileName drops any folder part of the entry name. All files
                    // therefore land directly in path_in, and entries with the same file name in
                    // different folders map to the same target path.
                    name = Path.Combine(path_in, Path.GetFileName(entry.FilenameInZip));
                    zip.ExtractFile(entry, name);
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Extraction de : " + name.ToString() + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Extract " + name.ToString() + "\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }
                zip.Close();
                return true;

            }
            catch (InvalidDataException)
            {
                // Reached when the archive data is rejected as invalid. Every other exception goes
                // to the generic handler below.
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Fichier Zip invalide ou non supporté.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Invalid or not supported Zip file.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("Erreur lors du traitement du fichier source.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Error while processing source file.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        /// <summary>
        /// Converts SER frames deb..fin into numbered FITS files. Each output is the average of up
        /// to sav consecutive frames, mirrored and optionally cropped. It returns false on user
        /// stop, crop or write failure, or an IOException, and true once the whole range is
        /// written.
        /// </summary>
        public bool readSER(string path, string nom_in, string nom_out,bool flag_crop,int x1,int y1,int x2, int y2,int start,int end,int step, bool flag_zone, ref FITS_2D header, TextBox txtOut)
        {
            IMAGE image=new IMAGE();
            byte[] longs = null;


            bool result = true;
            BinaryReader br = null;
            image.pic = null;

            Processing traitement = new Processing();

            // nom_in is given without extension, and ".ser" is appended here.
            string path_in=path+ nom_in+ ".ser";

            
            try
            {
                br = new BinaryReader(new FileStream(path_in, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                // The header is read field by field: a 14-byte identifier, seven 4-byte integers,
                // three 40-byte text fields and two 8-byte dates, 178 bytes in all. Every field is
                // consumed in order so the stream ends at byte 178, where the first frame's pixels
                // start.
                longs = br.ReadBytes(14);
                string[] chaine = ByteArrayToStrings(longs, 14);
                string tmp = chaine[0];

                // fileID
                longs = br.ReadBytes(4);
                // LuID
                longs = br.ReadBytes(4);
                int luid = BitConverter.ToInt32(longs, 0);

                // couleur
                longs = br.ReadBytes(4);
                int couleur = BitConverter.ToInt32(longs, 0);

                // width
                longs = br.ReadBytes(4);
                // width is also kept in its own variable because Crop changes image.imax. That
                // saved value is what restores the full size after each output.
                int width = BitConverter.ToInt32(longs, 0);
                header.naxis1 = image.imax = width;


                // height
                longs = br.ReadBytes(4);
                int height = BitConverter.ToInt32(longs, 0);
                header.naxis2 = image.jmax = height;

                // bitperpixel
                longs = br.ReadBytes(4);
                int bitperpixel = BitConverter.ToInt32(longs, 0);


                // frames
                longs = br.ReadBytes(4);
                int frames = BitConverter.ToInt32(longs, 0);

                // observer
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // telescope
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // instrument
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // begin date
                longs = br.ReadBytes(8);
                long tdeb = BitConverter.ToInt64(longs, 0);

                // end date
                longs = br.ReadBytes(8);
                long tfin = BitConverter.ToInt64(longs, 0);

                // The frame must have positive dimensions and fit in the bytes left after the
                // header. For example, 640 x 480 at 16 bits needs 614400 bytes. A failed check
                // throws an IOException, which the catch below turns into a message and a false
                // result. This checks room for one frame only.
                if (!isValidFrameSize(width, height, bitperpixel, br.BaseStream.Length - br.BaseStream.Position))
                    throw new IOException(Global.LANGUE == "FR" ? "Taille d'image invalide." : "Invalid image size.");

                txtOut.Text = txtOut.Text + path_in + "\r\n";
                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Taille : " + image.imax.ToString() + " X " + image.jmax.ToString() + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Size: " + image.imax.ToString() + " X " + image.jmax.ToString() + "\r\n";

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Nombre de trames : " + frames.ToString() + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Number of frames: " + frames.ToString() + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();

                // valeurs par defaut
                image.jd = 0.0;
                image.exposure = 0.0;
                // A depth above 8 bits per pixel is read as two bytes per pixel, any other as one
                // byte per pixel.
                image.sh = 4096;
                image.sb = 0;
                image.date = null;

                // header info
                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1.0;
                header.bzero = 0.0;
                header.exptime = 0.0;
                header.naxis = 2;

                // Sized once for a full frame and reused for every output, except after a crop,
                // which reallocates it below.
                image.pic = new int[image.imax * image.jmax];



                int deb, fin, sav, trame, i;

                // Frames are numbered from 1. By default every frame is written on its own.
                deb = 1;
                fin = frames;
                sav = 1;

                // With flag_zone, start and end bound the range. step is both the number of frames
                // averaged per output and the stride between outputs.
                if (flag_zone)
                {
                    deb = start;
                    fin = end;
                    sav = step;
                }


                // Depths above 8 bits take two bytes per pixel, matching the size rule in
                // isValidFrameSize.
                if (bitperpixel > 8)
                {
                    int taille = image.imax * image.jmax;
                    byte[] bytes = new byte[2 * taille];
                    byte[] bytes2 = new byte[2];
                    
                    // lecture des premieres trames sans les sauver
                    for (trame = 1; trame < deb; trame++)
                    {
                        // Runs deb - 1 times. Reading is the only way the stream advances, so
                        // frames before deb are read and discarded.
                        br.Read(bytes, 0, 2 * taille);
                    }


                    // Output files are numbered 1, 2, 3... in write order, whatever frame numbers
                    // they come from.
                    int sav_no = 1;


                    for (trame = deb; trame <= fin; trame++)
                    {

                        // The stop flag is polled once per output. On a stop, files already
                        // written stay on disk.
                        Application.DoEvents();
                        if (Form1.StopPgm)
                        {
                            if (Global.LANGUE == "FR")
                                txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                            else
                                txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            if (br != null)
                                br.Close();
                            return false;
                        }


                        // The sum must be cleared because image.pic carries the previous output's
                        // averaged pixels.
                        for (i = 0; i < taille; i++)
                        {
                            image.pic[i] = 0;
                        }
                        // Sums up to sav frames. The break stops summing at the last frame in the
                        // file, and nb counts the frames actually summed for the division below.
                        int nb = 0;
                        for (int k = 1; k <= sav; k++)
                        {
                            if ((trame + k - 1) > frames)
                                break;
                            // Each read continues from the current stream position, so frames are
                            // taken strictly in file order.
                            br.Read(bytes, 0, 2 * taille);
                            nb++;
                            for (i = 0; i < taille; i++)
                            {
                                // Bytes are copied low byte first. On a little-endian host, pair
                                // 0x34, 0x12 gives 0x1234, which is 4660.
                                int j = i + i;
                                bytes2[1] = bytes[j + 1];
                                bytes2[0] = bytes[j];
                                UInt16 mono = BitConverter.ToUInt16(bytes2, 0);
                                // Each pixel is at most 65535, so an int sum holds about 32768
                                // frames before it could overflow.
                                image.pic[i] += (int)mono;
                            }
                        }

                        // moyenne
                        for (i = 0; i < taille; i++)
                        {
                            // Integer division truncates: a sum of 21 over 2 frames gives 10. When
                            // nb is 0 because trame is already past the last frame, the sum is 0
                            // and stays 0 after dividing by sav.
                            image.pic[i] = image.pic[i] / (nb > 0 ? nb : sav);
                        }



                        // With nom_out "f" the outputs are named "f1", "f2" and so on, followed by
                        // Global.FITS, in folder path.
                        string path_out = path + nom_out + sav_no.ToString() + Global.FITS;
                        txtOut.Text = txtOut.Text + "---> " + path_out + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                       
                        // Mirroring runs before cropping, so x1, y1, x2 and y2 refer to the
                        // mirrored frame.
                        traitement.Mirrorx(image);

                        // A failed crop returns false. The finally block still closes the reader.
                        if ((flag_crop) && (!traitement.Crop(ref image, x1, y1, x2, y2)))
                            return false;

                        if (!writeFits32(path_out, image, header))
                            return false;
                        sav_no++;


                        // Crop replaces image through ref with a smaller picture. The next pass
                        // sums taille full-frame pixels, so it needs the full dimensions and array
                        // back.
                        if (flag_crop)
                        {
                            image.imax = width;
                            image.jmax = height;
                            image.pic = new int[image.imax * image.jmax];
                        }

                        // Together with the loop's increment, this moves trame forward by sav.
                        // With deb 1, fin 10, sav 3 and 10 frames, outputs start at frames 1, 4, 7
                        // and 10, and the last one averages only frame 10.
                        trame = trame + sav - 1;
                    }
                }
                else
                {
                    
                    // In this branch the stop flag is polled once, before any frame is read.
                    Application.DoEvents();
                    if (Form1.StopPgm)
                    {
                        if (Global.LANGUE == "FR")
                            txtOut.Text = txtOut.Text + "Arrêt utilisateur." + Environment.NewLine;
                        else
                            txtOut.Text = txtOut.Text + "User stop." + Environment.NewLine;
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (br != null)
                            br.Close();
                        return false;
                    }

                    // One byte per pixel for depths of 8 bits or less.
                    int taille = image.imax * image.jmax;

                    byte[] ichar = new byte[taille];
                    byte[] bytes2 = new byte[2];

                    // lecture des premieres trames sans les sauver
                    for (trame = 1; trame < deb; trame++)
                    {
                        // Discards the deb - 1 frames before the range, one byte per pixel.
                        br.Read(ichar, 0, taille);
                    }


                    int sav_no = 1;

                    

                    for (trame = deb; trame <= fin; trame++)
                    {

                        for (i = 0; i < taille; i++)
                        {
                            image.pic[i] = 0;
                        }
                        int nb = 0;
                        for (int k = 1; k <= sav; k++)
                        {
                            if ((trame + k - 1) > frames)
                                break;
                            br.Read(ichar, 0, taille);
                            nb++;
                            for (i = 0; i < taille; i++)
                            {
                               
                                // The high byte is forced to 0, so each pixel becomes its byte
                                // value, from 0 to 255.
                                bytes2[1] = 0;
                                bytes2[0] = ichar[i];
                                UInt16 mono = BitConverter.ToUInt16(bytes2, 0);
                                image.pic[i] += (int)mono;
                            }
                        }
                        // moyenne
                        for (i = 0; i < taille; i++)
                        {
                            // Same truncating average and zero case as in the 16-bit branch.
                            image.pic[i] = image.pic[i] / (nb > 0 ? nb : sav);
                        }



                        string path_out = path + nom_out + sav_no.ToString() + Global.FITS;
                       
                        
                        txtOut.Text = txtOut.Text + "---> " + path_out + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        
                        // Same mirror, crop, write and restore order as in the 16-bit branch.
                        traitement.Mirrorx(image);

                        if ((flag_crop) && (!traitement.Crop(ref image, x1, y1, x2, y2)))
                            return false;

                        if (!writeFits32(path_out, image, header))
                            return false;
                        sav_no++;


                        if (flag_crop)
                        {
                            image.imax = width;
                            image.jmax = height;
                            image.pic = new int[image.imax * image.jmax];
                        }
                        trame = trame + sav - 1;
                    }
                }

                // Logged only after every output in the range has been written.
                txtOut.Text = txtOut.Text + "OK.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


            }
            catch (IOException e)
            {
                // Only IOException and its subclasses, such as a missing file, are caught here.
                // Other exception types propagate to the caller.
                if (Global.LANGUE == "FR")
                    MessageBox.Show("L'erreur suivante s'est produite : " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Error: " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                result = false;

            }
            finally
            {
                // Runs on every exit, including the early returns inside the try, so the file is
                // always released.
                if (br != null)
                    br.Close();
            }





            return result;
        }


        /// <summary>
        /// Reads only the SER header and logs the path, frame size and frame count. No pixels are
        /// read and no size check runs. It returns false only when an IOException occurs.
        /// </summary>
        public bool readSERInfo(string path, string nom_in, TextBox txtOut)
        {
            byte[] longs = null;



            bool result = true;
            BinaryReader br = null;

            string path_in = path + nom_in + ".ser";


            try
            {
                br = new BinaryReader(new FileStream(path_in, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                longs = br.ReadBytes(14);
                string[] chaine = ByteArrayToStrings(longs, 14);
                string tmp = chaine[0];

                // fileID
                longs = br.ReadBytes(4);
                // LuID
                longs = br.ReadBytes(4);
                int luid = BitConverter.ToInt32(longs, 0);

                // couleur
                longs = br.ReadBytes(4);
                int couleur = BitConverter.ToInt32(longs, 0);

                // width
                longs = br.ReadBytes(4);
                // Width and height are only displayed here and do not fill any header.
                int width = BitConverter.ToInt32(longs, 0);


                // height
                longs = br.ReadBytes(4);
                int height = BitConverter.ToInt32(longs, 0);


                // bitperpixel
                longs = br.ReadBytes(4);
                int bitperpixel = BitConverter.ToInt32(longs, 0);


                // frames
                longs = br.ReadBytes(4);
                int frames = BitConverter.ToInt32(longs, 0);



                // observer
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // telescope
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // instrument
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // begin date
                longs = br.ReadBytes(8);
                long tdeb = BitConverter.ToInt64(longs, 0);

                // end date
                longs = br.ReadBytes(8);
                long tfin = BitConverter.ToInt64(longs, 0);

                txtOut.Text = txtOut.Text + path_in + "\r\n";

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Taille : " + width.ToString() + " X " + height.ToString() + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Size: " + width.ToString() + " X " + height.ToString() + "\r\n";

                if (Global.LANGUE == "FR")
                    txtOut.Text = txtOut.Text + "Nombre de trames : " + frames.ToString() + "\r\n";
                else
                    txtOut.Text = txtOut.Text + "Number of frames: " + frames.ToString() + "\r\n";

                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


                txtOut.Text = txtOut.Text + "OK.\r\n";
                txtOut.SelectionStart = txtOut.TextLength;
                txtOut.ScrollToCaret();
                Application.DoEvents();


            }
            catch (IOException e)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("L'erreur suivante s'est produite : " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Error: " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;

            }
            finally
            {
                if (br != null)
                    br.Close();
            }





            return result;
        }


        /// <summary>
        /// Writes frame n, counted from 1, to path + nom_out + Global.FITS after mirroring it, with
        /// logging only when flag_display is set. If n is below 1 or above the frame count, no file
        /// is written and the result is still true.
        /// </summary>
        public bool readSERFrame(string path, string nom_in, string nom_out, int n, bool flag_display,ref FITS_2D header, TextBox txtOut)
        {
            IMAGE image = new IMAGE();
            byte[] longs = null;

            // Each pixel becomes mono * m + a. With m = 1.0 and a = 0.0, values pass through
            // unchanged.
            double m = 1.0;
            double a = 0.0;

            bool result = true;
            BinaryReader br = null;
            image.pic = null;

            Processing traitement = new Processing();

            string path_in = path + nom_in + ".ser";

            
            try
            {
                br = new BinaryReader(new FileStream(path_in, FileMode.Open, FileAccess.Read));
                br.BaseStream.Seek(0, SeekOrigin.Begin);

                longs = br.ReadBytes(14);
                string[] chaine = ByteArrayToStrings(longs, 14);
                string tmp = chaine[0];

                // fileID
                longs = br.ReadBytes(4);
                // LuID
                longs = br.ReadBytes(4);
                int luid = BitConverter.ToInt32(longs, 0);

                // couleur
                longs = br.ReadBytes(4);
                int couleur = BitConverter.ToInt32(longs, 0);

                // width
                longs = br.ReadBytes(4);
                int width = BitConverter.ToInt32(longs, 0);
                header.naxis1 = image.imax = width;


                // height
                longs = br.ReadBytes(4);
                int height = BitConverter.ToInt32(longs, 0);
                header.naxis2 = image.jmax = height;

                // bitperpixel
                longs = br.ReadBytes(4);
                int bitperpixel = BitConverter.ToInt32(longs, 0);


                // frames
                longs = br.ReadBytes(4);
                int frames = BitConverter.ToInt32(longs, 0);

                // observer
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // telescope
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // instrument
                longs = br.ReadBytes(40);
                chaine = ByteArrayToStrings(longs, 40);
                tmp = chaine[0];

                // begin date
                longs = br.ReadBytes(8);
                long tdeb = BitConverter.ToInt64(longs, 0);

                // end date
                longs = br.ReadBytes(8);
                long tfin = BitConverter.ToInt64(longs, 0);

                // Same check as in readSER. A failure becomes an IOException handled below.
                if (!isValidFrameSize(width, height, bitperpixel, br.BaseStream.Length - br.BaseStream.Position))
                    throw new IOException(Global.LANGUE == "FR" ? "Taille d'image invalide." : "Invalid image size.");

                // flag_display only gates log lines. Errors are still reported by message box.
                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + path_in + "\r\n";
                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Taille : " + image.imax.ToString() + " X " + image.jmax.ToString() + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Size: " + image.imax.ToString() + " X " + image.jmax.ToString() + "\r\n";

                    if (Global.LANGUE == "FR")
                        txtOut.Text = txtOut.Text + "Nombre de trames : " + frames.ToString() + "\r\n";
                    else
                        txtOut.Text = txtOut.Text + "Number of frames: " + frames.ToString() + "\r\n";

                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }

                // valeurs par defaut
                image.jd = 0.0;
                image.exposure = 0.0;
                image.sh = 4096;
                image.sb = 0;
                image.date = null;

                // header info
                header.bin1 = 1;
                header.bin2 = 1;
                header.bitpix = 16;
                header.bscale = 1.0;
                header.bzero = 0.0;
                header.exptime = 0.0;
                header.naxis = 2;

                image.pic = new int[image.imax * image.jmax];

                

                if (bitperpixel > 8)
                {
                    int taille = image.imax * image.jmax;
                    byte[] bytes = new byte[2 * taille];
                    byte[] bytes2 = new byte[2];

                    int i;

                    // boucle sur les trames
                    for (int trame = 1; trame <= frames; trame++)
                    {

                        // Every frame up to n must be read, because reading is the only way to
                        // reach it. For n = 3, three frames are read and the first two discarded.
                        br.Read(bytes, 0, 2 * taille);

                        // Only the requested frame is converted. The others are skipped without
                        // decoding.
                        if (trame == n)
                        {
                            for (i = 0; i < taille; i++)
                            {
                                int j = i + i;
                                bytes2[1] = bytes[j + 1];
                                bytes2[0] = bytes[j];
                                UInt16 mono = BitConverter.ToUInt16(bytes2, 0);
                                // Bytes are combined low byte first, as in readSER, and the cast
                                // truncates the double back to an int.
                                image.pic[i] = (int)(mono * m + a);
                            }



                            string path_out = path + nom_out + Global.FITS;
                            if (flag_display)
                            {
                                txtOut.Text = txtOut.Text + "---> " + path_out + "\r\n";
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();
                            }

                            // Only mirroring is applied here. This method has no crop step.
                            traitement.Mirrorx(image);


                            if (!writeFits32(path_out, image, header))
                                return false;
                            // Leaving the loop after the write skips reading the rest of the file.
                            break;

                        }



                    }
                }
                else
                {
                    int taille = image.imax * image.jmax;
                    byte[] ichar = new byte[taille];
                    byte[] bytes2 = new byte[2];

                
                    // boucle sur les trames
                    for (int trame = 1; trame <= frames; trame++)
                    {

                        // One byte per pixel, read sequentially like the 16-bit branch.
                        br.Read(ichar, 0, taille);

                        if (trame == n)
                        {
                            for (int i = 0; i < taille; i++)
                            {
                                
                                // A zero high byte makes each pixel its byte value, 0 to 255.
                                bytes2[1] = 0;
                                bytes2[0] = ichar[i];
                                UInt16 mono = BitConverter.ToUInt16(bytes2, 0);
                                image.pic[i] = (int)(mono * m + a);
                            }



                            string path_out = path + nom_out + Global.FITS;
                            if (flag_display)
                            {
                                txtOut.Text = txtOut.Text + "---> " + path_out + "\r\n";
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();
                            }

                            traitement.Mirrorx(image);

                            if (!writeFits32(path_out, image, header))
                                return false;
                            break;

                        }



                    }
                }
                
                if (flag_display)
                {
                    txtOut.Text = txtOut.Text + "OK.\r\n";
                    txtOut.SelectionStart = txtOut.TextLength;
                    txtOut.ScrollToCaret();
                    Application.DoEvents();
                }



            }
            catch (IOException e)
            {
                if (Global.LANGUE == "FR")
                    MessageBox.Show("L'erreur suivante s'est produite : " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Error: " + e.Message, Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // The finally block still closes the reader after this.
                result = false;

            }
            finally
            {
                if (br != null)
                    br.Close();
            }





            return result;
        }


        /// <summary>
        /// Checks that one frame's byte count, width * height * bytes per pixel, fits in an int and
        /// in the remaining stream length. The readers allocate int-sized arrays and pass an int
        /// count to Read. For example, 4000 x 3000 at 16 bits gives 24000000 bytes, which passes if
        /// that many bytes remain after the header.
        /// </summary>
        private static bool isValidFrameSize(int width, int height, int bitperpixel, long remaining)
        {
            // Zero or negative dimensions are rejected, so a header with an empty or negative
            // frame never reaches allocation.
            if (width <= 0 || height <= 0)
                return false;
            // Multiplying in long avoids int overflow. For example, 50000 x 50000 x 2 gives
            // 5000000000, which then fails the int.MaxValue test instead of wrapping.
            long bytesPerFrame = (long)width * height * (bitperpixel > 8 ? 2 : 1);
            return bytesPerFrame <= int.MaxValue && bytesPerFrame <= remaining;
        }

    }
}
