namespace dalsavan
{
	/// <summary>
	/// Parameters of one VHIRES extraction, filled field by field by Form1.btnVHIRESGo_Click
	/// (declared without new, so every field is assigned there) and read by
	/// Vhires.Process_Vhires.
	/// </summary>
	public struct VHIRES_PARAM
	{
		public string nom_generique;
		public string nom_offset;
		public string nom_dark;
		public string nom_flat;
		public string nom_cosmetique;
		public string nom_objet;
		public string nom_reponse;
		public string nom_tung;
		public string nom_thar;
		public string observateur;
		public string observatoire;
		public string instrument;
		public bool mode_verif;
		public int nb;
		public double pixel_size;
		public int binning;
		public bool cosmique;
		public bool normalisation;
		public bool div_tung;
		/// <summary>0, 1 or 2, after the three median radio buttons.</summary>
		public int mode_median;
		public double longitude;
		public double latitude;
		public double altitude;
		public bool compute_CCF;
		public double force_cosmique;
		public double decalage;
		public double ref_x;
		public double ref_y;
		public double vitesse_radiale;
		public double ref_lambda;
	}
}
