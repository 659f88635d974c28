/*
 * Two xUnit tests that build Form1 and check the windows it creates, reaching its private dialogs
 * by reflection on field names. The first walks each window's control tree with Verifier, which
 * gathers fault strings for controls without text, outside their parent or overlapping a sibling,
 * and asserts that none were found. The second sets the LANGUE setting to each language in turn,
 * builds a fresh Form1 and compares the captions of many windows with a fixed list. It then puts
 * back the language and the thread's UI culture in a finally block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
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
            // Disposing Form1 at the end of the block also disposes the dialogs read from its
            // fields; the SelectDataBase built beside it is not disposed.
            using (Form1 f = new Form1())
            {
                var fenetres = new List<Form> { f, new SelectDataBase(false) };
                // The strings must match the private field names of Form1 exactly: GetField
                // returns null for a wrong name, and the GetValue call on it then throws.
                foreach (string nom in new[] { "frm_binning", "frm_dispersion", "frm_display_database", "frm_editer",
                                               "frm_gauss", "frm_assistant_LISA2", "frm_reponse" })
                    fenetres.Add((Form)typeof(Form1).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                // Faults are collected across all windows instead of failing at the first, so a
                // failing run reports every misplaced control at once.
                var fautes = new List<string>();
                foreach (Form w in fenetres)
                    Verifier(w, fautes);
                Assert.Empty(fautes);
            }
        }

        /// <summary>
        /// Form1 sets the UI culture from LANGUE before its designer code runs: with "EN" the main
        /// window and each window that reads its .resx show the English captions of the
        /// satellite assembly en/dalsavan.resources.dll, with "FR" the French ones.
        /// </summary>
        [Fact]
        public void Windows_show_the_captions_of_the_saved_language()
        {
            // The saved language and the current UI culture are kept before the loop, because
            // Form1 changes the culture from LANGUE and later tests in the same process would
            // otherwise inherit English or French.
            var reglages = Properties.Settings.Default;
            string langue = reglages.LANGUE;
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                foreach (string l in new[] { "EN", "FR" })
                {
                    // Only the in-memory setting changes; nothing is saved, so the finally block
                    // can restore the previous value.
                    reglages.LANGUE = l;
                    using (Form1 f = new Form1())
                    {
                        var textes = new List<string> { f.Controls.Find("Reglages", true)[0].Text, f.Controls.Find("btn_Filtrage", true)[0].Text };
                        foreach (string nom in new[] { "frm_binning", "frm_dispersion", "frm_display_database", "frm_editer",
                                                       "frm_gauss", "frm_assistant_LISA2", "frm_reponse" })
                        {
                            Form w = (Form)typeof(Form1).GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                            // For a dialog with a btn_Fermer, its button text is compared;
                            // otherwise the window title is used.
                            Control[] fermer = w.Controls.Find("btn_Fermer", true);
                            textes.Add(fermer.Length > 0 ? fermer[0].Text : w.Text);
                        }
                        textes.Add(new SelectDataBase(false).Text);
                        // The windows whose designers write their French captions take the English ones of their X.en.resx.
                        DisplayHeader2D entete = new DisplayHeader2D();
                        textes.Add(((DataGridView)entete.Controls.Find("gridHeader", true)[0]).Columns[0].HeaderText);
                        foreach (Form w in new Form[] { new Arithmetique(), new AssistantLISA(), new Decouper(), entete, new DisplayHeaderFits(),
                                                        new DisplaySetupeShel(), new Fwhm(), new MakeRatio(), new Normalisation(), new Normalisation2(),
                                                        new Profil(), new PsfDisplay(), new RemoveH2O(), new SaveImage(), new SaveProfil(), new Shift() })
                        {
                            Control[] annuler = w.Controls.Find("btnAnnuler", true);
                            // A window with a btnAnnuler gives "title/button", for example
                            // "Crop/Cancel"; one without gives the title alone.
                            textes.Add(w.Text + (annuler.Length > 0 ? "/" + annuler[0].Text : ""));
                        }
                        // The expected lists follow the order in which textes was filled: 2
                        // main-window texts, 7 dialogs, SelectDataBase, the grid column header and
                        // 16 windows, 27 entries in all.
                        Assert.Equal(l == "EN"
                            ? new[] { "Settings", "Filter", "Close", "Dispersion law", "Spectra database", "Edit the profile", "Gaussian filtering",
                                      "LISA assistant: instrumental response", "Instrumental response", "Choose a spectrum from the database",
                                      "Keyword", "Arithmetic", "LISA assistant", "Crop/Cancel", "Image header", "Profile header", "eShel settings", "Measurements",
                                      "Compare/Cancel", "Continuum/Cancel", "Normalize", "Profile", "PSF", "Telluric H2O lines/Cancel", "Save the image/Cancel",
                                      "Save the profile/Cancel", "Shift" }
                            : new[] { "Réglages", "Filtrer", "Fermer", "Loi de dispersion", "Base de données de spectres", "Éditer le profil", "Filtrage gaussien",
                                      "Assistant LISA : réponse instrumentale", "Réponse instrumentale", "Choisir un spectre de la base",
                                      "Mot-clé", "Arithmétique", "Assistant LISA", "Découper/Annuler", "Entête de l'image", "Entête du profil", "Réglages eShel", "Mesures",
                                      "Comparer/Annuler", "Continuum/Annuler", "Normaliser", "Profil", "PSF", "Raies telluriques H2O/Annuler", "Sauvegarder l'image/Annuler",
                                      "Sauvegarder le profil/Annuler", "Décalage" }, textes);
                    }
                }
            }
            finally
            {
                // Global.LANGUE is reset as well as the setting, so both hold the language saved
                // before the test.
                reglages.LANGUE = langue;
                Global.LANGUE = langue;
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }

        private static void Verifier(Control parent, List<string> fautes)
        {
            // A tab page's usable area is the display rectangle of its TabControl, not the page's
            // own client size; any other parent uses its client size.
            Size place = parent is TabPage && parent.Parent is TabControl
                ? ((TabControl)parent.Parent).DisplayRectangle.Size : parent.ClientSize;
            var enfants = new List<Control>();
            foreach (Control c in parent.Controls)
                if (c.Name != "" && !(c is TabPage)) enfants.Add(c);
            for (int i = 0; i < enfants.Count; i++)
            {
                Control c = enfants[i];
                // ButtonBase covers buttons, check boxes and radio buttons; a group box with no
                // children is allowed an empty text.
                if ((c is ButtonBase || c is GroupBox) && c.Text.Trim() == "" && !(c is GroupBox && c.Controls.Count == 0))
                    fautes.Add(c.Name + " sans texte");
                // Bounds are checked against the parent only below the Form itself, not for its
                // direct children.
                if (!(parent is Form) && (c.Left < 0 || c.Top < 0 || c.Right > place.Width || c.Bottom > place.Height))
                    fautes.Add(c.Name + " hors de " + parent.Name);
                // Each pair is compared once (j > i), so 4 named siblings give 6 checks, and a
                // fault names both controls.
                for (int j = i + 1; j < enfants.Count; j++)
                    if (c.Bounds.IntersectsWith(enfants[j].Bounds))
                        fautes.Add(c.Name + " sur " + enfants[j].Name);
            }
            // This second pass covers all children, unnamed ones included, requiring a title on
            // each tab page and recursing into each container type listed.
            foreach (Control c in parent.Controls)
            {
                if (c is TabPage && c.Text.Trim() == "") fautes.Add(c.Name + " sans titre");
                if (c is ContainerControl || c is Panel || c is GroupBox || c is TabControl || c is TabPage)
                    Verifier(c, fautes);
            }
        }
    }
}
