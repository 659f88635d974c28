/*
 * Shows the keywords of a 1D profile header as a two-column grid and gives each keyword a typed
 * property. The constructor adds forty-five rows in a fixed order, each with a keyword and a type
 * letter. Every property then reads or writes one row by its position, through the HeaderGrid
 * helpers GetInt, GetDouble, GetString and SetValue. The row index is the only link between a
 * property and its keyword, so the AddRow sequence and the indices in the properties must always
 * change together. The Fermer button passes closing to the owning Form1.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Header of the current 1D profile (button btn_header). Form1 writes header_courant into it
    /// after each load (Set_Header_Dialog) and reads the keywords back, as edited here, before
    /// saving the profile (Get_Header_Dialog).
    /// </summary>
    public partial class DisplayHeaderFits : HeaderGrid
    {
        /// <summary>
        /// Builds the rows once the designer layout exists; Global.Traduire runs on the form before
        /// any AddRow call, while the grid has columns but no rows yet.
        /// </summary>
        public DisplayHeaderFits()
        {
            InitializeComponent();
            Global.Traduire(this);
            // One row per keyword, in the order of the properties below (index = row).
            AddRow("BITPIX", 'i');
            AddRow("NAXIS", 'i');
            AddRow("NAXIS1", 'i');
            AddRow("CRPIX1", 'i');
            AddRow("CRVAL1", 'd');
            AddRow("CDELT1", 'd');
            AddRow("CTYPE1", 's');
            AddRow("CUNIT1", 's');
            AddRow("BTYPE", 's');
            AddRow("BUNIT", 's');
            AddRow("O_CAL", 's');
            AddRow("S_CAL", 's');
            AddRow("Q_CAL", 'i');
            AddRow("ORIGIN", 's');
            AddRow("DATE-OBS", 's');
            AddRow("EXPTIME", 'd');
            // EXPTIME2 is a string row, while EXPTIME just above it is a double row; each has its
            // own property.
            AddRow("EXPTIME2", 's');
            AddRow("OBJNAME", 's');
            AddRow("OBSERVER", 's');
            AddRow("VERSION", 's');
            AddRow("BSS_COSM", 's');
            AddRow("BSS_INST", 's');
            AddRow("BSS_ESRP", 's');
            AddRow("BSS_SRPW", 's');
            AddRow("BSS_ITRP", 's');
            AddRow("BSS_NORM", 's');
            AddRow("BSS_SITE", 's');
            AddRow("BSS_ORD", 's');
            AddRow("BSS_VHEL", 'd');
            AddRow("BSS_TELL", 's');
            // COMMENT is added twice, as rows 30 and 31. COMMENT1 and COMMENT2 tell them apart
            // only by position, because their keyword text is identical.
            AddRow("COMMENT", 's');
            AddRow("COMMENT", 's');
            AddRow("OBJRA", 's');
            AddRow("OBJDEC", 's');
            AddRow("OBJBMAG", 'd');
            AddRow("OBJVMAG", 'd');
            AddRow("SPTYPE", 's');
            AddRow("OBJRV", 'd');
            AddRow("JD-OBS", 'd');
            AddRow("JD-MID", 'd');
            AddRow("JD-HEL", 'd');
            AddRow("GEO_LONG", 'd');
            AddRow("GEO_LAT", 'd');
            AddRow("GEO_ELEV", 'd');
            // SPE_RPOW is the last row, at index 44. A keyword appended after it takes index 45
            // and leaves every existing property pointing at the right row.
            AddRow("SPE_RPOW", 'd');
        }

        #region Get-Set
        /// <summary>
        /// Each property uses one fixed index for both get and set. Inserting a row earlier in the
        /// constructor shifts every later keyword down by one, so every index after it must be
        /// renumbered.
        /// </summary>
        public int BITPIX
        {
            get { return GetInt(0); }
            set { SetValue(0, value); }
        }
        public int NAXIS
        {
            get { return GetInt(1); }
            set { SetValue(1, value); }
        }
        public int NAXIS1
        {
            get { return GetInt(2); }
            set { SetValue(2, value); }
        }
        public int CRPIX1
        {
            get { return GetInt(3); }
            set { SetValue(3, value); }
        }
        public double CRVAL1
        {
            get { return GetDouble(4); }
            set { SetValue(4, value); }
        }
        public double CDELT1
        {
            get { return GetDouble(5); }
            set { SetValue(5, value); }
        }
        public string CTYPE1
        {
            get { return GetString(6); }
            set { SetValue(6, value); }
        }
        public string CUNIT1
        {
            get { return GetString(7); }
            set { SetValue(7, value); }
        }
        public string BTYPE
        {
            get { return GetString(8); }
            set { SetValue(8, value); }
        }
        public string BUNIT
        {
            get { return GetString(9); }
            set { SetValue(9, value); }
        }
        public string O_CAL
        {
            get { return GetString(10); }
            set { SetValue(10, value); }
        }
        public string S_CAL
        {
            get { return GetString(11); }
            set { SetValue(11, value); }
        }
        /// <summary>
        /// Q_CAL is an integer row ('i', read by GetInt), unlike O_CAL and S_CAL just before it,
        /// which are strings.
        /// </summary>
        public int Q_CAL
        {
            get { return GetInt(12); }
            set { SetValue(12, value); }
        }
        public string ORIGIN
        {
            get { return GetString(13); }
            set { SetValue(13, value); }
        }
        /// <summary>
        /// The property is spelled DATE_OBS because a C# identifier cannot contain '-', while its
        /// row keeps the keyword "DATE-OBS". JD_OBS, JD_MID and JD_HEL follow the same rule.
        /// </summary>
        public string DATE_OBS
        {
            get { return GetString(14); }
            set { SetValue(14, value); }
        }
        public double EXPTIME
        {
            get { return GetDouble(15); }
            set { SetValue(15, value); }
        }
        public string EXPTIME2
        {
            get { return GetString(16); }
            set { SetValue(16, value); }
        }
        public string OBJNAME
        {
            get { return GetString(17); }
            set { SetValue(17, value); }
        }
        public string OBSERVER
        {
            get { return GetString(18); }
            set { SetValue(18, value); }
        }
        public string VERSION
        {
            get { return GetString(19); }
            set { SetValue(19, value); }
        }
        public string BSS_COSM
        {
            get { return GetString(20); }
            set { SetValue(20, value); }
        }
        public string BSS_INST
        {
            get { return GetString(21); }
            set { SetValue(21, value); }
        }
        public string BSS_ESRP
        {
            get { return GetString(22); }
            set { SetValue(22, value); }
        }
        public string BSS_SRPW
        {
            get { return GetString(23); }
            set { SetValue(23, value); }
        }
        public string BSS_ITRP
        {
            get { return GetString(24); }
            set { SetValue(24, value); }
        }
        public string BSS_NORM
        {
            get { return GetString(25); }
            set { SetValue(25, value); }
        }
        public string BSS_SITE
        {
            get { return GetString(26); }
            set { SetValue(26, value); }
        }
        public string BSS_ORD
        {
            get { return GetString(27); }
            set { SetValue(27, value); }
        }
        public double BSS_VHEL
        {
            get { return GetDouble(28); }
            set { SetValue(28, value); }
        }
        public string BSS_TELL
        {
            get { return GetString(29); }
            set { SetValue(29, value); }
        }
        /// <summary>
        /// Row 30 is the first of the two COMMENT rows; COMMENT2 below maps to row 31.
        /// </summary>
        public string COMMENT1
        {
            get { return GetString(30); }
            set { SetValue(30, value); }
        }
        public string COMMENT2
        {
            get { return GetString(31); }
            set { SetValue(31, value); }
        }
        public string OBJRA
        {
            get { return GetString(32); }
            set { SetValue(32, value); }
        }
        public string OBJDEC
        {
            get { return GetString(33); }
            set { SetValue(33, value); }
        }
        public double OBJBMAG
        {
            get { return GetDouble(34); }
            set { SetValue(34, value); }
        }
        public double OBJVMAG
        {
            get { return GetDouble(35); }
            set { SetValue(35, value); }
        }
        public string SPTYPE
        {
            get { return GetString(36); }
            set { SetValue(36, value); }
        }
        public double OBJRV
        {
            get { return GetDouble(37); }
            set { SetValue(37, value); }
        }
        public double JD_OBS
        {
            get { return GetDouble(38); }
            set { SetValue(38, value); }
        }
        public double JD_MID
        {
            get { return GetDouble(39); }
            set { SetValue(39, value); }
        }
        public double JD_HEL
        {
            get { return GetDouble(40); }
            set { SetValue(40, value); }
        }
        public double GEO_LONG
        {
            get { return GetDouble(41); }
            set { SetValue(41, value); }
        }
        public double GEO_LAT
        {
            get { return GetDouble(42); }
            set { SetValue(42, value); }
        }
        public double GEO_ELEV
        {
            get { return GetDouble(43); }
            set { SetValue(43, value); }
        }
        public double SPE_RPOW
        {
            get { return GetDouble(44); }
            set { SetValue(44, value); }
        }
        #endregion

        /// <summary>
        /// Owner must be the Form1 instance that opened this window. If it were null, f1 would be
        /// null and the call to Fermer_Header1D would throw; if it were another form type, the cast
        /// would throw.
        /// </summary>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            // Closing goes through the owner, which hides this window and resets its button.
            Form1 f1 = (Form1)this.Owner;
            f1.Fermer_Header1D();
        }
    }
}
