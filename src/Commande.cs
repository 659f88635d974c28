using System;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace dalsavan
{
    class Commande
    {
        /// <summary>
        /// Syntax help text for the command being run. Each case sets it before calling msg or
        /// msg2, which print it under their error line.
        /// </summary>
        private String m_texte;

        #region Erreur de syntaxe
        /***************************/
        private void msg(TextBox txtOut)
        {
            if (Global.LANGUE == "FR")
                txtOut.Text += "Nombre de paramètres invalide." + Environment.NewLine;
            else
                txtOut.Text += "Invalid parameters number." + Environment.NewLine;
            // m_texte must already be set by the calling case, or the help from the previous
            // command is shown.
            txtOut.Text += m_texte + Environment.NewLine;
            // Moving the caret to the end and scrolling keeps the newest line visible; DoEvents
            // repaints the box before processing goes on.
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            SystemSounds.Beep.Play();
        }
        /// <summary>
        /// Reports an argument that was given but could not be used, such as a non-numeric value or
        /// an exception from the called routine. The layout matches msg.
        /// </summary>
        private void msg2(TextBox txtOut)
        {
            if (Global.LANGUE == "FR")
                txtOut.Text += "Paramètre incorrect." + Environment.NewLine;
            else
                txtOut.Text += "Invalid parameter." + Environment.NewLine;
            txtOut.Text += m_texte + Environment.NewLine;
            txtOut.SelectionStart = txtOut.TextLength;
            txtOut.ScrollToCaret();
            Application.DoEvents();

            SystemSounds.Beep.Play();
        }
        #endregion

        #region Interpréteur de commandes
        /***********************************/
        public bool GoCommande(String path, String command, IMAGE buffer, FITS_2D header, bool flag_interpol, Dispersion frm_disp, TextBox txtOut)
        {
            Processing picEdit = new Processing();
            Processing2 proc2 = new Processing2();                       
            Processing3 proc3 = new Processing3();                       
            FileIO file = new FileIO();

            // Spaces and tabs both separate arguments. Empty entries are dropped, so repeated
            // blanks between arguments do no harm.
            String[] buffcmd;
            char[] delimiterChars = { ' ', '\t' };
            // A command that is empty or all blanks gives an empty array. buffcmd[0] below then
            // throws outside any try block, so callers must pass a non-blank line.
            buffcmd = command.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

            switch (buffcmd[0])
            {
                #region Sauvegarde d'une image
                /****************/
                case "save":
                    {
                        // Echoes the command so the output log shows what each result belongs to.
                        // Almost every case begins with this same step.
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : save [nom]";
                        else
                            m_texte = "Syntax: save [nom]";

                        // Two tokens are required: the operation name and the file name.
                        if (buffcmd.Length != 2)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            // Only this case writes the in-memory image. Every other image command
                            // works on files under path.
                            if (buffer.pic != null)
                            {
                                FileIO tmp_file = new FileIO();
                                String tmp_file_out_name_fit;

                                // path is joined by plain concatenation, so it must already end
                                // with a directory separator. The FITS extension from Global is
                                // appended to the name; for example "m31" becomes "m31" followed
                                // by that extension.
                                tmp_file_out_name_fit = path + buffcmd[1] + Global.FITS;
                                // A false result from the writer returns false without printing
                                // anything here.
                                if (tmp_file.writeFits32(tmp_file_out_name_fit, buffer, header) == false)
                                    return false;
                            }
                            else
                            {
                                if (Global.LANGUE == "FR")
                                    txtOut.Text += "Opération impossible : aucune image en mémoire.\r\n";
                                else
                                    txtOut.Text += "Invalid operation, no image in memory.\r\n";
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();

                                SystemSounds.Beep.Play();
                                return false;
                            }

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Rognage
                /*********/
                case "crop":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : crop [entrée] [sortie] [x1] [y1] [x2] [y2]";
                        else
                            m_texte = "Syntax: crop [input] [output] [x1] [y1] [x2] [y2]";
                        
                        // Four coordinates follow the input and output names. Each must parse as
                        // Int32, otherwise msg2 is shown.
                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int X1;
                            int Y1;
                            int X2;
                            int Y2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            X1 = Convert.ToInt32(buffcmd[3]);
                            Y1 = Convert.ToInt32(buffcmd[4]);
                            X2 = Convert.ToInt32(buffcmd[5]);
                            Y2 = Convert.ToInt32(buffcmd[6]);
                            picEdit.Window(path, buffcmd1, buffcmd2, X1, Y1, X2, Y2, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Addition
                /*********/
                case "add":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : add [image 1] [image 2] [résultat]";
                        else
                            m_texte = "Syntax: add [image #1] [image #2] [result]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];
                            // Mode 0 selects addition in AddDif; the "sub" case calls the same
                            // routine with 1.
                            picEdit.AddDif(path, buffcmd1, buffcmd2, 0, buffcmd3, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Addition par un nombre
                /**************************/
                case "add2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : add2 [entrée] [nombre] [résultat]";
                        else
                            m_texte = "Syntax: add2 [input] [number] [result]";
                        
                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd3;
                            int v;
                            buffcmd1 = buffcmd[1];
                            // The constant must be an integer; a decimal value such as 2.5 makes
                            // Convert.ToInt32 throw.
                            v = Convert.ToInt32(buffcmd[2]);
                            buffcmd3 = buffcmd[3];
                            picEdit.Add2(path, buffcmd1, v, buffcmd3, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Soustraction
                /**************/
                case "sub":
                // "soust" is the French alias of "sub" and shares the same body.
                case "soust":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : sub [image 1] [image 2] [résultat]";
                        else
                            m_texte = "Syntax: sub [image #1] [image #2] [result]";
                        
                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];
                            // Mode 1 selects subtraction, the counterpart of mode 0 in "add".
                            picEdit.AddDif(path, buffcmd1, buffcmd2, 1, buffcmd3, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Soustraction par un nombre
                /*******************************/
                case "sub2":
                // "soust2" is an alias of "sub2".
                case "soust2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : sub2 [entrée] [operande] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: sub2 [input] [operand] [output] [number]";
                        
                        // Four arguments are required, with the integer number last, after the
                        // output name.
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            int v;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];
                            v = Convert.ToInt32(buffcmd[4]);

                            picEdit.Soust2(path, buffcmd1, buffcmd2, buffcmd3, v, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Division
                /*********/
                case "div":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : div [image 1] [image 2] [coefficient] [résultat]";
                        else
                            m_texte = "Syntax: div [image #1] [image #2] [coefficient] [result]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd4;
                            double v;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            // The coefficient is a double and is parsed before the output name.
                            // Its position here is the third argument, matching the help text.
                            v = Convert.ToDouble(buffcmd[3]);
                            buffcmd4 = buffcmd[4];
                            picEdit.DivImg(path, buffcmd1, buffcmd2, buffcmd4, v, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Produit
                /*********/
                case "prod":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : prod [image 1] [image 2] [coefficient] [résultat]";
                        else
                            m_texte = "Syntax: prod [image #1] [image #2] [coefficient] [result]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd4;
                            Double v;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v = Convert.ToDouble(buffcmd[3]);
                            buffcmd4 = buffcmd[4];
                            picEdit.ProdImg(path, buffcmd1, buffcmd2, buffcmd4, v, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Multiplication par une constante
                /**************************************/
                case "mult":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : mult [entrée] [coefficient] [sortie]";
                        else
                            m_texte = "Syntax: mult [input] [coefficient] [output]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            double d;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            d = Convert.ToDouble(buffcmd[2]);
                            buffcmd3 = buffcmd[3];
                            picEdit.CoefMult(path, buffcmd1, d, buffcmd3, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Offset
                /************/
                case "offset":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : offset [entrée] [constante] [sortie]";
                        else
                            m_texte = "Syntax: offset [input] [constant] [output]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            int v;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            // The offset is an integer constant; a decimal value fails to parse.
                            v = Convert.ToInt32(buffcmd[2]);
                            buffcmd3 = buffcmd[3];
                            picEdit.Offset(path, buffcmd1, v, buffcmd3, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Correction de flat par un polynome d'ordre 5
                /*********************************************/
                case "divfit":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        // This case prints its own French-only syntax line instead of using
                        // m_texte and msg.
                        if (buffcmd.Length != 3)
                        {
                            txtOut.Text += "Syntaxe : divfit [entrée] [sortie] \r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            proc2.DivFit(path, buffcmd1, buffcmd2, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            // The failure message here is French only, whatever Global.LANGUE is
                            // set to.
                            txtOut.Text += "Paramètre incorrect." + Environment.NewLine;
                            txtOut.Text += "Syntaxe : divfit [entrée] [sortie] \r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Soustraction de fond de ciel par un polynome d'ordre n
                /***********************************************************/
                case "subsky":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : subsky [entrée] [sortie] [ordre]";
                        else
                            m_texte = "Syntax: subsky [input] [output] [degree]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int v;
                            int pt;
                            // pt starts at 0 and is filled by subsky. The count is printed after
                            // the call.
                            pt = 0;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v = Convert.ToInt32(buffcmd[3]);

                            picEdit.subsky(path, buffcmd1, buffcmd2, v, ref pt, ref header);

                            txtOut.Text += "Nombre de pointages = " + pt.ToString() + Environment.NewLine;
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Soustraction de fond de ciel par un polynome d'ordre n, avec masque
                /************************************************************************/
                case "subsky2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : subsky [entrée] [sortie] [ordre] [seuil]";
                        else
                            m_texte = "Syntax: subsky [input] [output] [degree] [thershold]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1, buffcmd2;
                            int v1, v2, v3;
                            // v3 starts at 0 and receives the count from subsky_mask, as pt does
                            // in "subsky".
                            v3 = 0;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v1 = Convert.ToInt32(buffcmd[3]);
                            v2 = Convert.ToInt32(buffcmd[4]);

                            picEdit.subsky_mask(path, buffcmd1, buffcmd2, v1, v2, ref v3,
                                ref header, txtOut);

                            txtOut.Text += "Nombre de pointages = " + v3.ToString() + Environment.NewLine;
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Transformation simple 2D
                /******************************/
                case "trans":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : trans [entrée] [sortie] [dx] [dy]";
                        else
                            m_texte = "Syntax: trans [input] [output] [dx] [dy]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double dx;
                            double dy;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            dx = Convert.ToDouble(buffcmd[3]);
                            dy = Convert.ToDouble(buffcmd[4]);
                            // No "Ok." line is printed for trans. Any output comes from TransImage
                            // itself.
                            picEdit.TransImage(path, buffcmd1, buffcmd2, dx, dy, ref header, txtOut);
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Rotation simple 2D
                /***********************/
                case "rot":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : rot [entrée] [sortie] [x] [y] [angle]";
                        else
                            m_texte = "Syntax: rot [input] [output] [x] [y] [angle]";
                        
                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double x;
                            double y;
                            double alpha;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            x = Convert.ToDouble(buffcmd[3]);
                            y = Convert.ToDouble(buffcmd[4]);
                            alpha = Convert.ToDouble(buffcmd[5]);
                            // The angle and the centre are passed as given. No "Ok." is printed
                            // here either.
                            picEdit.RotImage(path, buffcmd1, buffcmd2, x, y, alpha, ref header, txtOut);
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Correction de dispersion
                /*****************************/
                case "keystone":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : keystone [entrée] [sortie] [gamma] [y0]";
                        else
                            m_texte = "Syntax: keystone [input] [output] [gamma] [y0]";
                        
                        if (buffcmd.Length !=5)
                        {
                            msg(txtOut);
                            return false;
                        }
                        
                        try
                        {
                            String buff1;
                            String buff2;
                            double gamma;
                            double y0;
                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            gamma = Convert.ToDouble(buffcmd[3]);
                            y0 = Convert.ToDouble(buffcmd[4]);
                            picEdit.KeystoneImage(path, buff1, buff2, gamma, y0, ref header, txtOut);
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Ajout d'un profil dans une image
                /**********************************/
                case "l_add":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  l_add [image] [profil] [y1] [y2]";
                        else
                            m_texte = "Syntax: l_add [image] [profile] [y1] [y2]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a;
                            int b;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a = Convert.ToInt32(buffcmd[3]);
                            b = Convert.ToInt32(buffcmd[4]);
                            picEdit.l_add(path, buff1, buff2, a, b);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Copy d'un nombre N de profils
                /**********************************/
                case "l_copyadd":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  l_copyadd [entrée] [sortie] [nombre total] [nb add]";
                        else
                            m_texte = "Syntax: l_copyadd [input] [output] [total number] [number to add]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buff1;
                            String buff2;
                            int nb_in;
                            int nb_out;
                            Spectro tmp_spc = new Spectro();

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            nb_in = Convert.ToInt32(buffcmd[3]);
                            nb_out = Convert.ToInt32(buffcmd[4]);

                            tmp_spc.copyadd(path, buff1, buff2, nb_in, nb_out, flag_interpol, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Renomage d'un nombre N de profils en sequence
                /******************************************/
                case "l_rename":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  l_rename l_rename [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: l_rename [input] [output] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }
                        
                        try
                        {
                            String buff1;
                            String buff2;
                            int nb_in;
                            Spectro tmp_spc = new Spectro();

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            nb_in = Convert.ToInt32(buffcmd[3]);

                            tmp_spc.RenameProfils(path, buff1, buff2, nb_in, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                // Same four-argument form as "l_add", dispatched to l_opt.
                case "l_opt":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_opt [image] [profil] [y1] [y2]";
                        else
                            m_texte = "Syntax: l_opt [image] [profile] [y1] [y2]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a;
                            int b;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a = Convert.ToInt32(buffcmd[3]);
                            b = Convert.ToInt32(buffcmd[4]);
                            picEdit.l_opt(path, buff1, buff2, a, b);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }

                case "l_opt5":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_opt5 [image] [profil] [y1] [y2]";
                        else
                            m_texte = "Syntax: l_opt5 [image] [profile] [y1] [y2]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a;
                            int b;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a = Convert.ToInt32(buffcmd[3]);
                            b = Convert.ToInt32(buffcmd[4]);
                            picEdit.l_opt5(path, buff1, buff2, a, b);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }

                case "l_opt6":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_opt6 [image] [profil] [y1] [y2] [coef]";
                        else
                            m_texte = "Syntax: l_opt6 [image] [profile] [y1] [y2] [coef]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a;
                            int b;
                            double c;
                            double a1;
                            double b1;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a = Convert.ToInt32(buffcmd[3]);
                            b = Convert.ToInt32(buffcmd[4]);
                            c = Convert.ToDouble(buffcmd[5]);
                            // a1 and b1 are fixed inside this command and cannot be set by the
                            // user; only the coefficient c comes from the command line.
                            a1 = 1.7;
                            b1 = 0.376;

                            picEdit.l_opt6(path, buff1, buff2, a, b, c, a1, b1);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }

                #region Calcul de fond de ciel en un point de bord de l'image spectrale
                /*********************************************************************/
                case "l_sky":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_sky [entrée] [sortie] [y11] [y12] [y21] [y22]";
                        else
                            m_texte = "Syntax: l_sky [input] [output] [y11] [y12] [y21] [y22]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a1;
                            int a2;
                            int a3;
                            int a4;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a1 = Convert.ToInt32(buffcmd[3]);
                            a2 = Convert.ToInt32(buffcmd[4]);
                            a3 = Convert.ToInt32(buffcmd[5]);
                            a4 = Convert.ToInt32(buffcmd[6]);

                            // header is passed by value here, while most other cases pass it by
                            // ref.
                            picEdit.l_sky(path, buff1, buff2, header, a1, a2, a3, a4); ;

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Calcul de fond de ciel en un point de bord de l'image spectrale
                /*********************************************************************/
                case "l_sky2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_sky2 [entrée] [sortie] [y11] [y12] [y21] [y22]";
                        else
                            m_texte = "Syntax: l_sky2 [input] [output] [y11] [y12] [y21] [y22]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buff1;
                            String buff2;
                            int a1;
                            int a2;
                            int a3;
                            int a4;

                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            a1 = Convert.ToInt32(buffcmd[3]);
                            a2 = Convert.ToInt32(buffcmd[4]);
                            a3 = Convert.ToInt32(buffcmd[5]);
                            a4 = Convert.ToInt32(buffcmd[6]);

                            picEdit.l_sky2(path, buff1, buff2, header, a1, a2, a3, a4); ;

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Redressement de l'image spectrale suivant la direction y. (L'axe des ordonnées est corrigé en fonction de la valeur de décalage de x.)
                /*******************************************************************/
                case "tilt":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : tilt [entrée] [sortie] [x0] [alpha]";
                        else
                            m_texte = "Syntax: tilt [input] [output] [x0] [alpha]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buff1;
                            String buff2;
                            int x0;
                            double alpha;
                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            x0 = Convert.ToInt32(buffcmd[3]);
                            alpha = Convert.ToDouble(buffcmd[4]);

                            picEdit.Tilt22(path, buff1, buff2, header, x0, alpha, flag_interpol);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch(Exception e)
                        {
                            MessageBox.Show("Erreur : " + e);
                        }
                        break;
                    }
                #endregion

                #region Redressement de l'image spectrale suivant la direction x. (L'axe des ordonnées est corrigé en fonction de la valeur de décalage de y.)
                /*******************************************************************/
                case "slant":
                // "slantx" is an alias of "slant".
                case "slantx":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : slant [entrée] [sortie] [y0] [alpha]";
                        else
                            m_texte = "Syntax: slant [input] [output] [y0] [alpha]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buff1;
                            String buff2;
                            int y0;
                            double alpha;
                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            y0 = Convert.ToInt32(buffcmd[3]);
                            alpha = Convert.ToDouble(buffcmd[4]);

                            picEdit.Slant22(path, buff1, buff2, header, y0, alpha, flag_interpol);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region smile
                /*****************************/
                case "smile":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : smile [entrée] [sortie] [y0] [rayon]";
                        else
                            m_texte = "Syntax: smile [input] [output] [y0] [radius]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buff1;
                            String buff2;
                            int y0;
                            double ray;
                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            y0 = Convert.ToInt32(buffcmd[3]);
                            ray = Convert.ToDouble(buffcmd[4]);
                            picEdit.Smile(path, buff1, buff2, header, y0, ray, flag_interpol);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_drizzle
                /******************/
                case "l_drizzle":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (buffcmd.Length != 3)
                        {
                            txtOut.Text += "Syntaxe : l_drizzle [image] [profil]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String _image;
                            String _profil;
                            double[] _v;

                            _image = buffcmd[1];
                            _profil = buffcmd[2];
                            // A one-element placeholder. find_x_pos receives it by ref and may
                            // replace it before dithering_profil reads it.
                            _v = new double[1];
                            
                            // The row range 20 to 220 and the factor 2.0 are fixed in this
                            // command; only the image and profile names come from the user.
                            proc2.find_x_pos(path, _image, 20, 220, ref _v, ref header, txtOut);
                            proc2.dithering_profil(path, _image, 20, 220, _v, 2.0, _profil, ref header, txtOut);
                          }
                        catch
                        {
                            txtOut.Text += "Exécution incorrecte de l_drizzle" + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Cross-correlation profils spectrophotometriques
                /********************************************************/
                case "l_correl":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_correl [profil #1] [profil #2]";
                        else
                            m_texte = "Syntax: l_correl [profile #1] [profile #2]";
                       
                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String _profil_1;
                            String _profil_2;

                            _profil_1 = buffcmd[1];
                            _profil_2 = buffcmd[2];

                            proc2.l_correl2(path, _profil_1, _profil_2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Decalage de valeur constante en longueur d'ondes
                /*********************************************************/
                case "l_shift":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_shift [profil d'entrée] [profil de sortie] [valeur de décalage] ";
                        else
                            m_texte = "Syntax: l_shift [input profile] [output profile] [shift value]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double shift_value;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            shift_value = Convert.ToDouble(buffcmd[3]);

                            proc2.l_shift(path, buffcmd1, buffcmd2, shift_value, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Decalage de valeur constante en longueur d'ondes
                /*********************************************************/
                case "l_shift2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_shift2 [profil d'entrée] [profil de sortie] [constante de décalage] ";
                        else
                            m_texte = "Syntax: l_shift2 [input profile] [output profile] [constant value]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double value;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            value = Convert.ToDouble(buffcmd[3]);

                            proc2.l_shift2(path, buffcmd1, buffcmd2, value, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Calcul de l'ILS d'un profil d'une source sonde microscopique (laser)
                /*********************************************************/
                case "l_job":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 4)
                        {
                            txtOut.Text += "Syntaxe : l_job [profil d'entrée] [valeur] [profil de sortie]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        try
                        {
                            String buffcmd1;
                            double dif;
                            String buffcmd2;
                            
                            buffcmd1 = buffcmd[1];
                            dif = Convert.ToDouble(buffcmd[2]);
                            buffcmd2 = buffcmd[3];

                            proc2.l_ILS_micro(path, buffcmd1, buffcmd2, dif, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            // The failure text names l_shift even though this case runs l_job.
                            txtOut.Text += "Exécution incorrecte de l_shift" + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Effacement d'une plage de longueur d'onde
                /*************************************************/
                case "l_erase":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_erase [profil d'entrée] [profil de sortie] [lambda1] [lambda2]";
                        else
                            m_texte = "Syntax: l_erase [input profile] [output profile] [lambda1] [lambda2]";
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double v1;
                            double v2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v1 = Convert.ToDouble(buffcmd[3]);
                            v2 = Convert.ToDouble(buffcmd[4]);

                            proc2.l_erase(path, buffcmd1, buffcmd2, v1, v2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Moyenne sur une plage de longueur d'onde
                /*************************************************/
                case "l_mean":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_mean [profil] [lambda1] [lambda2]";
                        else
                            m_texte = "Syntax: l_mean [profile] [lambda1] [lambda2]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            double v1;
                            double v2;

                            buffcmd1 = buffcmd[1];
                            v1 = Convert.ToDouble(buffcmd[2]);
                            v2 = Convert.ToDouble(buffcmd[3]);
                            proc2.l_mean_median(path, buffcmd1, v1, v2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region merge d'un spectre sur un autre
                /*************************************************/
                case "l_merge":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_merge [profil 1] [profil 2] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_merge [profile #1] [profile #2] [output profile]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];
                            picEdit.merge_spectre(path, buffcmd1, buffcmd2, buffcmd3);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Calcul du profil du continuum par median glissante
                /***********************************************************/
                case "l_continuum":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 3)
                        {
                            txtOut.Text += "Syntaxe : l_continuum [profil d'entrée] [profil du continuum]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.find_continuum(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            txtOut.Text += "Exécution incorrecte de l_continuum" + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion

                #region rééchantillonnage d'un profil spectral
                /*********************************************************/
                case "l_resample":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_resample [profil d'entrée] [profil de sortie] [pas]";
                        else
                            m_texte = "Syntax: l_resample [input profile] [output profile] [step]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double v;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v = Convert.ToDouble(buffcmd[3]);

                            proc2.make_resample(path, buffcmd1, buffcmd2, v, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region mise a l'echelle d'un profil spectral
                /*********************************************************/
                case "l_wave_scale":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_wave_scale [profil d'entrée] [profil de sortie] [coefficient]";
                        else
                            m_texte = "Syntax: l_wave_scale [input profile] [output profile] [coefficient]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double v;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v = Convert.ToDouble(buffcmd[3]);

                            proc2.wave_scale(path, buffcmd1, buffcmd2, v, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Puissance d'un profil spectral
                /*********************************************************/
                case "l_power":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_power [profil d'entrée] [profil de sortie] [puissance]";
                        else
                            m_texte = "Syntax: l_power [input profile] [output profile] [power]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double v;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v = Convert.ToDouble(buffcmd[3]);

                            proc2.l_power(path, buffcmd1, buffcmd2, v, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Chargement des fichiers ppm
                /***************/
                case "loadppm":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadppm [nom de l'image d'entrée (ppm)] [nom de l'image de sortie (fits)]";
                        else
                            m_texte = "Syntax: loadppm [input image (ppm)] [output image (fits)]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            FileIO _file = new FileIO();
                            Boolean result;
                            result = _file.loadppm(path, buffcmd1, buffcmd2, ref buffer, ref header);
                            // A false result is only printed; the case still falls through to
                            // break and the method returns true.
                            if (result == false)
                                txtOut.Text += "Problème de lecture du fichier ppm." + Environment.NewLine;
                            else
                            {
                                txtOut.Text += "Ok." + Environment.NewLine;
                            }
                           
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Coef
                /***********/
                case "coef":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : coef [A] [B]";
                        else
                            m_texte = "Syntax: coef [A] [B]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            double A;
                            double B;
                            double C;

                            A = Convert.ToDouble(buffcmd[1]);
                            B = Convert.ToDouble(buffcmd[2]);
                            C = 0.0;
                            // A zero divisor gives the sentinel 1E+20 instead of infinity. For
                            // example A=3, B=2 prints 1.5; A=3, B=0 prints 1E+20.
                            if (B != 0.0)
                            {
                                C = A / B;
                            }
                            else
                            {
                                C = 1E+20;
                            }

                            txtOut.Text += "A / B = " + C.ToString() + Environment.NewLine;
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region clear
                /***********/
                case "clear":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 1)
                        {
                            txtOut.Text += "Syntaxe : clear\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        else
                        {
                            try
                            {
                                DialogResult result;
                                if (Global.LANGUE == "FR")
                                {
                                    // The default button is No (Button2), so pressing Enter
                                    // cancels the deletion.
                                    result = MessageBox.Show(
                                        "Voulez-vous réellement effacer les fichiers temporaires du répertoire " + path,
                                        "Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                }
                                else
                                {
                                    result = MessageBox.Show(
                                        "Are you to delete all temporary file of directory " + path,
                                        "Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                }
                                if (result == DialogResult.Yes)
                                {
                                    // Only files directly in path whose names start with '@' are
                                    // removed. Subdirectories are not searched.
                                    string[] Files = Directory.GetFiles(path, "@*.*", SearchOption.TopDirectoryOnly);
                                    string Location;
                                    foreach (string file_name in Files)
                                    {
                                        Location = file_name;
                                        if (Global.LANGUE == "FR")
                                        {
                                            txtOut.Text += "Suppression du fichier : " + Location + Environment.NewLine;
                                            txtOut.SelectionStart = txtOut.TextLength;
                                            txtOut.ScrollToCaret();
                                            Application.DoEvents();
                                        }
                                        else
                                        {
                                            txtOut.Text += "Delete file : " + Location + Environment.NewLine;
                                            txtOut.SelectionStart = txtOut.TextLength;
                                            txtOut.ScrollToCaret();
                                            Application.DoEvents();
                                        }
                                        // Deletion runs file by file. An exception stops the loop
                                        // and leaves the remaining files in place.
                                        File.Delete(Location);
                                    }
                                    // A second pass removes files starting with '#', under the
                                    // same top-level-only rule.
                                    string[] Files2 = Directory.GetFiles(path, "#*.*", SearchOption.TopDirectoryOnly);
                                    foreach (string file_name in Files2)
                                    {
                                        Location = file_name;
                                        if (Global.LANGUE == "FR")
                                        {
                                            txtOut.Text += "Suppression du fichier : " + Location + Environment.NewLine;
                                            txtOut.SelectionStart = txtOut.TextLength;
                                            txtOut.ScrollToCaret();
                                            Application.DoEvents();
                                        }
                                        else
                                        {
                                            txtOut.Text += "Delete file : " + Location + Environment.NewLine;
                                            txtOut.SelectionStart = txtOut.TextLength;
                                            txtOut.ScrollToCaret();
                                            Application.DoEvents();
                                        }
                                        File.Delete(Location);
                                    }
                                }
                                // "Ok." is printed even when the user answers No.
                                txtOut.Text += "Ok." + Environment.NewLine;
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();
                            }
                            catch
                            {
                                txtOut.Text += "Exécution incorrecte de clear" + Environment.NewLine;
                                txtOut.SelectionStart = txtOut.TextLength;
                                txtOut.ScrollToCaret();
                                Application.DoEvents();

                                SystemSounds.Beep.Play();
                                return false;
                            }
                        }
                        break;
                    }
                #endregion

                #region put
                /*************/
                case "put":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : put [entrée] [sortie] [X] [Y] [V]";
                        else
                            m_texte = "Syntax: put [input] [output] [X] [Y] [V]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int x;
                            int y;
                            int v;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            x = Convert.ToInt32(buffcmd[3]);
                            y = Convert.ToInt32(buffcmd[4]);
                            v = Convert.ToInt32(buffcmd[5]);
                            picEdit.PutPixel(path, buffcmd1, buffcmd2, x, y, v, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region get
                /*************/
                case "get":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : get [entrée] [X] [Y]";
                        else
                            m_texte = "Syntax: get [input] [X] [Y]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            int x;
                            int y;
                            int v;

                            buffcmd1 = buffcmd[1];
                            x = Convert.ToInt32(buffcmd[2]);
                            y = Convert.ToInt32(buffcmd[3]);
                            // v starts at 0 and is filled by GetPixel through ref.
                            v = 0;
                            picEdit.GetPixel(path, buffcmd1, x, y, ref v, ref header);

                            txtOut.Text += "X = " + x.ToString() + "   Y = " + y.ToString() + "   V = " + v.ToString() + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region convert_index
                /**************************/
                case "convert_index":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : convert_index [entrée] [sortie] [nombre d'images]";
                        else
                            m_texte = "Syntax: convert_index [input] [output] [number]";
                        
                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int num;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            num = Convert.ToInt32(buffcmd[3]);

                            FileIO _file = new FileIO();
                            // A false result returns false silently; Convert_Index is expected to
                            // report its own error.
                            if (_file.Convert_Index(path, buffcmd1, buffcmd2, num, true, ref header, txtOut) == false)
                                return false;

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region miles
                /*************/
                case "miles":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();
                        
                        if (buffcmd.Length != 1)
                        {
                            txtOut.Text += "Syntaxe : miles\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            // No arguments are taken; everything MilesDataBase3 needs comes from
                            // header.
                            Web mile = new Web();
                            mile.MilesDataBase3(ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            txtOut.Text += "Paramètre incorrect." + Environment.NewLine;
                            txtOut.Text += "Syntaxe : miles\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Normalisation d'un spectre
                /***********/
                case "l_norm":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_norm [entrée] [sortie] [nombre] [lambda1] [lambda2]";
                        else
                            m_texte = "Syntax: l_norm [input] [ouput] [number] [lambda1] [lambda2]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int nb;
                            double v1;
                            double v2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            v1 = Convert.ToDouble(buffcmd[4]);
                            v2 = Convert.ToDouble(buffcmd[5]);

                            proc2.l_norme(path, buffcmd1, buffcmd2, nb, v1, v2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Calcul du gain du capteur sur la base de deux zones uniformes
                /************************************************************************/
                case "l_gainx":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 7)
                        {
                            txtOut.Text += "Syntaxe : l_gainx [entrée] [sortie] [x1] [y1] [x2] [y2]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String buff1;
                            String buff2;
                            int x1;
                            int y1;
                            int x2;
                            int y2;
                            buff1 = buffcmd[1];
                            buff2 = buffcmd[2];
                            x1 = Convert.ToInt32(buffcmd[3]);
                            y1 = Convert.ToInt32(buffcmd[4]);
                            x2 = Convert.ToInt32(buffcmd[5]);
                            y2 = Convert.ToInt32(buffcmd[6]);
                            picEdit.l_gainx(path, buff1, buff2, header, x1, y1, x2, y2);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            txtOut.Text += "Paramètre incorrect." + Environment.NewLine;
                            txtOut.Text += "Syntaxe : l_gainx [entrée] [sortie] [x1] [y1] [x2] [y2]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Decompression fichier zip
                /***************/
                case "unzip":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : unzip [fichier zip]";
                        else
                            m_texte = "Syntax: unzip [zip file]";
                        
                        if (buffcmd.Length != 2)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            buffcmd1 = buffcmd[1];

                            FileIO _file = new FileIO();

                            _file.unzip(path, buffcmd1, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region dithering
                /*************/
                case "dithering":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 5)
                        {
                            txtOut.Text += "Syntaxe : dithering [séquence d'entrée] [nombre] [image de sortie] [resolution]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String buff1;
                            int n;
                            String buff3;
                            double res;

                            buff1 = buffcmd[1];
                            n = Convert.ToInt32(buffcmd[2]);
                            buff3 = buffcmd[3];
                            res = Convert.ToDouble(buffcmd[4]);

                            proc2.dithering2D(path, buff1, buff3, res, n, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            txtOut.Text += "Paramètre incorrect." + Environment.NewLine;
                            txtOut.Text += "Syntaxe : dithering [séquence d'entrée] [nombre] [image de sortie] [resolution]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion
 
                #region l_fill
                /***************/
                case "l_fill":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_fill [sortie] [lambda1] [lambda2] [pas] [intensité]";
                        else
                            m_texte = "Syntax: l_fill [output] [lambda1] [lambda2] [step] [intensity]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffer_file;
                            double lambda_0;
                            double lambda_1;
                            double step;
                            double intensity;
                            Spectro tmp_spc = new Spectro();

                            buffer_file = buffcmd[1];
                            lambda_0 = Convert.ToDouble(buffcmd[2]);
                            lambda_1 = Convert.ToDouble(buffcmd[3]);
                            step = Convert.ToDouble(buffcmd[4]);
                            intensity = Convert.ToDouble(buffcmd[5]);

                            tmp_spc.l_fill(path, buffer_file, lambda_0, lambda_1, step, intensity);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region scale
                /***************/
                case "scale":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : scale [entree] [sortie] [facteur_x] [facteur_y] [mode]";
                        else
                            m_texte = "Syntax: scale [input] [output] [x_factor] [y_factor] [mode]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }
                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double v1;
                            double v2;
                            int tmp;
                            int pt1;
                            int pt2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            v1 = Convert.ToDouble(buffcmd[3]);
                            v2 = Convert.ToDouble(buffcmd[4]);
                            tmp = Convert.ToInt32(buffcmd[5]);
                            pt1 = 0;
                            pt2 = 0;
                            // The constant 1 is passed as a fixed argument to scale2D. pt1 and pt2
                            // receive output values that are not shown afterwards.
                            picEdit.scale2D(path, buffcmd1, buffcmd2, tmp, v1, v2, 1, ref pt1, ref pt2, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region fill_area
                /***************/
                case "fill_area":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : fill_area [entrée] [sortie] [x1] [x2] [y1] [y2]";
                        else
                            m_texte = "Syntax: fill_area [input] [output] [x1] [x2] [y1] [y2]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int x1;
                            int x2;
                            int y1;
                            int y2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            x1 = Convert.ToInt32(buffcmd[3]);
                            x2 = Convert.ToInt32(buffcmd[4]);
                            y1 = Convert.ToInt32(buffcmd[5]); 
                            y2 = Convert.ToInt32(buffcmd[6]);

                            picEdit.Fill_Area(path, buffcmd1, buffcmd2, header, x1, x2, y1, y2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_expand
                /***************/
                case "l_expand":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_expand [spectre d'entrée] [image de sortie] [taille y] [coefficient]";
                        else
                            m_texte = "Syntax: l_expand [input spectrum] [output image] [y-size] [coefficient]";
                        
                        if (buffcmd.Length !=5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            // proc2 is replaced with a fresh instance before l_expand, so no state
                            // left in the shared instance carries over.
                            proc2 = new Processing2();
                            String buffcmd1;
                            String buffcmd2;
                            int ty;
                            double coeff;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            ty = Convert.ToInt32(buffcmd[3]);
                            coeff = Convert.ToDouble(buffcmd[4]);
                            proc2.l_expand(path, buffcmd1, buffcmd2, ty, coeff, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_put
                /***************/
                case "l_put":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_put [profil d'entrée] [profil de sortie] [longueur d'onde] [intensité]";
                        else
                            m_texte = "Syntax: l_put [input profile] [output profile] [wavelength] [intensity]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double lambda_cur;
                            double amp_cur;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            lambda_cur = Convert.ToDouble(buffcmd[3]);
                            amp_cur = Convert.ToDouble(buffcmd[4]);

                            proc2.l_put(path, buffcmd1, buffcmd2 , lambda_cur, amp_cur, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_fill2
                /***************/
                case "l_fill2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_fill [profil d'entrée] [profil de sortie] [intensité]";
                        else
                            m_texte = "Syntax: l_fill [input profile] [output profile] [intensity]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double intensity;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            intensity = Convert.ToDouble(buffcmd[3]);

                            proc2.l_fill(path, buffcmd1, buffcmd2, intensity, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_synthe_flat
                /**************************/
                case "l_synthe_flat":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_synthe_flat [entrée] [sortie] [x1] [x2] [y1] [y2]";
                        else
                            m_texte = "Syntax: l_synhe_flat [input] [output] [x1] [x2] [y1] [y2]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int x1;
                            int x2;
                            int y1;
                            int y2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            x1 = Convert.ToInt32(buffcmd[3]);
                            y1 = Convert.ToInt32(buffcmd[4]);
                            x2 = Convert.ToInt32(buffcmd[5]);
                            y2 = Convert.ToInt32(buffcmd[6]);
                            picEdit.l_synthe_flat(path, buffcmd1, buffcmd2, header, x1, y1, x2, y2);
                            
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Rognage de tous les images d'un répertoire
                /*****************************/
                case "crop_files":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : crop_files [répertoire source] [x1] [y1] [x2] [y2]";
                        else
                            m_texte = "Syntax: crop_files [source directory] [x1] [y1] [x2] [y2]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String base_directory;
                            base_directory = buffcmd[1];

                            int x1;
                            int y1;
                            int x2;
                            int y2;

                            x1 = Convert.ToInt32(buffcmd[2]);
                            y1 = Convert.ToInt32(buffcmd[3]);
                            x2 = Convert.ToInt32(buffcmd[4]);
                            y2 = Convert.ToInt32(buffcmd[5]);

                            // The source directory comes first and the working path second, the
                            // reverse of the order used by most routines.
                            proc2.crop_files(base_directory , path,
                                x1, y1, x2, y2, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_name2name
                /***************/
                case "l_name2name":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_name2name [nom générique] [nom générique de sortie] [nombre] [premier index]";
                        else
                            m_texte = "Syntax: l_name2name [input generic name] [output generic name] [number] [first index]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int num;
                            int st_num;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            num = Convert.ToInt32(buffcmd[3]);
                            st_num = Convert.ToInt32(buffcmd[4]);
                            proc2.l_name2name(path, buffcmd1, buffcmd2, num, st_num, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_planck
                /***************/
                case "l_planck":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_planck [courbe de Planck] [température (K)] [lambda 1] [lambda 2] [pas]";
                        else
                            m_texte = "Syntax: l_planck [Planck curve] [temperature (K)] [lambda 1] [lambda 2] [step]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String output_file;
                            double temperature;
                            double lambda_0;
                            double lambda_1;
                            double step;
                            output_file = buffcmd[1];
                            temperature = Convert.ToDouble(buffcmd[2]);
                            lambda_0 = Convert.ToDouble(buffcmd[3]);
                            lambda_1 = Convert.ToDouble(buffcmd[4]);
                            step = Convert.ToDouble(buffcmd[5]);
                            proc2.l_planck(path, output_file, temperature, lambda_0, lambda_1, step, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Dispersion
                /**************/
                case "dispersion":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        // No argument count is checked; any extra tokens are ignored. The
                        // polynomial coefficients come from the dispersion form, not from the
                        // command line.
                        try
                        {
                            double A0 = frm_disp.A0;
                            double A1 = frm_disp.A1;
                            double A2 = frm_disp.A2;
                            double A3 = frm_disp.A3;
                            double A4 = frm_disp.A4;

                            proc2.disersion_file(path, A0, A1, A2, A3, A4, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();                            
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_pad
                /*****************/
                case "l_pad":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_pad [profil d'entrée] [profil de sortie] [lambda 1] [lambda 2]";
                        else
                            m_texte = "Syntax: l_pad [input profile] [output profile] [lambda 1] [lambda 2]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            String profil_sortie;
                            double lambda_0;
                            double lambda_1;
                            profil_entree = buffcmd[1];
                            profil_sortie = buffcmd[2];
                            lambda_0 = Convert.ToDouble(buffcmd[3]);
                            lambda_1 = Convert.ToDouble(buffcmd[4]);

                            proc2.l_pad(path, profil_entree, profil_sortie, lambda_0, lambda_1, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_band
                /*******************/
                case "l_band":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_band [profil d'entrée] [profil de sortie] [lambda 1] [lambda 2]";
                        else
                            m_texte = "Syntax: l_band [input profile] [output profile] [lambda 1] [lambda 2]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            String profil_sortie;
                            double lambda_0;
                            double lambda_1;
                            profil_entree = buffcmd[1];
                            profil_sortie = buffcmd[2];
                            lambda_0 = Convert.ToDouble(buffcmd[3]);
                            lambda_1 = Convert.ToDouble(buffcmd[4]);

                            // The output box is cleared before the call, which also erases the
                            // echoed command.
                            txtOut.Text = "";

                            proc2.l_band(path, profil_entree, profil_sortie, lambda_0, lambda_1, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_band2
                /**********************/
                case "l_band2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_band2 [profil d'entrée] [nombre] [lambda 1] [lambda 2] [delta JD] [delta_mag] [fichier photométrique]";
                        else
                            m_texte = "Syntax: l_band2 [input profile] [number] [lambda 1] [lambda 2] [delta JD] [delta_mag] [photometric file]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            int nb_file;
                            double lambda_0;
                            double lambda_1;
                            double delta_jd;
                            double delta_mag;
                            String photo_file;
                            profil_entree = buffcmd[1];
                            nb_file = Convert.ToInt32(buffcmd[2]);
                            lambda_0 = Convert.ToDouble(buffcmd[3]);
                            lambda_1 = Convert.ToDouble(buffcmd[4]);
                            delta_jd = Convert.ToDouble(buffcmd[5]);
                            delta_mag = Convert.ToDouble(buffcmd[6]);
                            photo_file = buffcmd[7];

                            // The output is cleared here as in "l_band", so only l_band2's own
                            // output remains.
                            txtOut.Text = "";

                            proc2.l_band2(path, profil_entree, nb_file, lambda_0, 
                                lambda_1, delta_jd, delta_mag, photo_file, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_ew
                /*************/
                case "l_ew":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_ew [profil d'entrée] [nombre] [lambda 1] [lambda 2] [nb point continuum] [delta JD] [fichier EW]";
                        else
                            m_texte = "Syntax: l_ew [input profile] [number] [lambda 1] [lambda 2] [continuum nb point] [delta JD] [EW file]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            int nb_file;
                            double lambda_0;
                            double lambda_1;
                            int nb_point;
                            double delta_jd;
                            String ew_file;
                            profil_entree = buffcmd[1];
                            nb_file = Convert.ToInt32(buffcmd[2]);
                            lambda_0 = Convert.ToDouble(buffcmd[3]);
                            lambda_1 = Convert.ToDouble(buffcmd[4]);
                            nb_point = Convert.ToInt32(buffcmd[5]);
                            delta_jd = Convert.ToDouble(buffcmd[6]);
                            ew_file = buffcmd[7];

                            // The output is cleared before l_ew runs.
                            txtOut.Text = "";

                            proc2.l_ew(path, profil_entree, nb_file, lambda_0,
                                lambda_1, nb_point, delta_jd, ew_file, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_temperature
                /*************/
                case "l_temperature":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_temperature [profil d'entrée] [nombre] [lambda 11] [lambda 12] [lambda 21] [lambda 22] [delta JD] [fichier EW]";
                        else
                            m_texte = "Syntax: l_temperature [input profile] [number] [lambda 11] [lambda 12] [lambda 21] [lambda 22]" +
                            "   [delta JD] [EW file]";

                        if (buffcmd.Length != 9)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            int nb_file;
                            double lambda_11;
                            double lambda_12;
                            double lambda_21;
                            double lambda_22;
                            double delta_jd;
                            String ew_file;
                            profil_entree = buffcmd[1];
                            nb_file = Convert.ToInt32(buffcmd[2]);
                            lambda_11 = Convert.ToDouble(buffcmd[3]);
                            lambda_12 = Convert.ToDouble(buffcmd[4]);
                            lambda_21 = Convert.ToDouble(buffcmd[5]);
                            lambda_22 = Convert.ToDouble(buffcmd[6]);
                            delta_jd = Convert.ToDouble(buffcmd[7]);
                            ew_file = buffcmd[8];

                            proc2.l_temperature(path, profil_entree, nb_file, lambda_11,
                                lambda_12, lambda_21, lambda_22, delta_jd, ew_file, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_register
                /*****************/
                case "l_register":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_register [séquence entrée] [profil reference] [séquence sortie] [nombre] [lambda 1] [lambda 2]";
                        else
                            m_texte = "Syntax: l_register [input sequence] [reference profile] [output sequence] [number] [lambda 1] [lambda 2]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_entree;
                            String seq_entree;
                            String seq_sortie;
                            int numb;
                            double lambda_10;
                            double lambda_11;
                            seq_entree = buffcmd[1];
                            profil_entree =  buffcmd[2];
                            seq_sortie = buffcmd[3];
                            numb = Convert.ToInt32(buffcmd[4]);
                            lambda_10 = Convert.ToDouble(buffcmd[5]);
                            lambda_11 = Convert.ToDouble(buffcmd[6]);

                            // The output is cleared before registration runs.
                            txtOut.Text = "";

                            proc2.l_register(path, seq_entree, profil_entree, seq_sortie,
                                numb, lambda_10, lambda_11, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region scan
                /******************/
                case "scan":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : scan [entrée] [nombre] [résultat] [X] [Y] [LX] [LY]";
                        else
                            m_texte = "Syntax: scan [input] [number] [result] [X] [Y] [LX] [LY]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String syntaxe_in;
                            String syntaxe_out;
                            int num;
                            int x;
                            int y;
                            int lx;
                            int ly;
                            syntaxe_in = buffcmd[1];
                            num = Convert.ToInt32(buffcmd[2]);
                            syntaxe_out = buffcmd[3];
                            x = Convert.ToInt32(buffcmd[4]);
                            y = Convert.ToInt32(buffcmd[5]);
                            lx = Convert.ToInt32(buffcmd[6]);
                            ly = Convert.ToInt32(buffcmd[7]);

                            proc2.Make_Scan(path, syntaxe_in, num, syntaxe_out,
                                x, y, lx, ly, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_scale_abs
                /*********************/
                case "l_scale_abs":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_scale_abs [profil d'entrée] [profil de sortie] [coefficient]";
                        else
                            m_texte = "Syntax: l_scale_abs [input profile] [output profile] [coefficient]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double intensity;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            intensity = Convert.ToDouble(buffcmd[3]);

                            proc2.l_scale_abs(path, buffcmd1, buffcmd2, intensity, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_invert
                /*****************/
                case "l_invert":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_invert [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_invert [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_invert(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_swap
                /*****************/
                case "l_swap":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_swap [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_swap [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_swap(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_swap_dat
                /********************/
                case "l_swap_dat":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_swap_dat [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_swap_dat [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_swap_dat(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_vacuum2air
                /*******************/
                case "l_vacuum2air":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_vacuum2air [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_vacuum2air [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_vacuum2air(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_air2vacuum
                /*******************/
                case "l_air2vacuum":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_air2vacuum [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_air2vacuum [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_air2vacuum(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region trans_flat
                /******************/
                case "trans_flat":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : trans_flat [entrée] [sortie] [coefficient]";
                        else
                            m_texte = "Syntax: trans_flat [input] [output] [coefficient]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            double coef;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            coef = Convert.ToDouble(buffcmd[3]);

                            proc2.Trans_Flat(path, buffcmd1, buffcmd2, coef, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_polarisation_45
                /**********************/
                case "polar_45":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : polar_45 [p(0°)] [p(45°)] [p(90°)] [P(135°)]";
                        else
                            m_texte = "Syntaxe : polar_45 [p(0°)] [p(45°)] [p(90°)] [P(135°)]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            String buffcmd4;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];
                            buffcmd4 = buffcmd[4];

                            proc2.l_polarisation_45(path, buffcmd1, buffcmd2, buffcmd3, buffcmd4, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_polarisation_60
                /**********************/
                case "polar_60":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : polar_60 [p(0°)] [p(60°)] [p(120°)]";
                        else
                            m_texte = "Syntaxe : polar_60 [p(0°)] [p(60°)] [p(120°)]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];

                            proc2.l_polarisation_60(path, buffcmd1, buffcmd2, buffcmd3, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_stockes
                /**************/
                case "stockes":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : stockes [I] [Q] [U]";
                        else
                            m_texte = "Syntax: stockes [I] [Q] [U]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            String buffcmd3;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            buffcmd3 = buffcmd[3];

                            proc2.l_stockes(path, buffcmd1, buffcmd2, buffcmd3, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_stockes2
                /***************/
                case "stockes2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : stockes2 [Qn] [Un]";
                        else
                            m_texte = "Syntax: stockes2 [Qn] [Un]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_stockes2(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_histo_effect
                /*******************/
                case "l_histo":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_histo [profil d'entrée] [profil de sortie] [facteur] [intensité]";
                        else
                            m_texte = "Syntax: l_histo [input profile] [output profile] [facteur] [intensity]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            Int32 f;
                            double intensity;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            f = Convert.ToInt32(buffcmd[3]);
                            intensity = Convert.ToDouble(buffcmd[4]);

                            proc2.l_histo_effect(path, buffcmd1, buffcmd2, f, intensity, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_blackbody
                /******************/
                case "l_blackbody":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_blackbody [profil de sortie] [magnitude V] [correction bolométrique] [temperature] [0: erg, 1: photons]";
                        else
                            m_texte = "Syntax: l_blackbody [output profile] [V magnitude] [bolometric correction] [temperature] [0: ergs, 1: photons]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            double buffcmd2;
                            double Vmag;
                            double temp;                            
                            int flag_photon;

                            buffcmd1 = buffcmd[1];
                            buffcmd2 = Convert.ToDouble(buffcmd[2]);
                            Vmag = Convert.ToDouble(buffcmd[3]);
                            temp = Convert.ToDouble(buffcmd[4]);
                            flag_photon = Convert.ToInt32(buffcmd[5]);

                            // Zero selects energy units; any other integer selects photons.
                            if(flag_photon == 0)
                                proc2.l_blackbody(path, buffcmd1, buffcmd2, Vmag, temp, false, txtOut);
                            else
                                proc2.l_blackbody(path, buffcmd1, buffcmd2, Vmag, temp, true, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_ccf
                /***********/
                case "l_ccf":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_ccf [profil d'entrée] [CCF] [ordre]";
                        else
                            m_texte = "Syntax: l_ccf [input profile] [CCF] [order]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String profil_ccf;
                            int order;

                            buffcmd1 = buffcmd[1];
                            profil_ccf = buffcmd[2];
                            order = Convert.ToInt32(buffcmd[3]);
                            Exoplanete proc_exo = new Exoplanete();
                            // The search range 0 to 30, the threshold 0.1 and the border 25 are
                            // fixed here; the mask name prefix is fixed too.
                            double start = 0;
                            double end = 30;
                            double threshold = 0.1;
                            int border = 25;

                            proc_exo.appel_correl_CCF(path, buffcmd1, "mask_G2_", order, profil_ccf,
                                start, end, threshold, border, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_ccf_fpi
                /*********************/                
                case "l_ccf_fpi":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_ccf_fpi [profil d'entrée] [CCF]";
                        else
                            m_texte = "Syntax: l_ccf_ccf_fpi [input profile] [CCF]";
                        
                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String profil_ccf;

                            buffcmd1 = buffcmd[1];
                            profil_ccf = buffcmd[2];
                            Exoplanete proc_exo = new Exoplanete();
                            // The range 0 to 720, the spacing 2.0 and order 0 are fixed for the
                            // FPI mask.
                            double start = 0;
                            double end = 720;
                            double ecart = 2.0;
                            int odre = 0;

                            proc_exo.appel_correl_CCF_FPI(path, buffcmd1, "masque_fpi", profil_ccf,
                                start, end, ecart, odre, txtOut);
                            
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
  
              #region l_ccf2
                /**********/ 
                case "l_ccf2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_ccf2 [profil d'entrée] [CCF] [cible RV]";
                        else
                            m_texte = "Syntax: l_ccf2 [input profile] [CCF] [target RV]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String profil_ccf;
                            double rv_target;

                            buffcmd1 = buffcmd[1];
                            profil_ccf = buffcmd[2];
                            rv_target = Convert.ToDouble(buffcmd[3]);
                            Exoplanete proc_exo = new Exoplanete();
                            // The width, threshold and border are fixed. drift_refine and erreur
                            // receive results by ref but are not printed here, and the output box
                            // is cleared first.
                            double width = 18;
                            double threshold = 0.05;
                            int border = 250;
                            txtOut.Text = "";
                            double drift_refine = 0.000;
                            double erreur = 0.000;
                            proc_exo.appel_correl_CCF3(path, buffcmd1, "mask_G2_", profil_ccf,
                                rv_target, width, threshold, border, ref  drift_refine, ref erreur, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Test Vhéliocentrique
                /********************/
                case "test_rv":
                    {
                        // This test runs without echoing the command or checking arguments.
                        try
                        {
                            Vhelio h = new Vhelio();
                            h.test_compute_helio();
                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Test parabole
                /*****************/
                case "test_p":
                    {
                        try
                        {
                            // A self-test of three-point parabolic peak interpolation on r = 2m² -
                            // 3m + 8. The samples give 6.895, 6.875 and 6.895, so val = 0 and cor
                            // = 0.04, and the estimate is 0.75 - 0/0.04 = 0.75, which equals the
                            // exact vertex 3/4.
                            double[] m = new double[3];
                            double[] r = new double[3];
                            m[0] = 0.65;
                            m[1] = 0.75;
                            m[2] = 0.85;
                            for (int i = 0; i < 3; i++)
                            {
                                r[i] = 2.0 * m[i] * m[i] - 3.0 * m[i] + 8.0;
                                MessageBox.Show(r[i].ToString());
                            }
                            double val = 0.5 * (r[2] - r[0]);
                            double cor = r[2] + r[0] - 2.0 * r[1];
                            double tar = m[1] - val / cor;

                            MessageBox.Show("-> " + tar.ToString());

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_abs
                /*************/
                case "l_abs":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_abs [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_abs [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }
                      
                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            proc2.l_abs(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_erase_z
                /*******************/
                case "l_erase_z":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_erase_z [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_erase_z [input profile] [output profile]";
                        
                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];

                            proc2.l_erase_z(path, buffcmd1, buffcmd2, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_copyadd0
                /****************/
                case "l_copyadd0":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_copyadd0 [entrée] [sortie] [nbin]";
                        else
                            m_texte = "Syntax: l_copyadd0 [output] [input] [nbin]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String out_file;
                            String in_file;
                            int nb;
                            out_file = buffcmd[1];
                            in_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            proc2.l_copyadd0(path, out_file, in_file, nb, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region savetiff
                /**************/
                case "savetiff":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : savetiff [r] [v] [b] [sortie]";
                        else
                            m_texte = "Syntax: savetiff [r] [g] [b] [out]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String image_r;
                            String image_g;
                            String image_b;
                            String image_out;
                            image_r = buffcmd[1];
                            image_g = buffcmd[2];
                            image_b = buffcmd[3];
                            image_out = buffcmd[4];
                            proc2.savetiff(path, image_r, image_g, image_b, image_out, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region loadtiff
                /******************/
                case "loadtiff":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadtiff [entrée] [sortie]";
                        else
                            m_texte = "Syntax: loadtiff [in] [out]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String image_in_file;
                            String image_out_file;
                            image_in_file = buffcmd[1];
                            image_out_file = buffcmd[2];
                            proc2.loadtiff2(path, image_in_file, image_out_file, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region loadjpeg
                /********************/
                case "loadjpeg":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadjpeg [entrée] [sortie]";
                        else
                            m_texte = "Syntax: loadjpeg [in] [out]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String load_in;
                            String load_out;
                            load_in = buffcmd[1];
                            load_out = buffcmd[2];
                            picEdit.loadjpg(path, load_in, load_out, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region load_raw
                /********************/
                case "loadraw":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadraw [entrée] [sortie]";
                        else
                            m_texte = "Syntax: loadraw [in] [out]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String load_in;
                            String load_out;
                            load_in = buffcmd[1];
                            load_out = buffcmd[2];
                            FileIO tmp_file = new FileIO();
                            tmp_file.LoadImageRaw2(path, load_in, load_out, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region load_raw2
                /********************/
                case "loadraw2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadraw2 [entrée] [sortie]";
                        else
                            m_texte = "Syntax: loadraw2 [in] [out]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String load_in;
                            String load_out;
                            load_in = buffcmd[1];
                            load_out = buffcmd[2];
                            FileIO tmp_file = new FileIO();
                            tmp_file.LoadImageRaw_SplitCFA(path, load_in, load_out,
                                ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region split_cfa
                /********************/
                case "splitcfa":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : splitcfa [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: splitcfa [in] [out] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String in_file;
                            String out_file;
                            int nb;
                            in_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            FileIO tmp_file = new FileIO();
                            tmp_file.splitcfa(path, in_file, out_file,
                                nb, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region _32to16
                /********************/
                case "32to16":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : 32to16 [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: 32to16 [in] [out] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String in_file;
                            String out_file;
                            int nb;
                            in_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            FileIO tmp_file = new FileIO();
                            tmp_file._32to16(path, in_file, out_file,
                                nb, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region readser
                /*************/
                case "readser":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : readser [entrée] [sortie]";
                        else
                            m_texte = "Syntax: readser [in] [out]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String in_file;
                            String out_file;
                            in_file = buffcmd[1];
                            out_file = buffcmd[2];
                            FileIO tmp_file = new FileIO();
                            Boolean flag_crop;
                            flag_crop = false;
                            // flag_crop is false, and the fixed values after it are passed
                            // unchanged on every call; only the two file names vary.
                            tmp_file.readSER(path, in_file, out_file, flag_crop,
                                0, 0, 0, 0, 1, 1, 1, false, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region casper
                /***************/
                case "casper":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : casper";
                        else
                            m_texte = "Syntax: casper";

                        if (buffcmd.Length != 1)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            FileIO file_obj = new FileIO();
                            file_obj.job_reduc_spectro(path, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region smean
                /**********/
                case "smean":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : smean [entrée] [sortie] [nb]";
                        else
                            m_texte = "Syntax: smean [input] [output] [nb]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int nb;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);

                            // The last argument 0 selects the mean; "smedian" calls the same
                            // routine with 1.
                            picEdit.smean(path, input, output, nb, 0, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region smedian
                /**********/
                case "smedian":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : smedian [entrée] [sortie] [nb]";
                        else
                            m_texte = "Syntax: smedian [input] [output] [nb]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int nb;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);

                            picEdit.smean(path, input, output, nb, 1, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_w2p
                /**********/
                case "l_w2p":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_w2p [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_w2p [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            proc2.l_w2p(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region cregister
                /*********************/
                case "cregister":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : cregister [entrée] [sortie] [niveau] [nb]";
                        else
                            m_texte = "Syntax: cregister [input] [output] [level] [nb]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int level;
                            int nbmax;

                            input = buffcmd[1];
                            output = buffcmd[2];
                            level = Convert.ToInt32(buffcmd[3]);
                            nbmax = Convert.ToInt32(buffcmd[4]);

                            proc3.cregister(path, input, output, level,
                                flag_interpol, nbmax, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region circle
                /*************/
                case "circle":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : circle [entrée] [niveau]";
                        else
                            m_texte = "Syntax: circle [input] [level]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            int level;
                            
                            buffcmd1 = buffcmd[1];
                            level = Convert.ToInt32(buffcmd[2]);

                            proc3.appel_center(path, buffcmd1, level, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region circle2
                /**************/
                case "circle2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : circle2 [entrée] [sortie] [niveau]";
                        else
                            m_texte = "Syntax: circle2 [input] [ouput] [level]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int level;
                            
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            level = Convert.ToInt32(buffcmd[3]);

                            proc3.appel_center2(path, buffcmd1, buffcmd2, level, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region poly_line
                /*******************/
                case "poly_line":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : poly_line [entrée] [x1] [y1] [x2] [y2]";
                        else
                            m_texte = "Syntax: poly_line [input] [x1] [y1] [x2] y2]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            int x1;
                            int y1;
                            int x2;
                            int y2;
                            double m;
                            double theta;
                            double delta;
                            
                            buffcmd1 = buffcmd[1];
                            x1 = Convert.ToInt32(buffcmd[2]);
                            y1 = Convert.ToInt32(buffcmd[3]);
                            x2 = Convert.ToInt32(buffcmd[4]);
                            y2 = Convert.ToInt32(buffcmd[5]);
                            m = 0.0;
                            theta = 0.0;
                            delta = 0.0;
                            proc3.poly_line(path, buffcmd1, x1, y1, x2, y2, 
                                ref m, ref theta, ref delta, flag_interpol, ref header, txtOut);

                            // This case prints "OK." in capitals, unlike the others.
                            txtOut.Text += "OK." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region disk1
                /*************/
                case "disk1":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : disk1 [entrée] [sortie] [xc] [yc] [rayon]";
                        else
                            m_texte = "Syntax: disk1 [input] [ouput] [xc] [yc] [radius]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int xc;
                            int yc;
                            int radius;
                            
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            xc = Convert.ToInt32(buffcmd[3]);
                            yc = Convert.ToInt32(buffcmd[4]);
                            radius = Convert.ToInt32(buffcmd[5]);
                            proc3.fill_disk1(path, buffcmd1, buffcmd2, xc, yc,
                                radius, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region disk2
                /**************/
                case "disk2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : disk2 [entrée] [sortie] [xc] [yc] [rayon]";
                        else
                            m_texte = "Syntax: disk2 [input] [ouput] [xc] [yc] [radius]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buffcmd1;
                            String buffcmd2;
                            int xc;
                            int yc;
                            int radius;
                            
                            buffcmd1 = buffcmd[1];
                            buffcmd2 = buffcmd[2];
                            xc = Convert.ToInt32(buffcmd[3]);
                            yc = Convert.ToInt32(buffcmd[4]);
                            radius = Convert.ToInt32(buffcmd[5]);
                            proc3.fill_disk2(path, buffcmd1, buffcmd2, xc, yc,
                                radius, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region fft2d
                /*************/
                case "fft2d":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : fft2d [entrée] [sortie]";
                        else
                            m_texte = "Syntax: fft2d [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            proc3._computeFFD(path, input, output, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region pregister
                /**************/
                case "pregister":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : pregister [entrée] [sortie] [nb]";
                        else
                            m_texte = "Syntax: pregister [output] [input] [nb]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int nbmax;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            nbmax = Convert.ToInt32(buffcmd[3]);

                            proc3.pregister(path, input, output, flag_interpol, nbmax, 
                                ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region unsharp
                /****************/
                case "unsharp":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : unsharp [entrée] [sortie] [sigma] [coef]";
                        else
                            m_texte = "Syntax: unsharp [output] [input] [sigma] [coef]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String output;
                            String input;
                            double sigma;
                            double coef;
                            output = buffcmd[1];
                            input = buffcmd[2];
                            sigma = Convert.ToDouble(buffcmd[3]);
                            coef = Convert.ToDouble(buffcmd[4]);

                            // false selects the first unsharp variant; "unsharp2" passes true. The
                            // output name is the first argument and the input the second.
                            proc3._unsharp(path, output, input, sigma, coef, false, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region unsharp2
                /****************/
                case "unsharp2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : unsharp2 [entrée] [sortie] [sigma] [coef]";
                        else
                            m_texte = "Syntax: unsharp2 [output] [input] [sigma] [coef]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String output;
                            String input;
                            double sigma;
                            double coef;
                            output = buffcmd[1];
                            input = buffcmd[2];
                            sigma = Convert.ToDouble(buffcmd[3]);
                            coef = Convert.ToDouble(buffcmd[4]);

                            proc3._unsharp(path, output, input, sigma, coef, true, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region extend
                /****************/
                case "extend":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : extend [entrée] [sortie] [dx] [dy]";
                        else
                            m_texte = "Syntax: extend [output] [input] [dx] [dy]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String output;
                            String input;
                            int dx;
                            int dy;
                            output = buffcmd[1];
                            input = buffcmd[2];
                            dx = Convert.ToInt32(buffcmd[3]);
                            dy = Convert.ToInt32(buffcmd[4]);
                            // The output name comes first here as well.
                            picEdit.Extend(path, output, input, header, dx, dy);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region slanty
                /*************/
                case "slanty":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : slanty [entrée] [sortie] [x0] [alpha]";
                        else
                            m_texte = "Syntax: slanty [input] [output] [x0] [alpha]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int x0;
                            double alpha;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            x0 = Convert.ToInt32(buffcmd[3]);
                            alpha = Convert.ToDouble(buffcmd[4]);

                            picEdit.Slanty(path, input, output, header, x0, alpha, flag_interpol);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region clipmax
                /**********/
                case "clipmax":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : clipmax [entrée] [sortie] [seuil]";
                        else
                            m_texte = "Syntax: clipmax [input] [output] [threshold]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int threshold;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            threshold = Convert.ToInt32(buffcmd[3]);

                            // Mode 1 is the max clip; "clipmin" passes 2 to the same routine.
                            proc2.ClipImage(path, input, output, threshold, 1, header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region clipmin
                /**********/
                case "clipmin":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : clipmin [entrée] [sortie] [seuil]";
                        else
                            m_texte = "Syntax: clipmin [input] [output] [threshold]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int threshold;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            threshold = Convert.ToInt32(buffcmd[3]);

                            proc2.ClipImage(path, input, output, threshold, 2, header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_zeeman
                /*****************/
                case "l_zeeman":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_zeeman [sortie] [ordre]";
                        else
                            m_texte = "Syntax: l_zeeman [output] [ordre]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String output;
                            String profil_zeeman;
                            output = buffcmd[1];
                            profil_zeeman = buffcmd[2];
                            picEdit.l_zeeman(path, output, profil_zeeman, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_wavelet
                /***************/
                case "l_wavelet":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_wavelet [entrée] [sortie]";
                        else
                            m_texte = "Syntax: l_wavelet [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            picEdit.l_wavelet(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region loadascii
                /*****************/
                case "loadascii":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : loadascii [entrée] [sortie] [taille X] [taille Y] [coef]";
                        else
                            m_texte = "Syntax: loadascii [input] [output] [X size] [Y size] [coef]";

                        if (buffcmd.Length != 6)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String file_input;
                            String file_output;
                            int sx;
                            int sy;
                            double coef;
                            file_input = buffcmd[1];
                            file_output = buffcmd[2];
                            sx = Convert.ToInt32(buffcmd[3]);
                            sy = Convert.ToInt32(buffcmd[4]);
                            coef = Convert.ToDouble(buffcmd[5]);
                            FileIO _file = new FileIO();

                            _file.loadASCII(path, file_input, file_output, sx, sy,
                                coef, ref buffer, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region mult2
                /***********/
                case "mult2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : mult2 [entrée] [sortie] [coefficient] [nombre]";
                        else
                            m_texte = "Syntax: mult2 [input] [output] [coefficient] [number]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            double coef;
                            int number;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            coef = Convert.ToDouble(buffcmd[3]);
                            number = Convert.ToInt32(buffcmd[4]);

                            picEdit.Mult2(path, input, output, coef, number, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region shift
                /****************/
                case "shift":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : shift [entrée] [sortie] [décalage]";
                        else
                            m_texte = "Syntax: shift [input] [output] [shift]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int shift;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            shift = Convert.ToInt32(buffcmd[3]);

                            picEdit.Shift(path, input, output, shift, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region median
                /***************/
                case "median":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : median [entrée] [sortie] [taille kernel]";
                        else
                            m_texte = "Syntax: median [input] [output] [kernel size]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int window_size;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            window_size = Convert.ToInt32(buffcmd[3]);

                            picEdit.call_median_filter(path, input, output, window_size, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region median_opt
                /*******************/
                case "median_opt":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : median_opt [entrée] [sortie] [taille kernel]";
                        else
                            m_texte = "Syntax: median_opt [input] [output] [kernel size]";
                        
                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int window_size;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            window_size = Convert.ToInt32(buffcmd[3]);

                            picEdit.call_median_filter_opt(path, input, output, window_size, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Conversion image 16 bits image 32 bits
                /*******/
                case "convert":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : convert [entrée] [sortie]";
                        else
                            m_texte = "Syntax: convert [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            picEdit.Conversion(path, input, output, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Conversion microscopie
                /*******/
                case "convertmicro":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : convertmicro [entrée] [sortie]";
                        else
                            m_texte = "Syntax: convertmicro [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            picEdit.ConversionMicro(path, input, output, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region convert image 16 bits
                /************/
                case "convert2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : convert2 [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: convert2 [input] [output] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int number;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            number = Convert.ToInt32(buffcmd[3]);

                            picEdit.Conversion2(path, input, output, number, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region convert image 16 bits
                /************/
                case "convertmicro2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : convertmicro2 [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: convertmicro2 [input] [output] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int number;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            number = Convert.ToInt32(buffcmd[3]);

                            picEdit.ConversionMicro2(path, input, output, number, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region draw_airy_disk
                /***************/
                case "draw_airy":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : draw_airy [sortie] [taille x] [taille y] [x] [y] [I0] [diamètre (mm)] [lambda (microns)] [echelle (arsec/pixel)]";
                        else
                            m_texte = "Syntax: draw_airy [output] [x-size] [y-size] [x] [y] [i0] [diameter (mm)] [lambda (micron)] [scale] (arcsec/pixel)]";

                        if (buffcmd.Length != 10)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String buff1;
                            int width;
                            int height;
                            int x1;
                            int y1;
                            double i0;
                            double diameter;
                            double lambda;
                            double scale;
                            buff1 = buffcmd[1];
                            width = Convert.ToInt32(buffcmd[2]);
                            height = Convert.ToInt32(buffcmd[3]);
                            // The user gives 1-based coordinates, and they are converted to
                            // 0-based; for example x = 10 becomes 9.
                            x1 = Convert.ToInt32(buffcmd[4]) - 1;
                            y1 = Convert.ToInt32(buffcmd[5]) - 1;
                            i0 = Convert.ToDouble(buffcmd[6]);
                            diameter = Convert.ToDouble(buffcmd[7]);
                            lambda = Convert.ToDouble(buffcmd[8]);
                            scale = Convert.ToDouble(buffcmd[9]);
                            
                            // The 0.0 in this call is a fixed value that the user cannot set.
                            proc3.draw_airy(path, buff1, width, height, x1, y1, i0, diameter,
                                0.0, lambda, scale, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_sinc
                /************/
                case "l_sinc":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_sinc [profil d'entrée] [profil de sortie] [facteur d'échelle]";
                        else
                            m_texte = "Syntax: l_abs [input profile] [output profile] [scale factor]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                             String input;
                            String output;
                            double scale;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            scale = Convert.ToDouble(buffcmd[3]);

                            proc3.l_sinc(path, input, output, scale
                                , txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region binxy
                /********************/
                case "binxy":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : binxy [entree] [sortie] [facteur de binning]";
                        else
                            m_texte = "Syntax: binxy [input] [output] [binning factor]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int bin;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            bin = Convert.ToInt32(buffcmd[3]);

                            picEdit.binning_image(path, input, output, bin, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Filtre gaussien
                /*******************/
                case "gauss2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : gauss2 [entree] [sortie] [sigma]";
                        else
                            m_texte = "Syntax: gauss2 [input] [output] [sigma]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            double sigma;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            sigma = Convert.ToDouble(buffcmd[3]);

                            picEdit.gauss2(path, input, output, sigma, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region Filtre gaussien optimise
                /*******************/
                case "gauss_opt":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : gauss_opt [entree] [sortie] [sigma] [limite X]";
                        else
                            m_texte = "Syntax: gauss_opt [input] [output] [sigma] [x-limit]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            double sigma;
                            int limit_size;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            sigma = Convert.ToDouble(buffcmd[3]);
                            limit_size = Convert.ToInt32(buffcmd[4]);

                            picEdit.gauss_opt(path, input, output, sigma, limit_size,
                                ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region frame
                /*********/
                case "frame":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : frame [entree] [sortie] [valeur]";
                        else
                            m_texte = "Syntax: frame [input] [output] [value]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int value;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            value = Convert.ToInt32(buffcmd[3]);

                            proc2.FrameImage(path, input, output, value, header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region FFT 1D
                /***************/
                case "l_fft":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_fft [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_fft [input profile] [output profile]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            proc3.l_fft(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_sin
                /***************/
                case "l_sin":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_sin [profil d'entrée] [profil de sortie] [période]";
                        else
                            m_texte = "Syntax: l_sin [input profile] [output profile] [period]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            double period;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            period = Convert.ToDouble(buffcmd[3]);

                            proc3.l_sin(path, input, output, period, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_log
                /************/
                case "l_log":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_log [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_log [input profile] [output profil]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            proc2.make_log(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_mag
                /***************/
                case "l_mag":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_mag [profil d'entrée] [profil de sortie]";
                        else
                            m_texte = "Syntax: l_mag [input profile] [output profil]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];

                            proc2.make_mag(path, input, output, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_convertdat
                /*****************/
                case "l_convertdat":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_convertdat [profil d'entrée] [profil de sortie] [rang colonne]";
                        else
                            m_texte = "Syntax: l_convertdat [input profile] [output profil] [column rank]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }
                        
                        try
                        {
                            String input;
                            String output;
                            int colone;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            colone = Convert.ToInt32(buffcmd[3]);

                            // Uses the FileIO instance created at the start of this method rather
                            // than a new one.
                            file.ConvertDAT(path, input, output, colone, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_noise
                /***************/
                case "l_noise":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  l_noise [image] [profil] [y1] [y2]";
                        else
                            m_texte = "Syntax: l_noise [image] [profile] [y1] [y2]";
                        
                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String image;
                            String profil;
                            int a;
                            int b;

                            image = buffcmd[1];
                            profil = buffcmd[2];
                            a = Convert.ToInt32(buffcmd[3]);
                            b = Convert.ToInt32(buffcmd[4]);
                            picEdit.l_noise(path, image, profil, a, b);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_limit_mag
                /********************/
                case "l_limit_mag":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_limit_mag [profil magnitude objet] [profil RSB objet] [objectif RSB] [profil mag. limite]";
                        else
                            m_texte = "Syntax: l_limit_mag [object magnitude profile] [SNR object profile] [SRN target] [limit mag. profile]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String profil_mag_man;
                            String profil_rsb;
                            double snr_objectif;
                            String profil_out;

                            profil_mag_man = buffcmd[1];
                            profil_rsb = buffcmd[2];
                            snr_objectif = Convert.ToDouble(buffcmd[3]);
                            profil_out = buffcmd[4];

                            proc2.l_limit_mag(path, profil_mag_man, profil_rsb,
                                snr_objectif, profil_out, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region l_gauss
                /***************/
                case "l_gauss":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_gauss [entrée] [sortie] [sigma]";
                        else
                            m_texte = "Syntax: l_gauss [input] [output] [sigma]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            double sigma;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            sigma = Convert.ToDouble(buffcmd[3]);

                            proc2.l_gauss(path, input, output, sigma, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region l_rsb
                /*************/ 
                case "l_snr":
                // "l_rsb" is the French alias of "l_snr".
                case "l_rsb":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : l_rsb [signal] [bruit] [t1] [t2] [pixel/FWHM] [RSB]";
                        else
                            m_texte = "Syntax: l_snr [signal] [noise] [t1] [t2] [pixel/FWHM] [SNR]";

                        if (buffcmd.Length != 7)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input_signal;
                            String input_bruit;
                            double t1;
                            double t2;
                            double pix_fwhm;
                            String out_image;

                            input_signal = buffcmd[1];
                            input_bruit = buffcmd[2];
                            t1 = Convert.ToDouble(buffcmd[3]);
                            t2 = Convert.ToDouble(buffcmd[4]);
                            pix_fwhm = Convert.ToDouble(buffcmd[5]);
                            out_image = buffcmd[6];

                            proc2.l_rsb(path, input_signal, input_bruit, t1 , t2, pix_fwhm, out_image, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region CMOS burst
                /*******/
                case "cmos":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : cmos [entree] [sortie] [nombre] [taille kernel]";
                        else
                            m_texte = "Syntax: cmos [input] [output] [number] [taille kernel]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int nb;
                            int window_size;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            window_size = Convert.ToInt32(buffcmd[4]);

                            picEdit.cmos_burst(path, input, output, nb, window_size, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region CMOS burst full
                /************************/
                case "cmos_full":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : cmos_full [entree] [sortie] [nombre] [offset] [dark] [taille kernel] [sigma]";
                        else
                            m_texte = "Syntax: cmos_full [input] [output] [number] [offset] [dark] [taille kernel] [sigma]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String path_file;
                            String out_file;
                            int nb;
                            String offset;
                            String dark;
                            int k_size;
                            double sigma;
                            path_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            offset = buffcmd[4];
                            dark = buffcmd[5];
                            k_size = Convert.ToInt32(buffcmd[6]);
                            sigma = Convert.ToDouble(buffcmd[7]);

                            // The constant 2 is the only difference from "cmos_full2", which
                            // passes 3. The false flag is fixed in both cases.
                            picEdit.cmos_burst_full(path, path_file, out_file, nb, offset, dark,
                                k_size, 2, sigma, false, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region CMOS burst full2
                /******************/
                case "cmos_full2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : cmos_full2 [entree] [sortie] [nombre] [offset] [dark] [taille kernel] [sigma] ";
                        else
                            m_texte = "Syntax: cmos_full2 [input] [output] [number] [offset] [dark] [taille kernel] [sigma]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String path_file;
                            String out_file;
                            int nb;
                            String offset;
                            String dark;
                            int k_size;
                            double sigma;
                            path_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);
                            offset = buffcmd[4];
                            dark = buffcmd[5];
                            k_size = Convert.ToInt32(buffcmd[6]);
                            sigma = Convert.ToDouble(buffcmd[7]);

                            picEdit.cmos_burst_full(path, path_file, out_file, nb, offset, dark,
                                k_size, 3, sigma, false, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region cfa2rgb
                /***************/
                case "cfa2rgb":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  cfa2rgb [entrée] [sortie]";
                        else
                            m_texte = "Syntax: cfa2rgb [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String path_file;
                            String out_file;
                            path_file = buffcmd[1];
                            out_file = buffcmd[2];

                            picEdit.cfa2rgb(path, path_file, out_file, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region cfa2rgb2
                /***************/
                case "cfa2rgb2":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  cfa2rgb2 [entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: cfa2rgb2 [input] [output] [number]";

                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String path_file;
                            String out_file;
                            int nb;
                            path_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);

                            picEdit.cfa2rgb2(path, path_file, out_file,
                                nb, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region ComputeMax
                /*******************/
                case "max":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe :  max [générique entrée] [sortie] [nombre]";
                        else
                            m_texte = "Syntax: max [input generic] [output] [number]";
                        
                        if (buffcmd.Length != 4)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String path_file;
                            String out_file;
                            int nb;
                            path_file = buffcmd[1];
                            out_file = buffcmd[2];
                            nb = Convert.ToInt32(buffcmd[3]);

                            picEdit.ComputeMax(path, path_file, out_file,
                                 nb, ref header, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region fill
                /********/
                case "fill":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : fill [entrée] [sortie] [x1] [y1] [x2] [y2] [valeur]";
                        else
                            m_texte = "Syntax: fill [input] [output] [x1] [y1] [x2] [y2] [value]";

                        if (buffcmd.Length != 8)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int x1;
                            int y1;
                            int x2;
                            int y2;
                            int value;
                            input = buffcmd[1];
                            output = buffcmd[2];                      
                            x1 = Convert.ToInt32(buffcmd[3]);
                            y1 = Convert.ToInt32(buffcmd[4]);
                            x2 = Convert.ToInt32(buffcmd[5]);
                            y2 = Convert.ToInt32(buffcmd[6]);
                            value = Convert.ToInt32(buffcmd[7]);

                            picEdit.ImageFill(path, input, x1, y1, x2, y2, value, output, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region fill_left
                /***************/
                case "fill_left":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : fill_left [entrée] [sortie] [x] [valeur]";
                        else
                            m_texte = "Syntax: fill_left [input] [output] [x] [value]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int x;
                            int value;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            x = Convert.ToInt32(buffcmd[3]);
                            value = Convert.ToInt32(buffcmd[4]);

                            picEdit.ImageFillLeft(path, input, x, value, output, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion

                #region fill_right
                /************/
                case "fill_right":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : fill_right [entrée] [sortie] [x] [valeur]";
                        else
                            m_texte = "Syntax: fill_right [input] [output] [x] [value]";

                        if (buffcmd.Length != 5)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            int x;
                            int value;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            x = Convert.ToInt32(buffcmd[3]);
                            value = Convert.ToInt32(buffcmd[4]);

                            picEdit.ImageFillRight(path, input, x, value, output, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Log (different de l_log)
                /*******************/
                case "log":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (Global.LANGUE == "FR")
                            m_texte = "Syntaxe : log [entrée] [sortie]";
                        else
                            m_texte = "Syntax: log [input] [output]";

                        if (buffcmd.Length != 3)
                        {
                            msg(txtOut);
                            return false;
                        }

                        try
                        {
                            String input;
                            String output;
                            input = buffcmd[1];
                            output = buffcmd[2];
                            picEdit.Log(path, input, output, ref header);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            msg2(txtOut);
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region PError
                /*******************/
                case "perror":
                    {
                        txtOut.Text += "> " + command + "\r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        if (buffcmd.Length != 5)
                        {
                            txtOut.Text += "Syntaxe : perror [fichier d'entrée] [fichier de sortie] [pas temporel (s)] [échelle (\"/pixels)]\r\n";
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }

                        try
                        {
                            String in_file;
                            String out_file;
                            double time_step;
                            double scale;

                            in_file = buffcmd[1];
                            out_file = buffcmd[2];
                            time_step = Convert.ToDouble(buffcmd[3]);
                            scale = Convert.ToDouble(buffcmd[4]);
                            // scale is passed before time_step, the reverse of their order on the
                            // command line.
                            proc2.PeriodicError(path, in_file, out_file, scale, time_step, txtOut);

                            txtOut.Text += "Ok." + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();
                        }
                        catch
                        {
                            txtOut.Text += "Exécution incorrecte de perror" + Environment.NewLine;
                            txtOut.SelectionStart = txtOut.TextLength;
                            txtOut.ScrollToCaret();
                            Application.DoEvents();

                            SystemSounds.Beep.Play();
                            return false;
                        }
                        break;
                    }
                #endregion
                
                #region Default
                /*************/
                default:
                    {
                        // An unknown command beeps but still returns true, so callers cannot tell
                        // it from success by the return value.
                        txtOut.Text += "Commande  ' " + command + " ' inconnue. \r\n";
                        txtOut.SelectionStart = txtOut.TextLength;
                        txtOut.ScrollToCaret();
                        Application.DoEvents();

                        SystemSounds.Beep.Play();
                        break;
                    }
                #endregion
            }
            // Reached after every case that did not return early, including the failure paths in
            // tilt and loadppm.
            return true;
        }
        #endregion
    }
}
