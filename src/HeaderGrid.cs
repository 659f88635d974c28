using System;
using System.Windows.Forms;

namespace dalsavan
{
    /// <summary>
    /// Keyword/value grid shared by the header windows DisplayHeader2D and DisplayHeaderFits:
    /// each row is one keyword, its index the one the window's properties read and write.
    /// </summary>
    public class HeaderGrid : Form
    {
        protected DataGridView gridHeader;

        /// <summary>
        /// Kind of each row: 'i' integer, 'd' real, 's' text. Rows added with readOnly are shown
        /// only, Form1 never reads them back.
        /// </summary>
        protected void AddRow(string keyword, char kind, bool readOnly = false)
        {
            int n = gridHeader.Rows.Add(keyword, "");
            gridHeader.Rows[n].Tag = kind;
            gridHeader.Rows[n].Cells[1].ReadOnly = readOnly;
        }

        protected string GetString(int row)
        {
            return Convert.ToString(gridHeader.Rows[row].Cells[1].Value).Trim();
        }
        protected int GetInt(int row)
        {
            int v;
            int.TryParse(GetString(row), out v);
            return v;
        }
        protected double GetDouble(int row)
        {
            double v;
            double.TryParse(GetString(row), out v);
            return v;
        }
        protected void SetValue(int row, object value)
        {
            gridHeader.Rows[row].Cells[1].Value = Convert.ToString(value);
        }

        /// <summary>
        /// A numeric keyword keeps the cell open until its text is a number, so a value read back
        /// is always the one typed.
        /// </summary>
        protected void gridHeader_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 1) return;
            string s = Convert.ToString(e.FormattedValue).Trim();
            char kind = (char)gridHeader.Rows[e.RowIndex].Tag;
            int i; double d;
            if ((kind == 'i' && !int.TryParse(s, out i)) || (kind == 'd' && !double.TryParse(s, out d)))
                e.Cancel = true;
        }
    }
}
