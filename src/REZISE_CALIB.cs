using System.Drawing;

namespace dalsavan
{
	/// <summary>
	/// Positions and sizes of the tab control and of the calibration tab controls, saved and used
	/// by Form1 in the same way as REZISE_IMAGE.
	/// </summary>
	public struct REZISE_CALIB
	{
		public Point pos_Tab;
		public Size size_Tab;
		public Point pos_trackBarShBis;
		public Size size_trackBarShBis;
		public Point pos_trackBarSbBis;
		public Size size_trackBarSbBis;
		public Point panel_Etalonnage1;
		public Point panel_Etalonnage2;
		public Point panel_Etalonnage3;
		public Point panel_Etalonnage4;
		public Point pos_hScrollBarBis;
		public Point pos_vScrollBarBis;
		public Size size_hScrollBarBis;
		public Size size_vScrollBarBis;
		public Size size_picDisplayBis;
	}
}
