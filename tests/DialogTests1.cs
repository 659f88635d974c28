/*
 * Opens Form1's 2D header window with its button, sets the OBJNAME row of the window's grid to
 * m42, and closes the window with its own close button. It then checks that the window is hidden,
 * the button's text is black again, and Form1's current 2D header holds the edited object name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The 2D header window of Form1.
    /// WinForms needs a display: run under Xvfb (DISPLAY=:99); Form1 joins the working folder
    /// with a backslash, so Mono needs MONO_IOMAP=all.
    /// </summary>
    public class DialogTests1
    {
        /// <summary>
        /// Reads a private instance field by name through reflection; a wrong name makes GetField
        /// return null, so GetValue then throws.
        /// </summary>
        private static T Champ<T>(object o, string nom)
        {
            return (T)o.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Clic(Button b)
        {
            // Calls the protected OnClick so the Click handlers run without a shown window or a
            // real mouse click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(b, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void Header2D_closed_from_its_window_resets_its_button_and_hands_the_edit_to_Form1()
        {
            Form1 f1 = new Form1();
            Button b = Champ<Button>(f1, "btn_header_2D");
            Clic(b);
            DisplayHeader2D w = Champ<DisplayHeader2D>(f1, "frm_header_2D");
            Assert.True(w.Visible);
            foreach (DataGridViewRow r in Champ<DataGridView>(w, "gridHeader").Rows)
                if ((string)r.Cells[0].Value == "OBJNAME") r.Cells[1].Value = "m42";
            Clic(Champ<Button>(w, "btnFermer"));
            Assert.False(w.Visible);
            Assert.Equal(System.Drawing.Color.Black, b.ForeColor);
            Assert.Equal("m42", Champ<FITS_2D>(f1, "header_2D_courant").objname);
            f1.Dispose();
        }
    }
}
