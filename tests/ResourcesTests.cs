using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The windows read their texts, places and sizes from their .resx (dalsavan.X.resources).
    /// Needs Xvfb.
    /// </summary>
    public class ResourcesTests
    {
        /// <summary>
        /// Main window and the dialogs it builds: each control the designer names stands inside
        /// its parent, overlaps no sibling, and each button, option and tab shows a text. A
        /// control added to a designer without its resources lands at 0,0 with no text and fails.
        /// </summary>
        [Fact]
        public void Windows_lay_out_every_control_from_their_resources()
        {
            using (Form1 f = new Form1())
            {
                var fenetres = new List<Form> { f, new SelectDataBase(false) };
                foreach (string nom in new[] { "frm_binning", "frm_dispersion", "frm_display_database", "frm_editer",
                                               "frm_gauss", "frm_assistant_LISA2", "frm_reponse" })
                    fenetres.Add((Form)typeof(Form1).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                var fautes = new List<string>();
                foreach (Form w in fenetres)
                    Verifier(w, fautes);
                Assert.Empty(fautes);
            }
        }

        private static void Verifier(Control parent, List<string> fautes)
        {
            Size place = parent is TabPage && parent.Parent is TabControl
                ? ((TabControl)parent.Parent).DisplayRectangle.Size : parent.ClientSize;
            var enfants = new List<Control>();
            foreach (Control c in parent.Controls)
                if (c.Name != "" && !(c is TabPage)) enfants.Add(c);
            for (int i = 0; i < enfants.Count; i++)
            {
                Control c = enfants[i];
                if ((c is ButtonBase || c is GroupBox) && c.Text.Trim() == "" && !(c is GroupBox && c.Controls.Count == 0))
                    fautes.Add(c.Name + " sans texte");
                if (!(parent is Form) && (c.Left < 0 || c.Top < 0 || c.Right > place.Width || c.Bottom > place.Height))
                    fautes.Add(c.Name + " hors de " + parent.Name);
                for (int j = i + 1; j < enfants.Count; j++)
                    if (c.Bounds.IntersectsWith(enfants[j].Bounds))
                        fautes.Add(c.Name + " sur " + enfants[j].Name);
            }
            foreach (Control c in parent.Controls)
            {
                if (c is TabPage && c.Text.Trim() == "") fautes.Add(c.Name + " sans titre");
                if (c is ContainerControl || c is Panel || c is GroupBox || c is TabControl || c is TabPage)
                    Verifier(c, fautes);
            }
        }
    }
}
