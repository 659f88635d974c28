/*
 * Binning is a small tool window driven by its owner: the owner reads and sets the controls
 * through the properties below, and each user change is sent back by calling Refresh_Binning on
 * the owning Form1. chkBinFlag switches between two modes. In preset mode the four radio buttons
 * pick one of four fixed value sets and the five text boxes are locked. In manual mode the text
 * boxes are editable and the radios are disabled. Closing goes through the owner's Fermer_Binning,
 * because the designer hides the control box.
 */
using System;
using System.Windows.Forms;

namespace dalsavan
{
	public partial class Binning : Form
	{
		/// <summary>
		/// Builds the controls and wires their handlers. No owner is set here, and every handler
		/// casts Owner to Form1, so the form must have a Form1 owner before any control changes,
		/// including changes made through the property setters.
		/// </summary>
		public Binning()
		{
			InitializeComponent();
		}
        #region Get-Set
        /// <summary>
        /// Setting this to true raises radio_bin1_CheckedChanged whenever the value actually
        /// changes. That handler overwrites all five text boxes and calls the owner. The radios
        /// share the form as their container, so checking one clears the other three.
        /// </summary>
        public bool BIN1
        {
            get { return radio_bin1.Checked; }
            set { radio_bin1.Checked = value; }
        }
        public bool BIN2
        {
            get { return radio_bin2.Checked; }
            set { radio_bin2.Checked = value; }
        }

        public bool BIN3
        {
            get { return radio_bin3.Checked; }
            set { radio_bin3.Checked = value; }
        }
        public bool BIN4
        {
            get { return radio_bin4.Checked; }
            set { radio_bin4.Checked = value; }
        }

        /// <summary>
        /// The *_ENABLED properties only toggle Enabled. chkBinFlag_CheckedChanged and the radio
        /// handlers reassign these same flags, so a value set here lasts only until the next mode
        /// or preset change.
        /// </summary>
        public bool BIN1_ENABLED
        {
            get { return radio_bin1.Enabled; }
            set { radio_bin1.Enabled = value; }
        }
        public bool BIN2_ENABLED
        {
            get { return radio_bin2.Enabled; }
            set { radio_bin2.Enabled = value; }
        }

        public bool BIN3_ENABLED
        {
            get { return radio_bin3.Enabled; }
            set { radio_bin3.Enabled = value; }
        }
        public bool BIN4_ENABLED
        {
            get { return radio_bin4.Enabled; }
            set { radio_bin4.Enabled = value; }
        }

        /// <summary>
        /// A change of value raises chkBinFlag_CheckedChanged, which switches between preset and
        /// manual mode exactly as a click would.
        /// </summary>
        public bool BIN_FLAG
        {
            get { return chkBinFlag.Checked; }
            set { chkBinFlag.Checked = value; }
        }


        /// <summary>
        /// Each flag controls whether the user can edit that box. The stored text is unaffected,
        /// and the BINY properties still read it while the box is disabled.
        /// </summary>
        public bool BINY1_ENABLED
        {
            get { return txtBinY1.Enabled; }
            set { txtBinY1.Enabled = value; }
        }
        public bool BINY2_ENABLED
        {
            get { return txtBinY2.Enabled; }
            set { txtBinY2.Enabled = value; }
        }

        public bool BINY3_ENABLED
        {
            get { return txtBinY3.Enabled; }
            set { txtBinY3.Enabled = value; }
        }
        public bool BINY4_ENABLED
        {
            get { return txtBinY4.Enabled; }
            set { txtBinY4.Enabled = value; }
        }

        public bool HAUTEUR_ENABLED
        {
            get { return txtBinHauteur.Enabled; }
            set { txtBinHauteur.Enabled = value; }
        }


        /// <summary>
        /// The getter returns the trimmed text, so "  40 " becomes "40". If reading the text
        /// throws, it returns an empty string, so callers must handle "" as well as non-numeric
        /// text. The setter raises no KeyUp, so the owner is not notified of values set this way.
        /// </summary>
        public string BINY1
        {
            get
            {
                try
                {
                    return txtBinY1.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtBinY1.Text = value; }
        }
        public string BINY2
        {
            get
            {
                try
                {
                    return txtBinY2.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtBinY2.Text = value; }
        }
        public string BINY3
        {
            get
            {
                try
                {
                    return txtBinY3.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtBinY3.Text = value; }
        }
        public string BINY4
        {
            get
            {
                try
                {
                    return txtBinY4.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtBinY4.Text = value; }
        }
        /// <summary>
        /// Same contract as BINY1, applied to the height box. The text is trimmed, "" is returned
        /// on an exception, and setting the value does not notify the owner.
        /// </summary>
        public string HAUTEUR
        {
            get
            {
                try
                {
                    return txtBinHauteur.Text.Trim();
                }
                catch (Exception)
                {
                    return "";
                }
            }
            set { txtBinHauteur.Text = value; }
        }

        /// <summary>
        /// Backed by chkSky, so a changed value raises chkSky_CheckedChanged and refreshes the
        /// owner.
        /// </summary>
        public bool RETICULE
        {
            get { return chkSky.Checked; }
            set { chkSky.Checked = value; }
        }
        /// <summary>
        /// Backed by chkBinZone. A changed value raises chkBinZone_CheckedChanged, which refreshes
        /// the owner.
        /// </summary>
        public bool BIN_ZONE
        {
            get { return chkBinZone.Checked; }
            set { chkBinZone.Checked = value; }
        }
        #endregion

        /// <summary>
        /// When checked, this enters preset mode: the radios are enabled, the text boxes are locked
        /// and filled from the checked radio, and the owner is refreshed. When unchecked, it enters
        /// manual mode and leaves the current values in the boxes without notifying the owner.
        /// </summary>
        private void chkBinFlag_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBinFlag.Checked)
            {
                radio_bin1.Enabled = true;
                radio_bin2.Enabled = true;
                radio_bin3.Enabled = true;
                radio_bin4.Enabled = true;
                txtBinY1.Enabled = false;
                txtBinY2.Enabled = false;
                txtBinY3.Enabled = false;
                txtBinY4.Enabled = false;
                txtBinHauteur.Enabled = false;
                // These preset values repeat the ones written by the matching radio handler. For
                // example, radio_bin2 gives Y1..Y4 = 46, 14, 14, 46 and height 22, so the two
                // places must be kept in step.
                if (radio_bin1.Checked)
                {
                    txtBinY1.Text = "40";
                    txtBinY2.Text = "8";
                    txtBinY3.Text = "8";
                    txtBinY4.Text = "40";
                    txtBinHauteur.Text = "12";
                }
                else if (radio_bin2.Checked)
                {
                    txtBinY1.Text = "46";
                    txtBinY2.Text = "14";
                    txtBinY3.Text = "14";
                    txtBinY4.Text = "46";
                    txtBinHauteur.Text = "22";
                }
                else if (radio_bin3.Checked)
                {
                    txtBinY1.Text = "60";
                    txtBinY2.Text = "24";
                    txtBinY3.Text = "24";
                    txtBinY4.Text = "60";
                    txtBinHauteur.Text = "40";
                }
                else if (radio_bin4.Checked)
                {
                    txtBinY1.Text = "72";
                    txtBinY2.Text = "30";
                    txtBinY3.Text = "30";
                    txtBinY4.Text = "72";
                    txtBinHauteur.Text = "52";
                }
                // If no radio is checked yet, the boxes keep their old text and the owner is not
                // refreshed.
                if (radio_bin1.Checked || radio_bin2.Checked || radio_bin3.Checked || radio_bin4.Checked)
                {
                    Form1 fenetre = (Form1)Owner;
                    fenetre.Refresh_Binning();
                }
            }
            else
            {
                // The values left by the last preset remain as the starting point for manual
                // editing.
                txtBinY1.Enabled = true;
                txtBinY2.Enabled = true;
                txtBinY3.Enabled = true;
                txtBinY4.Enabled = true;
                txtBinHauteur.Enabled = true;
                radio_bin1.Enabled = false;
                radio_bin2.Enabled = false;
                radio_bin3.Enabled = false;
                radio_bin4.Enabled = false;
            }
        }
        /// <summary>
        /// The handler does not test Checked, so it also runs when this button is being unchecked
        /// because another radio was chosen. Each run writes the preset Y1..Y4 = 40, 8, 8, 40 and
        /// height 12, locks the boxes and refreshes the owner. It does not change chkBinFlag.
        /// </summary>
        private void radio_bin1_CheckedChanged(object sender, EventArgs e)
        {
                txtBinY1.Text = "40";
                txtBinY2.Text = "8";
                txtBinY3.Text = "8";
                txtBinY4.Text = "40";
                txtBinHauteur.Text = "12";
                txtBinY1.Enabled = false;
                txtBinY2.Enabled = false;
                txtBinY3.Enabled = false;
                txtBinY4.Enabled = false;
                txtBinHauteur.Enabled = false;
                Form1 fenetre = (Form1)Owner;
                fenetre.Refresh_Binning();
        }
        /// <summary>
        /// Same steps as radio_bin1_CheckedChanged, with Y1..Y4 = 46, 14, 14, 46 and height 22.
        /// </summary>
        private void radio_bin2_CheckedChanged(object sender, EventArgs e)
        {
                txtBinY1.Text = "46";
                txtBinY2.Text = "14";
                txtBinY3.Text = "14";
                txtBinY4.Text = "46";
                txtBinHauteur.Text = "22";
                txtBinY1.Enabled = false;
                txtBinY2.Enabled = false;
                txtBinY3.Enabled = false;
                txtBinY4.Enabled = false;
                txtBinHauteur.Enabled = false;
                Form1 fenetre = (Form1)Owner;
                fenetre.Refresh_Binning();
        }
        /// <summary>
        /// Same steps as radio_bin1_CheckedChanged, with Y1..Y4 = 60, 24, 24, 60 and height 40.
        /// </summary>
        private void radio_bin3_CheckedChanged(object sender, EventArgs e)
        {
                txtBinY1.Text = "60";
                txtBinY2.Text = "24";
                txtBinY3.Text = "24";
                txtBinY4.Text = "60";
                txtBinHauteur.Text = "40";
                txtBinY1.Enabled = false;
                txtBinY2.Enabled = false;
                txtBinY3.Enabled = false;
                txtBinY4.Enabled = false;
                txtBinHauteur.Enabled = false;
                Form1 fenetre = (Form1)Owner;
                fenetre.Refresh_Binning();
        }
        /// <summary>
        /// Same steps as radio_bin1_CheckedChanged, with Y1..Y4 = 72, 30, 30, 72 and height 52.
        /// </summary>
        private void radio_bin4_CheckedChanged(object sender, EventArgs e)
        {
                txtBinY1.Text = "72";
                txtBinY2.Text = "30";
                txtBinY3.Text = "30";
                txtBinY4.Text = "72";
                txtBinHauteur.Text = "52";
                txtBinY1.Enabled = false;
                txtBinY2.Enabled = false;
                txtBinY3.Enabled = false;
                txtBinY4.Enabled = false;
                txtBinHauteur.Enabled = false;
                Form1 fenetre = (Form1)Owner;
                fenetre.Refresh_Binning();
        }

        /// <summary>
        /// The form never closes itself; the owner decides what Fermer_Binning does with it.
        /// </summary>
        private void btn_Fermer_Click(object sender, EventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Fermer_Binning();
        }

        /// <summary>
        /// Any toggle of this box notifies the owner, which reads the new state through RETICULE.
        /// </summary>
        private void chkSky_CheckedChanged(object sender, EventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// KeyUp fires after every key release, including arrows and partial numbers, so the owner
        /// is refreshed on each keystroke and must cope with incomplete or non-numeric text from
        /// BINY2.
        /// </summary>
        private void txtBinY2_KeyUp(object sender, KeyEventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// Same per-keystroke refresh as txtBinY2_KeyUp, for the Y1 box.
        /// </summary>
        private void txtBinY1_KeyUp(object sender, KeyEventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// Same per-keystroke refresh for the Y3 box.
        /// </summary>
        private void txtBinY3_KeyUp(object sender, KeyEventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// Same per-keystroke refresh for the Y4 box.
        /// </summary>
        private void txtBinY4_KeyUp(object sender, KeyEventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// Any toggle of the zone box notifies the owner, which reads it through BIN_ZONE.
        /// </summary>
        private void chkBinZone_CheckedChanged(object sender, EventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }

        /// <summary>
        /// Same per-keystroke refresh for the height box. The owner reads the text through HAUTEUR.
        /// </summary>
        private void txtBinHauteur_KeyUp(object sender, KeyEventArgs e)
        {
            Form1 fenetre = (Form1)Owner;
            fenetre.Refresh_Binning();
        }
    }
}
