/*
 * Builds a dialog that lets the user pick a reference spectrum from several star lists and pass
 * the choice to the owning Form1 through ChargeDataBase, or open a PNG chart from the
 * Global.DATABASE folder in a window of its own. The constructor reads miles.lst, miles2.lst,
 * calspec.lst and mybase\mybase.lst into parallel string arrays and fills each combo in the same
 * order, so a combo's SelectedIndex indexes those arrays; a missing file disables that combo and
 * its button. The Pickles, NOA and UVES lists are hard-coded instead. The load handlers cast Owner
 * to Form1, so the form must be shown with a Form1 owner before any button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class DisplayDataBase : Form
    {
                
        /// <summary>
        /// flag_base chooses which of two Pickles lists is offered and is kept in m_flag_data_base,
        /// the same field the flag_NOA setter writes when it enables or disables the controls.
        /// </summary>
        public DisplayDataBase(bool flag_base)
        {
            // Must run first: every block below writes to combos, buttons and labels that
            // InitializeComponent creates.
            InitializeComponent();
            m_flag_data_base = flag_base;

            string file;
            //---------------------------- Miles -------------------------------
            file = Global.DATABASE + "miles.lst";

            // Each list file is read twice. The first pass only counts non-blank lines to size the
            // arrays, and the second fills them. Both passes skip blank lines the same way, so k
            // ends equal to the array length; with three entries and one blank line, k is 3 and
            // the slots are 0 to 2.
            if (File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);

                string data;
                int k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne compte pas les lignes vides
                    if (data.Length == 0) continue;
                    k++;
                }

                // The reader is closed before the second pass, which opens a new reader from the
                // top of the file.
                sr.Close();
                sr.Dispose();

                miles_nom=new string[k];
                miles_AD = new string[k];
                miles_DEC = new string[k];
                miles_type = new string[k];
                miles_magnitude = new string[k];

                sr = new StreamReader(file);

                // Runs of spaces and tabs count as one separator because of RemoveEmptyEntries. A
                // line needs at least nine fields: name, three right-ascension parts, three
                // declination parts, type and magnitude. A shorter line throws
                // IndexOutOfRangeException and aborts the constructor.
                char[] delimiterChars = { ' ', '\t' };

                k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne lit pas les lignes vides
                    if (data.Length == 0) continue;

                    string[] mots = data.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    string nom= mots[0];
                    miles_nom[k] = nom;

                    // ascension
                    string h = mots[1];
                    string m = mots[2];
                    string s = mots[3];
                    // The three parts are joined with colons, so fields "10 08 22" become
                    // "10:08:22"; the declination below is built the same way.
                    miles_AD[k] = h + ":" + m + ":" + s;

                    // declinaison
                    h = mots[4];
                    m = mots[5];
                    s = mots[6];
                    miles_DEC[k] = h + ":" + m + ":" + s;

                    // type
                    miles_type[k] = mots[7];

                    // magnitude
                    miles_magnitude[k] = mots[8];

                    // The combo text is the name followed by two spaces and the type in brackets.
                    // btnMiles_Click uses only the index and reads the name from miles_nom, so
                    // this text is for display only.
                    string item = nom + "  (" + mots[7] + ")";

                    comboMiles.Items.Add(item);
                    k++;
                }

                sr.Close();
                sr.Dispose();

                // If the file exists but has no non-blank line, the combo is empty and setting
                // index 0 throws ArgumentOutOfRangeException.
                comboMiles.SelectedIndex = 0;
                comboMiles.Enabled = true;
                btnMiles.Enabled = true;
            }
            else
            {
                // The Miles controls stay disabled when the file is absent, so btnMiles_Click
                // never reads the null arrays.
                comboMiles.Enabled = false;
                btnMiles.Enabled = false;
            }
            //------------------------------------------------------------------

            //---------------------------- Miles2-------------------------------
            file = Global.DATABASE + "miles2.lst";

            if (File.Exists(file))
            {
                // Same format and two-pass read as miles.lst. The results go to separate miles2
                // arrays but are later shown in the same Miles labels.
                StreamReader sr = new StreamReader(file);

                string data;
                int k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne compte pas les lignes vides
                    if (data.Length == 0) continue;
                    k++;
                }

                sr.Close();
                sr.Dispose();

                miles2_nom = new string[k];
                miles2_AD = new string[k];
                miles2_DEC = new string[k];
                miles2_type = new string[k];
                miles2_magnitude = new string[k];

                sr = new StreamReader(file);

                char[] delimiterChars = { ' ', '\t' };

                k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne lit pas les lignes vides
                    if (data.Length == 0) continue;

                    string[] mots = data.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    string nom = mots[0];
                    miles2_nom[k] = nom;

                    // ascension
                    string h = mots[1];
                    string m = mots[2];
                    string s = mots[3];
                    miles2_AD[k] = h + ":" + m + ":" + s;

                    // declinaison
                    h = mots[4];
                    m = mots[5];
                    s = mots[6];
                    miles2_DEC[k] = h + ":" + m + ":" + s;

                    // type
                    miles2_type[k] = mots[7];

                    // magnitude
                    miles2_magnitude[k] = mots[8];

                    string item = nom + "  (" + mots[7] + ")";

                    comboMiles2.Items.Add(item);
                    k++;
                }

                sr.Close();
                sr.Dispose();

                comboMiles2.SelectedIndex = 0;
                comboMiles2.Enabled = true;
                btnMiles2.Enabled = true;
            }
            else
            {
                comboMiles2.Enabled = false;
                btnMiles2.Enabled = false;
            }

            //------------------------------------------------------------------

            //---------------------------- Calspec -------------------------------
            file = Global.DATABASE + "calspec.lst";

            // Same two-pass read as the Miles lists, with one difference in field order below.
            if (File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);

                string data;
                int k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne compte pas les lignes vides
                    if (data.Length == 0) continue;
                    k++;
                }

                sr.Close();
                sr.Dispose();

                calspec_nom = new string[k];
                calspec_AD = new string[k];
                calspec_DEC = new string[k];
                calspec_type = new string[k];
                calspec_magnitude = new string[k];

                sr = new StreamReader(file);

                char[] delimiterChars = { ' ', '\t' };

                k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne lit pas les lignes vides
                    if (data.Length == 0) continue;

                    string[] mots = data.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    string nom = mots[0];
                    calspec_nom[k] = nom;

                    // ascension
                    string h = mots[1];
                    string m = mots[2];
                    string s = mots[3];
                    calspec_AD[k] = h + ":" + m + ":" + s;

                    // declinaison
                    h = mots[4];
                    m = mots[5];
                    s = mots[6];
                    calspec_DEC[k] = h + ":" + m + ":" + s;

                    // magnitude
                    calspec_magnitude[k] = mots[7];

                    // type
                    calspec_type[k] = mots[8];

                    // Unlike the Miles files, field 7 is stored as the magnitude and field 8 as
                    // the type, and the combo shows the name alone.
                    string item = nom;

                    comboCALSPEC.Items.Add(item);
                    k++;
                }

                sr.Close();
                sr.Dispose();

                comboCALSPEC.SelectedIndex = 0;
                comboCALSPEC.Enabled = true;
                btnCALSPEC.Enabled = true;
            }
            else
            {
                comboCALSPEC.Enabled = false;
                btnCALSPEC.Enabled = false;
            }

            //------------------------------------------------------------------

            //---------------------------- Elodie -------------------------------
            file = Global.DATABASE + "mybase\\mybase.lst";

            // The path adds a subfolder with a backslash separator. Each line needs at least three
            // fields. Only the first is kept, in mybase_index, and btnElodie_Click later passes it
            // as the file argument; the name and type only build the combo text.
            if (File.Exists(file))
            {
                StreamReader sr = new StreamReader(file);

                string data;
                int k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne compte pas les lignes vides
                    if (data.Length == 0) continue;
                    k++;
                }

                sr.Close();
                sr.Dispose();

                mybase_index = new string[k];

                sr = new StreamReader(file);

                char[] delimiterChars = { ' ', '\t' };

                k = 0;
                while ((data = sr.ReadLine()) != null)
                {
                    data = data.Trim();

                    // On ne lit pas les lignes vides
                    if (data.Length == 0) continue;

                    string[] mots = data.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);

                    mybase_index[k] = mots[0];

                    string nom=mots[1];
                    string star_type = mots[2];
                    // One space before the bracket here, where the Miles combos use two.
                    string item = nom + " (" + star_type + ")";

                    comboElodie.Items.Add(item);
                    k++;
                }

                sr.Close();
                sr.Dispose();

                // As with the other files, a file with no non-blank line leaves the combo empty
                // and this line throws.
                comboElodie.SelectedIndex = 0;
                comboElodie.Enabled = true;
                btnElodie.Enabled = true;
            }
            else
            {
                comboElodie.Enabled = false;
                btnElodie.Enabled = false;
            }
           
            //------------------------------------------------------------------



            if (!m_flag_data_base)
            {
                // When the flag is false, the short list of 21 types is offered and index 7,
                // "A0V", is preselected. btnPickles_Click sends only the index, so one index means
                // a different type in each list: index 7 is "A0V" here but "A3V" in the long list
                // below.
                comboPickles.Items.AddRange(new object[] { "O5V",
        "O9V",
        "B0V",
        "B1V",
        "B3V",
        "B8V",
        "B9V",
        "A0V",
        "A2V",
        "A3V",
        "A5V",
        "A7V",
        "F0V",
        "F2V",
        "F5V",
        "F8V",
        "G0V",
        "G2V",
        "G5V",
        "G8V",
        "K0V" });
                comboPickles.SelectedIndex = 7;
            }
            else
            {
                // The long list is used when the constructor flag is true.
                comboPickles.Items.AddRange(new object[] {
            "A0I",
            "A0III",
            "A0IV",
            "A0V",
            "A2I",
            "A2V",
            "A3III",
            "A3V",
            "A5III",
            "A5V",
            "A7III",
            "A7V",
            "B0I",
            "B0V",
            "B1I",
            "B1V",
            "B2II",
            "B2IV",
            "B3I",
            "B3III",
            "B3V",
            "B5I",
            "B5II",
            "B5III",
            "B6IV",
            "B8I",
            "B8V",
            "B9III",
            "B9V",
            "F0I",
            "F0II",
            "F0III",
            "F0V",
            "F2II",
            "F2V",
            "F5I",
            "F5III",
            "F5IV",
            "F5V",
            "F6V",
            "F8I",
            "F8IV",
            "F8V",
            "G0I",
            "G0III",
            "G0IV",
            "G0V",
            "G2I",
            "G2IV",
            "G2V",
            "G5I",
            "G5II",
            "G5III",
            "G5IV",
            "G5V",
            "G8I",
            "G8III",
            "G8IV",
            "G8V",
            "K0III",
            "K0IV",
            "K0V",
            "K1III",
            "K1IV",
            "K2I",
            "K2III",
            "K2V",
            "K3I",
            "K3III",
            "K3IV",
            "K3V",
            "K4I",
            "K4III",
            "K4V",
            "K5III",
            "K5V",
            "K7V",
            "M0III",
            "M0V",
            "M1III",
            "M1V",
            "M2I",
            "M2III",
            "M2V",
            "M3II",
            "M3III",
            "M3V",
            "M4III",
            "M4V",
            "M5III",
            "M5V",
            "M6III",
            "M6V",
            "M7III",
            "M8III",
            "M9III",
            "O5V",
            "O8III",
            "O9V"});
                // The first entry, "A0I", is selected by default in the long list.
                comboPickles.SelectedIndex = 0;
            }
            // Enabled here whatever the flag; flag_NOA does not touch the Pickles controls.
            comboPickles.Enabled = true;



            // btnNOA_Click reads DataBase.noa_* arrays at the combo's index, so this item order
            // must match the order of those arrays.
            comboNOA.Items.AddRange(new object[] {
            "HD224926 (B6IV)",
            "HD225132 (B9IV)",
            "HD358 (B8V)",
            "HD886 (B2IV)",
            "HD3360 (B2IV)",
            "HD11636 (A5V)",
            "HD18296 (B9III)",
            "HD27295 (B9IV)",
            "HD30614 (O9.5e)",
            "HD30739 (A0V)",
            "HD33904 (B9IV)",
            "HD34578 (A5II)",
            "HD36861 (O8III)",
            "HD38899 (B9IV)",
            "HD39283 (A2V)",
            "HD40183 (A2V)",
            "HD47105 (A0IV)",
            "HD51309 (B3Ib)",
            "HD56986 (F0IV)",
            "HD58946 (F0V)",
            "HD60179 (A0V)",
            "HD74280 (B3V)",
            "HD79469 (B9.5V)",
            "HD81937 (F0IV)",
            "HD87141 (F5V)",
            "HD87737 (A0Ib)",
            "HD89254 (F2III)",
            "HD97603 (A4V)",
            "HD98991 (F5III)",
            "HD100889 (B9.5V)",
            "HD103287 (A0V)",
            "HD106591 (A3V)",
            "HD114330 (A0IV)",
            "HD114642 (F5.5V)",
            "HD118098 (A3V)",
            "HD130109 (A0V)",
            "HD135742 (B8V)",
            "HD141003 (A3V)",
            "HD145502 (B2IV)",
            "HD149757 (O9V)",
            "HD152614 (B8V)",
            "HD153808 (A0V)",
            "HD161056 (B1.5V)",
            "HD161868 (A0V)",
            "HD166014 (B9V)",
            "HD167771 (O7III)",
            "HD177724 (A0V)",
            "HD177817 (B7V)",
            "HD184930 (B5III)",
            "HD193432 (B9IV)",
            "HD195810 (B6III)",
            "HD196867 (B9V)",
            "HD198001 (A1V)",
            "HD205637(B3V)",
            "HD206165 (B3I)",
            "HD214923 (B8V)",
            "HD222439 (B9V)"});

            // Because the style is DropDownList and an item is selected here, btnNOA_Click can
            // rely on a valid index without a -1 check.
            comboNOA.SelectedIndex = 0;
            comboNOA.Enabled = true;

            // The same ordering rule applies: btnUVES_Click reads DataBase.uves_* arrays at this
            // combo's index.
            comboUVES.Items.AddRange(new object[] {
            "Aldebaran (K5III)",
            "Altair (A7V)",
            "Arcturus (K1.5III)",
            "Bellatrix (B2III)",
            "Castor (A2V)",
            "Procyon (F5IV)",
            "Regulus (B7V)",
            "Rigel (B8Iab)"});
            comboUVES.SelectedIndex = 0;
            comboUVES.Enabled = true;

            // The detail labels start empty and are only filled when their load button is clicked.
            lblNoaNom.Text = "";
            lblNoaType.Text = "";
            lblNoaMagnitude.Text = "";
            lblNoaAd.Text = "";
            lblNoaDec.Text = "";

            lblUvesNom.Text = "";
            lblUvesType.Text = "";
            lblUvesMagnitude.Text = "";
            lblUvesAd.Text = "";
            lblUvesDec.Text = "";

            lblCALSPECNom.Text = "";
            lblCALSPECType.Text = "";
            lblCALSPECMagnitude.Text = "";
            lblCALSPECAd.Text = "";
            lblCALSPECDec.Text = "";

            lblMilesNom.Text = "";
            lblMilesType.Text = "";
            lblMilesMagnitude.Text = "";
            lblMilesAD.Text = "";
            lblMilesDEC.Text = "";

            lblElodieNom.Text = "";
        }

        /// <summary>
        /// Sends the key "pickles" and the raw index, which points into whichever Pickles list the
        /// constructor chose.
        /// </summary>
        private void btnPickles_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;
            int index = comboPickles.SelectedIndex;
            mainform.ChargeDataBase("pickles", index);
        }

        /// <summary>
        /// A new DataBase is built on each click, and init_noa must run before its noa_* arrays are
        /// read below.
        /// </summary>
        private void btnNOA_Click(object sender, EventArgs e)
        {
            
            DataBase database = new DataBase();
            database.init_noa();

            Form1 mainform = (Form1)this.Owner;
            int index = comboNOA.SelectedIndex;
            // The owner loads the spectrum before the labels change. If ChargeDataBase throws, the
            // labels keep showing the previous star.
            mainform.ChargeDataBase("NOA", index);


            lblNoaNom.Text = database.noa_nom[index];
            lblNoaType.Text = database.noa_type[index];
            lblNoaMagnitude.Text = database.noa_magnitude[index];
            lblNoaAd.Text = database.noa_ad[index];
            lblNoaDec.Text = database.noa_dec[index];
            
        }

        /// <summary>
        /// Each click opens another top-level window with no owner. The window is shown first and
        /// then sized from the image.
        /// </summary>
        private void btnNeon_Click(object sender, EventArgs e)
        {
            Form imgform = new Form();
            imgform.Show();

            PictureBox pbox = new PictureBox();

            // The file is opened through File.OpenRead (a backslash path reaches GDI+ unmapped
            // under Mono); this throws if the file is missing or is not a readable image, and the
            // stream stays open while the image is in use.
            pbox.Image = Image.FromStream(File.OpenRead(Global.DATABASE + "neon_vis.png"));
            int imgwidth = pbox.Image.Width;
            int imgheight = pbox.Image.Height;
       
            pbox.Show();

            // SetBounds sets the outer window size, so 18 and 20 pixels are added for the frame
            // and title bar; an 800 x 200 image gives an 818 x 220 window.
            imgform.SetBounds(50,50,imgwidth+18,imgheight+20);
            imgform.FormBorderStyle = FormBorderStyle.FixedSingle;
            imgform.MaximizeBox = false;
            imgform.MinimizeBox = false;
            imgform.Text = "Neon (vis)";
            // The window uses the executable's own icon.
            imgform.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            imgform.Controls.Add(pbox);
            // Docking after Add makes the picture fill the client area. With the default SizeMode,
            // the image is drawn at its own size from the top-left corner and is not scaled.
            pbox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Same window-building steps as btnNeon_Click, with neon_ir.png and its own title.
        /// </summary>
        private void btnNeonIR_Click(object sender, EventArgs e)
        {
            Form imgform = new Form();
            imgform.Show();

            PictureBox pbox = new PictureBox();

            pbox.Image = Image.FromStream(File.OpenRead(Global.DATABASE + "neon_ir.png"));
            int imgwidth = pbox.Image.Width;
            int imgheight = pbox.Image.Height;

            pbox.Show();

            imgform.SetBounds(50, 50, imgwidth + 18, imgheight + 20);
            imgform.FormBorderStyle = FormBorderStyle.FixedSingle;
            imgform.MaximizeBox = false;
            imgform.MinimizeBox = false;
            imgform.Text = "Neon (IR)";
            imgform.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            imgform.Controls.Add(pbox);
            pbox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Same steps as btnNeon_Click, with argon.png.
        /// </summary>
        private void btnArgon_Click(object sender, EventArgs e)
        {
            Form imgform = new Form();
            imgform.Show();

            PictureBox pbox = new PictureBox();

            pbox.Image = Image.FromStream(File.OpenRead(Global.DATABASE + "argon.png"));
            int imgwidth = pbox.Image.Width;
            int imgheight = pbox.Image.Height;

            pbox.Show();

            imgform.SetBounds(50, 50, imgwidth + 18, imgheight + 20);
            imgform.FormBorderStyle = FormBorderStyle.FixedSingle;
            imgform.MaximizeBox = false;
            imgform.MinimizeBox = false;
            imgform.Text = "Argon";
            imgform.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            imgform.Controls.Add(pbox);
            pbox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Same steps as btnNeon_Click, with balmer.png.
        /// </summary>
        private void btnBalmer_Click(object sender, EventArgs e)
        {
            Form imgform = new Form();
            imgform.Show();

            PictureBox pbox = new PictureBox();

            pbox.Image = Image.FromStream(File.OpenRead(Global.DATABASE + "balmer.png"));
            int imgwidth = pbox.Image.Width;
            int imgheight = pbox.Image.Height;

            pbox.Show();

            imgform.SetBounds(50, 50, imgwidth + 18, imgheight + 20);
            imgform.FormBorderStyle = FormBorderStyle.FixedSingle;
            imgform.MaximizeBox = false;
            imgform.MinimizeBox = false;
            imgform.Text = "Balmer";
            imgform.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            imgform.Controls.Add(pbox);
            pbox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Follows the btnNOA_Click pattern with init_uves and the uves_* arrays, which must line
        /// up with the combo order set in the constructor.
        /// </summary>
        private void btnUVES_Click(object sender, EventArgs e)
        {
            DataBase database = new DataBase();
            database.init_uves();

            Form1 mainform = (Form1)this.Owner;
            int index = comboUVES.SelectedIndex;
            mainform.ChargeDataBase("UVES", index);

            lblUvesNom.Text = database.uves_nom[index];
            lblUvesType.Text = database.uves_type[index];
            lblUvesMagnitude.Text = database.uves_magnitude[index];
            lblUvesAd.Text = database.uves_ad[index];
            lblUvesDec.Text = database.uves_dec[index];
            
        }



        /// <summary>
        /// The designer turns off the control box, so this button is the way the dialog is closed.
        /// Closing is left to Form1.Fermer_DataBase.
        /// </summary>
        private void btn_Fermer_Dtatbase_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;

            mainform.Fermer_DataBase();
        }

        /// <summary>
        /// Unlike the index-based handlers, this one passes the key stored from the first field of
        /// mybase.lst.
        /// </summary>
        private void btnElodie_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;

            int index = comboElodie.SelectedIndex;
            // An index of -1 means nothing is selected, which can happen when the combo was never
            // filled.
            if (index == -1) return;

            string file = mybase_index[index];
            mainform.ChargeDataBase("MYBASE", file);

            // Any value of Global.LANGUE other than "FR" gets the English label.
            if (Global.LANGUE == "FR") 
                lblElodieNom.Text = "Fichier : " + mybase_index[index];
            else
                lblElodieNom.Text = "File: " + mybase_index[index];
        }

        /// <summary>
        /// Same steps as btnNeon_Click, except the height margin is 36 instead of 20.
        /// </summary>
        private void btnH2O_Click(object sender, EventArgs e)
        {
            Form imgform = new Form();
            imgform.Show();

            PictureBox pbox = new PictureBox();

            pbox.Image = Image.FromStream(File.OpenRead(Global.DATABASE + "h2o.png"));
            int imgwidth = pbox.Image.Width;
            int imgheight = pbox.Image.Height;

            pbox.Show();

            // The height margin is 36 here, so an 800 x 200 image gives an 818 x 236 window.
            imgform.SetBounds(50, 50, imgwidth + 18, imgheight + 36);
            imgform.FormBorderStyle = FormBorderStyle.FixedSingle;
            imgform.MaximizeBox = false;
            imgform.MinimizeBox = false;
            imgform.Text = "H2O";
            imgform.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            imgform.Controls.Add(pbox);
            pbox.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// There is no combo for this entry, so a fixed index of 0 is sent with the key "SUN".
        /// </summary>
        private void btnSun_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;
            mainform.ChargeDataBase("SUN",0);
        }

        /// <summary>
        /// The star name from miles_nom is passed as the file argument under the key "MILES". The
        /// labels get "Type = " and "V = " prefixes.
        /// </summary>
        private void btnMiles_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;

            int index = comboMiles.SelectedIndex;
            if (index == -1) return;

            string file = miles_nom[index];
            mainform.ChargeDataBase("MILES", file);

            lblMilesNom.Text = miles_nom[index];
            lblMilesType.Text = "Type = " + miles_type[index];
            lblMilesMagnitude.Text = "V = " + miles_magnitude[index];
            lblMilesAD.Text = miles_AD[index];
            lblMilesDEC.Text = miles_DEC[index];
        }

        /// <summary>
        /// Sends the same "MILES" key as btnMiles_Click, so only the name tells the two lists
        /// apart. Both handlers write the same labels, and the last click wins.
        /// </summary>
        private void btnMiles2_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;

            int index = comboMiles2.SelectedIndex;
            if (index == -1) return;

            string file = miles2_nom[index];
            mainform.ChargeDataBase("MILES", file);

            lblMilesNom.Text = miles2_nom[index];
            lblMilesType.Text = "Type = " + miles2_type[index];
            lblMilesMagnitude.Text = "V = " + miles2_magnitude[index];
            lblMilesAD.Text = miles2_AD[index];
            lblMilesDEC.Text = miles2_DEC[index];
        }

        /// <summary>
        /// Passes the CALSPEC name as the file argument. The labels reuse the "Type = " and "V = "
        /// prefixes on the fields stored from calspec.lst.
        /// </summary>
        private void btnCALSPEC_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;

            int index = comboCALSPEC.SelectedIndex;
            if (index == -1) return;

            string file = calspec_nom[index];
            mainform.ChargeDataBase("CALSPEC", file);

            lblCALSPECNom.Text = calspec_nom[index];
            lblCALSPECType.Text = "Type = " + calspec_type[index];
            lblCALSPECMagnitude.Text = "V = " + calspec_magnitude[index];
            lblCALSPECAd.Text = calspec_AD[index];
            lblCALSPECDec.Text = calspec_DEC[index];
        }

        /// <summary>
        /// Sends the key "TELLURIQUES" with a fixed index of 0.
        /// </summary>
        private void btnTelluric_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;
            mainform.ChargeDataBase("TELLURIQUES", 0);
        }

        /// <summary>
        /// The Vega button sends the key "TELLURIQUES2" with index 0, not a key named after the
        /// button, so trace it in ChargeDataBase by that key.
        /// </summary>
        private void btnVega_Click(object sender, EventArgs e)
        {
            Form1 mainform = (Form1)this.Owner;
            mainform.ChargeDataBase("TELLURIQUES2", 0);
        }
    }
}
