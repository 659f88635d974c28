using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace dalsavan
{
	/// <summary>
	/// Values shared by every window and processing class. Form1 sets them at start from the
	/// settings and changes them from the settings tab.
	/// </summary>
	public static class Global
	{
		/// <summary>
		/// Interface language: "FR" or another code for English.
		/// </summary>
		public static string LANGUE = "FR";
		public static string APPLICATION = "";
		public static string VERSION = "";
		/// <summary>
		/// Extension of the FITS files written and read: ".fits" or ".fit".
		/// </summary>
		public static string FITS = ".fits";
		/// <summary>
		/// Folder of the star lists, ending with a backslash (or empty).
		/// </summary>
		public static string DATABASE = "";
		/// <summary>
		/// Working folder, ending with a backslash (or empty).
		/// </summary>
		public static string WORKING_PATH = "";
		/// <summary>
		/// Degrees to radians.
		/// </summary>
		public const double d2r = Math.PI / 180.0;

		/// <summary>
		/// Resampling methods of a spectrum.
		/// </summary>
		public enum INTERP { NO_INTERPOL, LAGRANGE, CUBIC, CUBIC_SPLINE, SPLINE1, AKIMA_SPLINE }

		/// <summary>
		/// Gives a window whose designer writes its French captions the captions of its resources
		/// (X.resx, and X.en.resx in the satellite assembly) in the UI culture that Form1 chose:
		/// the window under "$this", each control and grid column under its name.
		/// </summary>
		public static void Traduire(Form fenetre)
		{
			ComponentResourceManager resources = new ComponentResourceManager(fenetre.GetType());
			resources.ApplyResources(fenetre, "$this");
			Traduire(resources, fenetre.Controls);
		}

		private static void Traduire(ComponentResourceManager resources, Control.ControlCollection controles)
		{
			foreach (Control c in controles)
			{
				resources.ApplyResources(c, c.Name);
				if (c is DataGridView)
					foreach (DataGridViewColumn colonne in ((DataGridView)c).Columns)
						resources.ApplyResources(colonne, colonne.Name);
				Traduire(resources, c.Controls);
			}
		}
	}
}
