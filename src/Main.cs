using System;
using System.Windows.Forms;

namespace dalsavan
{
	static class Program
	{
		/// <summary>
		/// Starts the program on its main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Form1());
		}
	}
}
