namespace dalsavan
{
    partial class DisplayHeaderFits
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées(managed) doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridHeader = new System.Windows.Forms.DataGridView();
            this.colKeyword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFermer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // gridHeader
            // 
            this.gridHeader.AllowUserToAddRows = false;
            this.gridHeader.AllowUserToDeleteRows = false;
            this.gridHeader.AllowUserToResizeRows = false;
            this.gridHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKeyword,
            this.colValue});
            this.gridHeader.Location = new System.Drawing.Point(12, 12);
            this.gridHeader.Name = "gridHeader";
            this.gridHeader.RowHeadersVisible = false;
            this.gridHeader.Size = new System.Drawing.Size(376, 520);
            this.gridHeader.TabIndex = 0;
            this.gridHeader.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridHeader_CellValidating);
            // 
            // colKeyword
            // 
            this.colKeyword.HeaderText = "Mot-clé";
            this.colKeyword.Name = "colKeyword";
            this.colKeyword.ReadOnly = true;
            this.colKeyword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKeyword.Width = 110;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "Valeur";
            this.colValue.Name = "colValue";
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(300, 540);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(88, 26);
            this.btnFermer.TabIndex = 1;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // DisplayHeaderFits
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.gridHeader);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayHeaderFits";
            this.ShowInTaskbar = false;
            this.Text = "Entête du profil";
            // Set after the border and the caption: Mono keeps the outer size when they change.
            this.ClientSize = new System.Drawing.Size(400, 578);
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyword;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Button btnFermer;
    }
}
