using System.Drawing;

namespace dalsavan
{
	/// <summary>
	/// Positions and sizes of the image tab controls as laid out by the designer. Form1 saves them
	/// once after InitializeComponent and moves or stretches each control from them when the
	/// window is resized (Form1.ReponseResize.cs). A struct, so the Form1 field needs no allocation.
	/// </summary>
	public struct REZISE_IMAGE
	{
		public Point pos_trackBarSh;
		public Size size_trackBarSh;
		public Point pos_trackBarSb;
		public Size size_trackBarSb;
		public Point pos_btnSaveImage;
		public Point pos_btn_header_2D;
		public Point pos_checkReticule;
		public Point pos_btnComputeFWHM;
		public Point pos_btnComputeStat;
		public Point pos_btnComputeTilt;
		public Point pos_btnComputeSlant;
		public Point pos_btnComputePSF;
		public Point pos_groupXY;
		public Point pos_lbl_Domaine;
		public Point pos_lblDispSh;
		public Point pos_lblDispSb;
		public Point pos_txtRangeMax;
		public Point pos_txtRangeMin;
		public Point panel_Image3;
		public Point panel_Image4;
		public Point pos_hScrollBar;
		public Point pos_vScrollBar;
		public Size size_hScrollBar;
		public Size size_vScrollBar;
		public Size size_picDisplay;
	}
}
