using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The program as a user has it: Form1 built and shown as Program.Main does, a new working
    /// folder set in Réglages, and the user's actions (fill a field, click a button, press Enter,
    /// type a command). Message boxes are recorded in Messages and answered with their first
    /// button, as a user reading them does. Needs a display (Xvfb) and MONO_IOMAP=all (the code
    /// joins paths with backslashes).
    /// </summary>
    public abstract class Poste : IDisposable
    {
        private const BindingFlags Tous = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        protected readonly Form1 f;
        protected readonly string dir;
        protected readonly List<string> Messages = new List<string>();
        private readonly Timer veille = new Timer { Interval = 50 };

        protected Poste()
        {
            Global.FITS = ".fits";
            dir = Path.Combine(Path.GetTempPath(), "dalsavan_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            veille.Tick += Repondre;
            veille.Start();
            f = new Form1();
            f.Show();
            Application.DoEvents();
            Champ<TextBox>("txtPath").Text = dir;
        }

        public virtual void Dispose()
        {
            veille.Stop();
            foreach (Form w in new List<Form>(OuvertesSauf(f))) w.Dispose();
            f.Dispose();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static IEnumerable<Form> OuvertesSauf(Form f)
        {
            List<Form> l = new List<Form>();
            foreach (Form w in Application.OpenForms) if (w != f) l.Add(w);
            return l;
        }

        private void Repondre(object s, EventArgs e)
        {
            foreach (Form w in OuvertesSauf(f))
            {
                if (!w.GetType().FullName.Contains("MessageBox")) continue;
                string texte = "";
                foreach (FieldInfo c in w.GetType().GetFields(Tous))
                    if (c.FieldType == typeof(string) && c.Name.Contains("text")) texte = (string)c.GetValue(w);
                Messages.Add(texte);
                foreach (Control c in w.Controls)
                    if (c is Button) { ((Button)c).PerformClick(); return; }
                w.Close();
                return;
            }
        }

        /// <summary>The control or field nom of Form1.</summary>
        protected T Champ<T>(string nom)
        {
            return Champ<T>(f, nom);
        }

        /// <summary>The control or field nom of any window.</summary>
        protected static T Champ<T>(object fenetre, string nom)
        {
            for (Type t = fenetre.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo c = t.GetField(nom, Tous | BindingFlags.DeclaredOnly);
                if (c != null) return (T)c.GetValue(fenetre);
            }
            throw new ArgumentException("no field " + nom + " in " + fenetre.GetType().Name);
        }

        /// <summary>Sets the text of Form1's control nom, as typed by the user.</summary>
        protected void Saisir(string nom, string texte)
        {
            Champ<Control>(nom).Text = texte;
        }

        /// <summary>Raises Click on Form1's control nom as a mouse click does.</summary>
        protected void Clic(string nom)
        {
            Clic(Champ<Control>(nom));
        }

        protected static void Clic(Control c)
        {
            typeof(Control).GetMethod("OnClick", Tous).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Raises DoubleClick on the control as a mouse double-click does.</summary>
        protected static void DoubleClic(Control c)
        {
            typeof(Control).GetMethod("OnDoubleClick", Tous).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Presses Enter in the control (KeyDown, then KeyPress).</summary>
        protected static void Entree(Control c)
        {
            typeof(Control).GetMethod("OnKeyDown", Tous).Invoke(c, new object[] { new KeyEventArgs(Keys.Enter) });
            typeof(Control).GetMethod("OnKeyPress", Tous).Invoke(c, new object[] { new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }

        /// <summary>Types a line in the command box and runs it with Enter.</summary>
        protected void Taper(string ligne)
        {
            TextBox t = Champ<TextBox>("txtCommande");
            t.Text = ligne;
            Entree(t);
        }

        /// <summary>The full name of nom in the working folder, with the FITS extension.</summary>
        protected string Fichier(string nom)
        {
            return Path.Combine(dir, nom + Global.FITS);
        }

        /// <summary>Writes a 32-bit FITS image nom in the working folder, pixel(i, j) 0-based (no DATE-OBS when date is empty).</summary>
        protected void Ecrire(string nom, int imax, int jmax, Func<int, int, int> pixel, double exposition = 0, string date = "2024-05-01T22:00:00")
        {
            IMAGE img = new IMAGE { imax = imax, jmax = jmax, pic = new int[imax * jmax], sh = 4095 };
            for (int j = 0; j < jmax; j++)
                for (int i = 0; i < imax; i++)
                    img.pic[i + j * imax] = pixel(i, j);
            object vide = new FITS_2D();
            foreach (FieldInfo c in typeof(FITS_2D).GetFields())
                if (c.FieldType == typeof(string)) c.SetValue(vide, "");
            FITS_2D h = (FITS_2D)vide;
            h.exptime = exposition;
            h.date_obs = date;
            Assert.True(new FileIO().writeFits32(Fichier(nom), img, h));
        }

        /// <summary>Every pixel of p equals attendu(i, j) (0-based).</summary>
        protected static void Egal(IMAGE p, Func<int, int, int> attendu)
        {
            for (int j = 0; j < p.jmax; j++)
                for (int i = 0; i < p.imax; i++)
                    Assert.Equal(attendu(i, j), p.pic[i + j * p.imax]);
        }

        /// <summary>
        /// Loads the calibrated profile nom with the Profil tab's button and draws it: the tab's
        /// tools work on a profile once it has been drawn.
        /// </summary>
        protected void ChargerProfil(string nom)
        {
            Champ<TabControl>("tabControl1").SelectedTab = Champ<TabPage>("Profil");
            Champ<RadioButton>("radio_FITS").Checked = true;
            Saisir("txtLoadNameNorm", nom);
            Clic("btnLoadNorm");
            Champ<Control>("picPlot3").Refresh();
        }

        /// <summary>Reads the FITS image nom of the working folder.</summary>
        protected IMAGE Lire(string nom)
        {
            IMAGE res = new IMAGE();
            FITS_2D h = new FITS_2D();
            Assert.True(new FileIO().LoadImage(Fichier(nom), ref res, ref h), nom + " not written");
            return res;
        }

        /// <summary>Writes a calibrated 1D spectrum nom (BeSS FITS) with n points from lambda0 by pas.</summary>
        protected void EcrireProfil(string nom, int n, double lambda0, double pas, Func<double, double> valeur)
        {
            double[,] p = new double[n, 2];
            for (int i = 0; i < n; i++)
            {
                p[i, 0] = lambda0 + pas * i;
                p[i, 1] = valeur(p[i, 0]);
            }
            FITS h = new FITS { objname = "test", date_obs = "2024-05-01T22:00:00" };
            Assert.True(new FitsUtil().WriteMemory2BeSS(p, dir + Path.DirectorySeparatorChar, nom, h));
        }

        /// <summary>Reads the 1D spectrum nom of the working folder: [k, 0] wavelength, [k, 1] value.</summary>
        protected double[,] LireProfil(string nom)
        {
            FitsUtil fu = new FitsUtil();
            FITS h = new FITS();
            int n = 0;
            Assert.True(fu.readFits_Bess(Fichier(nom), ref n, ref h), nom + " not written");
            double[,] p = new double[n, 2];
            for (int k = 0; k < n; k++) { p[k, 0] = fu.spectre[k, 0]; p[k, 1] = fu.spectre[k, 1]; }
            return p;
        }
    }
}
