using System.Drawing;

namespace dalsavan
{
	/// <summary>
	/// Positions and sizes of the profile tab controls, saved and used by Form1 in the same way
	/// as REZISE_IMAGE.
	/// </summary>
	public struct REZISE_PROFIL
	{
		public Point panel_Profil1;
		public Point panel_Profil2;
		public Point pos_hScrollNorm;
		public Size size_hScrollNorm;
		public Size size_picPlot3;
	}
}
