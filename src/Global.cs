using System;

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
	}
}
