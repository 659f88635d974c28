using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Shows the points of a PSF measured by Spectro.compute_psf: every pixel of the selected
    /// rows, at its distance from the fitted centre (column 0) and its normalised level
    /// (column 1), drawn as a cloud of points with the mean FWHM as title.
    /// </summary>
    public partial class PsfDisplay : Form
    {
        public PsfDisplay()
        {
            InitializeComponent();
            Global.Traduire(this);
        }

        public void CreateWndPsf(double[,] point, string titre_fenetre, string titre)
        {
            m_point = point;
            Text = titre_fenetre;
            lblTitre.Text = titre;
            picPsf.Invalidate();
        }

        private void picPsf_Paint(object sender, PaintEventArgs e)
        {
            if (m_point == null || m_point.GetLength(0) == 0) return;
            int n = m_point.GetLength(0);
            double xmin = double.MaxValue, xmax = double.MinValue;
            double ymin = double.MaxValue, ymax = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                double x = m_point[i, 0];
                double y = m_point[i, 1];
                // A row whose fit failed gives infinite or NaN levels; those points are left out.
                if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) continue;
                if (x < xmin) xmin = x;
                if (x > xmax) xmax = x;
                if (y < ymin) ymin = y;
                if (y > ymax) ymax = y;
            }
            if (xmin > xmax) return;
            if (xmax == xmin) { xmin -= 1.0; xmax += 1.0; }
            if (ymax == ymin) { ymin -= 1.0; ymax += 1.0; }
            // 5 % of free space on each side keeps the extreme points off the frame.
            double dx = 0.05 * (xmax - xmin);
            double dy = 0.05 * (ymax - ymin);
            xmin -= dx; xmax += dx;
            ymin -= dy; ymax += dy;

            int marge = 10;
            int w = picPsf.Width - 2 * marge;
            int h = picPsf.Height - 2 * marge;
            if (w <= 0 || h <= 0) return;
            Graphics g = e.Graphics;
            g.DrawRectangle(Pens.Blue, marge, marge, w, h);
            // The zero level and the centre are drawn as axes when they lie inside the plot.
            if (ymin < 0.0 && ymax > 0.0)
            {
                float y0 = (float)(marge + h - (0.0 - ymin) * h / (ymax - ymin));
                g.DrawLine(Pens.LightGray, marge, y0, marge + w, y0);
            }
            if (xmin < 0.0 && xmax > 0.0)
            {
                float x0 = (float)(marge + (0.0 - xmin) * w / (xmax - xmin));
                g.DrawLine(Pens.LightGray, x0, marge, x0, marge + h);
            }
            for (int i = 0; i < n; i++)
            {
                double x = m_point[i, 0];
                double y = m_point[i, 1];
                if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) continue;
                float px = (float)(marge + (x - xmin) * w / (xmax - xmin));
                float py = (float)(marge + h - (y - ymin) * h / (ymax - ymin));
                g.FillRectangle(Brushes.Firebrick, px - 1, py - 1, 3, 3);
            }
        }

        private void picPsf_Resize(object sender, EventArgs e)
        {
            picPsf.Invalidate();
        }

        // Member variables

        private double[,] m_point;
    }
}
