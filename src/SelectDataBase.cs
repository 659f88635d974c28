/*
 * Reads star catalogue list files from Global.DATABASE, fills one dropdown per catalogue, and
 * turns the user's pick into a spectrum file path that callers read through Nom after the form
 * closes. The constructor does all loading: each list file is read twice (once to count non-blank
 * lines, once to fill parallel arrays and the matching combo), and built-in lists fill the
 * Pickles, NOA and UVES combos. flag_data_base, passed in and kept in m_flag_data_base, picks
 * which Pickles list is shown, which groups are enabled, and how btnPickles_Click builds its path.
 * Each button handler maps its combo's SelectedIndex to an array entry or a DataBase table, stores
 * the resulting path in chemin_fichier, then closes the form; the cancel button stores an empty
 * string instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class SelectDataBase : Form
    {
        /// <summary>
        /// Per-catalogue parallel arrays filled by the constructor: entry i belongs to combo item
        /// i, and AD and DEC hold the three coordinate fields joined with colons. The handlers find
        /// a star's name by combo position, so array order and combo order must stay in step.
        /// </summary>
        private string[] miles_nom, miles_AD, miles_DEC, miles_type, miles_magnitude;
        private string[] miles2_nom, miles2_AD, miles2_DEC, miles2_type, miles2_magnitude;
        private string[] calspec_nom, calspec_AD, calspec_DEC, calspec_type, calspec_magnitude;
        /// <summary>
        /// First field of each mybase.lst line, used by btnElodie_Click as the base name of a .fits
        /// file in the mybase subfolder.
        /// </summary>
        private string[] mybase_index;

        /// <summary>
        /// Result of the dialog: a full file path, or an empty string after cancel or when a combo
        /// had no selection.
        /// </summary>
        string chemin_fichier = "";
        /// <summary>
        /// Read by the caller after the form closes to get the chosen path; the setter writes the
        /// same backing field the handlers fill.
        /// </summary>
        public string Nom
        {
            get { return chemin_fichier; }
            set { chemin_fichier = value; }
        }

        #region "SelectDataBase"
        /// <summary>
        /// Kept so btnPickles_Click can take the same branch that chose the Pickles list in the
        /// constructor, keeping list and lookup table in step.
        /// </summary>
        bool m_flag_data_base;
        /// <summary>
        /// The flag picks the Pickles list shown and which catalogue groups can be used; all combos
        /// are filled before the form is shown.
        /// </summary>
        public SelectDataBase(bool flag_data_base)
        {
            InitializeComponent();
            m_flag_data_base = flag_data_base;

            // miles.lst
            string miles_LST = Global.DATABASE + "miles.lst";
            // Each list file is optional; when it is absent its combo and button are disabled
            // here.
            if (File.Exists(miles_LST))
            {
                // First pass only counts trimmed non-blank lines so the arrays can be sized
                // exactly; a file with three data lines and one blank line gives i = 3.
                StreamReader sfile = new StreamReader(miles_LST);
                // calcul de la taille du tableau
                string line;
                int i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0) i++;
                }
                sfile.Close(); sfile.Dispose();

                miles_nom = new string[i];
                miles_AD = new string[i];
                miles_DEC = new string[i];
                miles_type = new string[i];
                miles_magnitude = new string[i];
                // Space and tab separate fields, and RemoveEmptyEntries makes runs of spaces or
                // tabs count as a single separator.
                char[] delimiterChar = { ' ', '\t' };
                string[] fields;
                sfile = new StreamReader(miles_LST);

                i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        // Expected layout is name, three right-ascension fields, three declination
                        // fields, type, magnitude; for "Star 12 30 45 -05 10 20 G2V 6.3" AD
                        // becomes "12:30:45", DEC "-05:10:20" and the combo shows "Star  (G2V)".
                        fields = line.Split(delimiterChar, StringSplitOptions.RemoveEmptyEntries);
                        string Nom = fields[0];
                        miles_nom[i] = Nom;
                        string ADH = fields[1];
                        string ADM = fields[2];
                        string ADS = fields[3];
                        miles_AD[i] = ADH + ":" + ADM + ":" + ADS;
                        string DECH = fields[4];
                        string DECM = fields[5];
                        string DECS = fields[6];
                        miles_DEC[i] = DECH + ":" + DECM + ":" + DECS;
                        miles_type[i] = fields[7];
                        miles_magnitude[i] = fields[8];
                        // The displayed text is for the user only; btnMiles_Click looks the name
                        // up by index, so the text format can change without breaking the lookup.
                        string ligne = Nom + "  (" + fields[7] + ")";
                        this.comboMiles.Items.Add(ligne);
                        i++;
                    }
                }
                sfile.Close(); sfile.Dispose();
                // The first star is preselected so the button has a selection to resolve.
                this.comboMiles.SelectedIndex = 0;
                this.comboMiles.Enabled = true;
                this.btnMiles.Enabled = true;
            }
            else
            {
                this.comboMiles.Enabled = false;
                this.btnMiles.Enabled = false;
            }

            // miles2.lst
            string miles2_LST = Global.DATABASE + "miles2.lst";
            // miles2.lst uses the same field layout as miles.lst and fills the second Miles group.
            if (File.Exists(miles2_LST))
            {
                StreamReader sfile = new StreamReader(miles2_LST);
                // calcul de la taille du tableau
                string line;
                int i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0) i++;
                }
                sfile.Close(); sfile.Dispose();

                miles2_nom = new string[i];
                miles2_AD = new string[i];
                miles2_DEC = new string[i];
                miles2_type = new string[i];
                miles2_magnitude = new string[i];
                char[] delimiterChar = { ' ', '\t' };
                string[] fields;
                sfile = new StreamReader(miles2_LST);

                i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        fields = line.Split(delimiterChar, StringSplitOptions.RemoveEmptyEntries);
                        string Nom = fields[0];
                        miles2_nom[i] = Nom;
                        string ADH = fields[1];
                        string ADM = fields[2];
                        string ADS = fields[3];
                        miles2_AD[i] = ADH + ":" + ADM + ":" + ADS;
                        string DECH = fields[4];
                        string DECM = fields[5];
                        string DECS = fields[6];
                        miles2_DEC[i] = DECH + ":" + DECM + ":" + DECS;
                        miles2_type[i] = fields[7];
                        miles2_magnitude[i] = fields[8];
                        string ligne = Nom + "  (" + fields[7] + ")";
                        this.comboMiles2.Items.Add(ligne);
                        i++;
                    }
                }
                sfile.Close(); sfile.Dispose();
                this.comboMiles2.SelectedIndex = 0;
                this.comboMiles2.Enabled = true;
                this.btnMiles2.Enabled = true;

            }
            else
            {
                this.comboMiles2.Enabled = false;
                this.btnMiles2.Enabled = false;
            }

            // calspec.lst
            string calspec_LST = Global.DATABASE + "calspec.lst";
            // calspec.lst uses the same first seven fields as the Miles files.
            if (File.Exists(calspec_LST))
            {
                StreamReader sfile = new StreamReader(calspec_LST);
                // calcul de la taille du tableau
                string line;
                int i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0) i++;
                }
                sfile.Close(); sfile.Dispose();

                calspec_nom = new string[i];
                calspec_AD = new string[i];
                calspec_DEC = new string[i];
                calspec_type = new string[i];
                calspec_magnitude = new string[i];
                char[] delimiterChar = { ' ', '\t' };
                string[] fields;
                sfile = new StreamReader(calspec_LST);

                i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        fields = line.Split(delimiterChar, StringSplitOptions.RemoveEmptyEntries);
                        string Nom = fields[0];
                        calspec_nom[i] = Nom;
                        string ADH = fields[1];
                        string ADM = fields[2];
                        string ADS = fields[3];
                        calspec_AD[i] = ADH + ":" + ADM + ":" + ADS;
                        string DECH = fields[4];
                        string DECM = fields[5];
                        string DECS = fields[6];
                        calspec_DEC[i] = DECH + ":" + DECM + ":" + DECS;
                        // Here field 7 is stored as magnitude and field 8 as type, the reverse of
                        // the Miles files, and the combo shows the name alone.
                        calspec_magnitude[i] = fields[7];
                        calspec_type[i] = fields[8];
                        string ligne = Nom;
                        this.comboCALSPEC.Items.Add(ligne);
                        i++;
                    }
                }
                sfile.Close(); sfile.Dispose();
                this.comboCALSPEC.SelectedIndex = 0;
                this.comboCALSPEC.Enabled = true;
                this.btnCALSPEC.Enabled = true;
            }
            else
            {
                this.comboCALSPEC.Enabled = false;
                this.btnCALSPEC.Enabled = false;
            }

            // mybase.lst
            string mybase_LST = Global.DATABASE + "mybase\\mybase.lst";
            // The user list sits in a mybase subfolder, and its lines hold an index used as file
            // name, a display name and a type, in that order.
            if (File.Exists(mybase_LST))
            {
                StreamReader sfile = new StreamReader(mybase_LST);
                // calcul de la taille du tableau
                string line;
                int i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0) i++;
                }
                sfile.Close(); sfile.Dispose();

                mybase_index = new string[i];
                char[] delimiterChar = { ' ', '\t' };
                string[] fields;
                sfile = new StreamReader(mybase_LST);

                i = 0;
                while ((line = sfile.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        fields = line.Split(delimiterChar, StringSplitOptions.RemoveEmptyEntries);
                        mybase_index[i] = fields[0];
                        string Nom = fields[1];
                        string type = fields[2];
                        string ligne = Nom + " (" + type + ")";
                        this.comboElodie.Items.Add(ligne);
                        i++;
                    }
                }
                sfile.Close(); sfile.Dispose();
                // This combo is only given a selection when the file produced items, so
                // btnElodie_Click can see SelectedIndex -1.
                if (this.comboElodie.Items.Count > 0) this.comboElodie.SelectedIndex = 0;
                this.comboElodie.Enabled = true;
                this.btnElodie.Enabled = true;
            }
            else
            {
                this.comboElodie.Enabled = false;
                this.btnElodie.Enabled = false;
            }

            // Etoiles de Landolt et Pickles
            if (!flag_data_base)
            {
                this.comboPickles.Items.AddRange(new object[] {
                "O5V",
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
                "K0V"});
                this.comboPickles.SelectedIndex = 0 + 7;
            }
            else
            {
                // With the flag the longer list is shown; btnPickles_Click indexes mybase.pickles2
                // by the selected position, so this order is what ties an item to its file name.
                this.comboPickles.Items.AddRange(new object[] {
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
                this.comboPickles.SelectedIndex = 0;
            }
            // The Pickles group is enabled in both modes.
            this.comboPickles.Enabled = true;

            // Etoiles de Silva et Cornell
            this.comboNOA.Items.AddRange(new object[] {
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
            this.comboNOA.SelectedIndex = 0;
            this.comboNOA.Enabled = true;

            // Etoiles Standard Uves
            this.comboUVES.Items.AddRange(new object[] {
                "Aldebaran (K5III)",
                "Altair (A7V)",
                "Arcturus (K1.5III)",
                "Bellatrix (B2III)",
                "Castor (A2V)",
                "Procyon (F5IV)",
                "Regulus (B7V)",
                "Rigel (B8Iab)"});
            this.comboUVES.SelectedIndex = 0;
            this.comboUVES.Enabled = true;
            // This block runs after the file checks and sets NOA, UVES, user base and both Miles
            // groups from the flag alone, replacing the enabled state set while loading; the
            // Pickles and CALSPEC groups are left as they were.
            if (!flag_data_base)
            {
                this.comboNOA.Enabled = false;
                btnNOA.Enabled = false;
                this.comboUVES.Enabled = false;
                btnUVES.Enabled = false;
                this.comboElodie.Enabled = false;
                btnElodie.Enabled = false;
                this.comboMiles.Enabled = false;
                btnMiles.Enabled = false;
                this.comboMiles2.Enabled = false;
                btnMiles2.Enabled = false;
            }
            else
            {
                this.comboNOA.Enabled = true;
                this.btnNOA.Enabled = true;
                this.comboUVES.Enabled = true;
                this.btnUVES.Enabled = true;
                this.comboElodie.Enabled = true;
                this.btnElodie.Enabled = true;
                this.comboMiles.Enabled = true;
                this.btnMiles.Enabled = true;
                this.comboMiles2.Enabled = true;
                this.btnMiles2.Enabled = true;
            }
        }
        #endregion

        #region "Liste"
        /// <summary>
        /// Cancel: the empty path tells the caller that no star was chosen.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            // Annulation du choix de l'etoile
            chemin_fichier = "";
            Close();
        }

        /// <summary>
        /// Both branches end with chemin_fichier set and the form closed.
        /// </summary>
        void btnPickles_Click(object sender, EventArgs e)
        {
            // Etoiles de Landolt et Pickles

            DataBase mybase = new DataBase();
            if (!m_flag_data_base)
            {
                // Without the flag the spectrum is not read from disk but copied from the built-in
                // table mybase.pickles, row by row, into a FileIO buffer of wavelength and value
                // columns.
                mybase.init_pickles();
                int k = this.comboPickles.SelectedIndex;
                // GetLength(0) gives the number of spectrum rows, which sizes the buffer and is
                // passed to SauveSpectre.
                int size = mybase.pickles[k].GetLength(0);
                string cheminWRK = Global.WORKING_PATH;
                // The file is written to the working folder under the selected text; choosing
                // "A0V" gives WORKING_PATH + "P_A0V.dat", overwriting any earlier file of that
                // name.
                string cheminPICKLES = cheminWRK + "P_" + comboPickles.Text.Trim() + ".dat";
                FileIO myspectre = new FileIO();
                myspectre.spectre = new double[size, 2];
                for (int i = 0; i < size; i++)
                {
                    myspectre.spectre[i, 0] = mybase.pickles[k][i, 0];
                    myspectre.spectre[i, 1] = mybase.pickles[k][i, 1];
                }
                // The spectrum is saved first so the returned path points to a file that now
                // exists.
                myspectre.SauveSpectre(cheminPICKLES, size);
                chemin_fichier = cheminPICKLES;
            }
            else
            {
                // With the flag the path points at a stored database file named from
                // mybase.pickles2 at the selected position, with nothing written.
                mybase.init_pickles2();
                string cheminBASE = Global.DATABASE;
                int k = this.comboPickles.SelectedIndex;
                chemin_fichier = cheminBASE + "P_" + mybase.pickles2[k] + ".dat";
            }
            Close();
        }

        /// <summary>
        /// Builds DATABASE + mybase.noa[k] + ".dat", where k is the combo position filled by the
        /// constructor's NOA list.
        /// </summary>
        void btnNOA_Click(object sender, EventArgs e)
        {
            // Etoiles de Silva et Cornell
            DataBase mybase = new DataBase();
            mybase.init_noa();
            string cheminBASE = Global.DATABASE;
            int k = this.comboNOA.SelectedIndex;
            chemin_fichier = cheminBASE + mybase.noa[k] + ".dat";
            Close();
        }

        /// <summary>
        /// Resolves the user base choice through mybase_index; an empty list leaves SelectedIndex
        /// at -1, which yields an empty path instead of an index lookup.
        /// </summary>
        void btnElodie_Click(object sender, EventArgs e)
        {
            // Etoiles de la Base de Donnée (Base Utilisateur)
            string cheminBASE = Global.DATABASE;
            int k = this.comboElodie.SelectedIndex;
            if (k == -1)
                chemin_fichier = "";
            else
            {
                string filename = mybase_index[k];
                // The user base files live in the mybase subfolder and use the .fits extension,
                // unlike the other catalogues.
                chemin_fichier = cheminBASE + "mybase\\" + filename + ".fits";
            }
            Close();
        }

        /// <summary>
        /// Builds DATABASE + mybase.uves[k] + ".dat" from the selected position in the UVES list.
        /// </summary>
        void btnUVES_Click(object sender, EventArgs e)
        {
            // Etoiles Standard Uves
            DataBase mybase = new DataBase();
            mybase.init_uves();
            string cheminBASE = Global.DATABASE;
            int k = this.comboUVES.SelectedIndex;
            chemin_fichier = cheminBASE + mybase.uves[k] + ".dat";
            Close();
        }

        /// <summary>
        /// The path is DATABASE + "m_" + name + ".fit"; -1 means no selection and gives an empty
        /// path.
        /// </summary>
        void btnMiles_Click(object sender, EventArgs e)
        {
            // Etoiles Miles Version 1
            string cheminBASE = Global.DATABASE;
            int k = this.comboMiles.SelectedIndex;
            if (k == -1)
                chemin_fichier = "";
            else
            {
                string Nom = miles_nom[k];
                chemin_fichier = cheminBASE + "m_" + Nom + ".fit";
            }
            Close();
        }

        /// <summary>
        /// Uses the same "m_" prefix and folder as btnMiles_Click, so a star present in both Miles
        /// lists resolves to the same file.
        /// </summary>
        void btnMiles2_Click(object sender, EventArgs e)
        {
            // Etoiles Miles Version 2
            string cheminBASE = Global.DATABASE;
            int k = this.comboMiles2.SelectedIndex;
            if (k == -1)
                chemin_fichier = "";
            else
            {
                string Nom = miles2_nom[k];
                chemin_fichier = cheminBASE + "m_" + Nom + ".fit";
            }
            Close();
        }

        /// <summary>
        /// CALSPEC files use the "c_" prefix with the .fit extension; -1 gives an empty path as for
        /// the other file-based lists.
        /// </summary>
        void btnCALSPEC_Click(object sender, EventArgs e)
        {
            // Etoiles CALSPEC
            string cheminBASE = Global.DATABASE;
            int k = this.comboCALSPEC.SelectedIndex;
            if (k == -1)
                chemin_fichier = "";
            else
            {
                string Nom = calspec_nom[k];
                chemin_fichier = cheminBASE + "c_" + Nom + ".fit";
            }
            Close();
        }
        #endregion
    }
}
