namespace dalsavan
{
	/// <summary>
	/// Parameters of the general spectrum processing, filled by Form1.GoTraitementGeneral and
	/// read by Spectro (Spectro.StandardProcess.cs). Same fields as PARAM plus the image count, the object and
	/// the response and atmosphere file names.
	/// </summary>
	public struct STANDARD_PARAM
	{
		public int wide_y;
		public int pos_y;
		public double tilt;
		public double slant;
		public double radius;
		public double lambda1;
		public double lambda2;
		public double coef_dark;
		public string path;
		public string path_calib;
		public string objet;
		public string reponse_name;
		public string atmophere_name;
		public int nombre;
	}
}
