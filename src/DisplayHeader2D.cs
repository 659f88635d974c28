using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Header of the current 2D image, shared by the image tab (btn_header_2D) and the
    /// calibration tab (btn_header_2DBis). Form1 writes header_2D_courant into it
    /// (Set_Header_2D_Dialog) and reads the editable keywords back when the window closes and
    /// before an image is saved (Get_Header_2D_Dialog).
    /// </summary>
    public partial class DisplayHeader2D : HeaderGrid
    {
        public DisplayHeader2D()
        {
            InitializeComponent();
            Global.Traduire(this);
            // One row per keyword, in the order of the properties below (index = row).
            AddRow("BITPIX", 'i');
            AddRow("NAXIS", 'i');
            AddRow("NAXIS1", 'i');
            AddRow("NAXIS2", 'i');
            AddRow("BSCALE", 'd');
            AddRow("BZERO", 'd');
            AddRow("BIN1", 'i', true);
            AddRow("BIN2", 'i', true);
            AddRow("DATE-OBS", 's');
            AddRow("DATE-END", 's', true);
            AddRow("EXPTIME", 'd');
            AddRow("OBJNAME", 's');
            AddRow("OBSERVER", 's');
            AddRow("TELESCOP", 's', true);
            AddRow("SWCREATE", 's', true);
            AddRow("SITENAME", 's', true);
            AddRow("SITELONG", 's', true);
            AddRow("SITELAT", 's', true);
            AddRow("SITEELEV", 's', true);
            AddRow("COMMENT", 's');
            AddRow("COMMENT", 's');
        }

        #region Get-Set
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
        public int NAXIS2
        {
            get { return GetInt(3); }
            set { SetValue(3, value); }
        }
        public double BSCALE
        {
            get { return GetDouble(4); }
            set { SetValue(4, value); }
        }
        public double BZERO
        {
            get { return GetDouble(5); }
            set { SetValue(5, value); }
        }
        public int BIN1
        {
            set { SetValue(6, value); }
        }
        public int BIN2
        {
            set { SetValue(7, value); }
        }
        public string DATE_OBS
        {
            get { return GetString(8); }
            set { SetValue(8, value); }
        }
        public string DATE_END
        {
            set { SetValue(9, value); }
        }
        public double EXPTIME
        {
            get { return GetDouble(10); }
            set { SetValue(10, value); }
        }
        public string OBJNAME
        {
            get { return GetString(11); }
            set { SetValue(11, value); }
        }
        public string OBSERVER
        {
            get { return GetString(12); }
            set { SetValue(12, value); }
        }
        public string TELESCOP
        {
            set { SetValue(13, value); }
        }
        public string SWCREATE
        {
            set { SetValue(14, value); }
        }
        public string SITENAME
        {
            set { SetValue(15, value); }
        }
        public string SITELONG
        {
            set { SetValue(16, value); }
        }
        public string SITELAT
        {
            set { SetValue(17, value); }
        }
        public string SITELEV
        {
            set { SetValue(18, value); }
        }
        public string COMMENT1
        {
            get { return GetString(19); }
            set { SetValue(19, value); }
        }
        public string COMMENT2
        {
            get { return GetString(20); }
            set { SetValue(20, value); }
        }
        #endregion

        private void btnFermer_Click(object sender, EventArgs e)
        {
            // The window is shared by two buttons of Form1: each one whose "close" state is on
            // (shown in red) is reset by its own Fermer method, which also reads the header back.
            Form1 f1 = (Form1)this.Owner;
            Control[] bis = f1.Controls.Find("btn_header_2DBis", true);
            Control[] image = f1.Controls.Find("btn_header_2D", true);
            bool closed = false;
            if (bis.Length > 0 && bis[0].ForeColor == System.Drawing.Color.Red)
            {
                f1.Fermer_Header2DBis();
                closed = true;
            }
            if (image.Length > 0 && image[0].ForeColor == System.Drawing.Color.Red)
            {
                f1.Fermer_Header2D();
                closed = true;
            }
            if (!closed) this.Hide();
        }
    }
}
