using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>Captions and values the code writes into Form1's labels and buttons.</summary>
    public class CaptionTests : Poste
    {
        /// <summary>
        /// An image on Visualisation (cursor over it) and a profile on Profil: each label the code
        /// writes a value into shows the whole text inside its parent, or ends it with "..." where
        /// a long file name would run under its neighbours, and covers none of them.
        /// </summary>
        [Fact]
        public void Labels_show_the_whole_value_the_code_writes()
        {
            Ecrire("img", 300, 200, (i, j) => 1000 + i, 120);
            Saisir("txtLoadName", "img");
            Entree(Champ<TextBox>("txtLoadName"));
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Champ<PictureBox>("picDisplay"), new object[] { new MouseEventArgs(MouseButtons.None, 0, 61, 72, 0) });
            EcrireProfil("spec", 100, 6500, 0.1, l => 1);
            Saisir("txtLoadNameNorm", "spec");
            Entree(Champ<TextBox>("txtLoadNameNorm"));
            var coupes = new List<string>();
            foreach (string nom in new[] { "lblDisplayImage", "lbl_display_ti", "lbl_display_date", "lblPos2X", "lblPos2Y", "lblIntensite2",
                                           "lblDispSh", "lblDispSb", "lblPlot11", "lblPlot12", "lblPlot13", "lblPlot14" })
            {
                Label l = Champ<Label>(nom);
                Size besoin = l.GetPreferredSize(Size.Empty);
                bool couvre = false;
                foreach (Control c in l.Parent.Controls)
                    couvre |= c != l && c.Bounds.IntersectsWith(l.Bounds);
                if (l.Text.Trim() == "" || (besoin.Width > l.Width && !l.AutoEllipsis) || besoin.Height > l.Height || l.Right > l.Parent.ClientSize.Width || couvre)
                    coupes.Add(nom + " " + l.Bounds + (couvre ? " covers a neighbour" : ""));
            }
            Assert.Empty(coupes);
        }

        /// <summary>
        /// Each tool window of the Profil tab, opened and closed by its button, gives the button
        /// back the caption it had before.
        /// </summary>
        [Fact]
        public void Profile_tool_buttons_get_back_their_caption()
        {
            EcrireProfil("spec", 100, 6500, 0.1, l => 1);
            Saisir("txtLoadNameNorm", "spec");
            Entree(Champ<TextBox>("txtLoadNameNorm"));
            var changes = new List<string>();
            foreach (string nom in new[] { "btn_Filtrage", "btn_Normalisation2", "btn_Normalisation", "btn_Ratio", "btn_header", "btn_Editer" })
            {
                string avant = Champ<Button>(nom).Text;
                Clic(nom);
                Clic(nom);
                if (Champ<Button>(nom).Text != avant) changes.Add(avant + " -> " + Champ<Button>(nom).Text);
            }
            Assert.Empty(changes);
        }
    }
}
