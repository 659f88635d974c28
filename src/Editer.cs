using System;
using System.Windows.Forms;

namespace dalsavan
{
    public partial class Editer : Form
    {
        public Editer()
        {
            InitializeComponent();
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;
            ParentForm.CancelEditer();
        }

        /// <summary>
        /// One row per TableEdit line. The first column is a 1-based rank: i is raised only to
        /// print it, then restored.
        /// </summary>
        private void Editer_Load(object sender, System.EventArgs e)
        {
            Form1 ParentForm = (Form1)Owner;

            int count = ParentForm.TableEdit.GetLength(0);
            dataGridView1.DataSource = null;
            dataGridView1.Rows.Clear();
            dataGridView1.Refresh();
            for (int i = 0; i < count; ++i)
            { 
                int rowind = dataGridView1.Rows.Add();
                i++;
                dataGridView1.Rows[rowind].Cells[0].Value = i.ToString();
                i--;
                dataGridView1.Rows[rowind].Cells[1].Value = ParentForm.TableEdit[i,0].ToString("0.0000");
                dataGridView1.Rows[rowind].Cells[2].Value = ParentForm.TableEdit[i,1].ToString("0.0000000000");
            }
            ParentForm.Cursor = Cursors.Default;            
        }

        /// <summary>
        /// Any cell edit writes changed grid cells back to TableEdit, grid row i to table row i.
        /// Rows can't be added, removed or sorted, which keeps that pairing.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Form1 ParentForm = (Form1)Owner;
                int count = ParentForm.TableEdit.GetLength(0);
                for (int i = 0; i < count; ++i)
                {
                    // Only cells whose text differs from the displayed value are written back,
                    // so untouched values keep full precision. The first unparsable cell stops the
                    // loop, with earlier rows and this row's wavelength already written.
                    string ss = dataGridView1.Rows[i].Cells[1].Value.ToString();
                    double pp3;
                    bool flag_Ok = double.TryParse(ss, out pp3);
                    if (!flag_Ok)
                    {
                        System.Windows.Forms.MessageBox.Show("Entrée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                    if (ss != ParentForm.TableEdit[i, 0].ToString("0.0000"))
                        ParentForm.TableEdit[i, 0] = pp3;

                    ss = dataGridView1.Rows[i].Cells[2].Value.ToString();
                    double intensity;
                    flag_Ok = double.TryParse(ss, out intensity);
                    if (!flag_Ok)
                    {
                        System.Windows.Forms.MessageBox.Show("Entrée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                    if (ss != ParentForm.TableEdit[i, 1].ToString("0.0000000000"))
                        ParentForm.TableEdit[i,1] = intensity;
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Entrée incorrecte.", Global.APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }
    }
}
