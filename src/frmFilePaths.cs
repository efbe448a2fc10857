/*
 * A fixed dialog that loads the three file names kept in the application settings when it is
 * built, and writes and persists them only on Save or Enter; Cancel or Escape closes it without
 * changes.
 */
using System;
using System.Windows.Forms;

namespace UAReaderToBeaconAdapter
{
    public partial class frmFilePaths : Form
    {
        public frmFilePaths()
        {
            InitializeComponent();

            textBoxBeaconReadingsFN.Text = Properties.Settings.Default.BeaconReadingsFN;
            textBoxFCSOutOfRouteFN.Text = Properties.Settings.Default.FCSOutOfRouteFN;
            textBoxReadingsToImportIntoBeaconFN.Text = Properties.Settings.Default.ReadingsToImportIntoBeaconFN;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Save writes the user-scoped settings, so the paths are there at the next start.
            Properties.Settings.Default.BeaconReadingsFN = textBoxBeaconReadingsFN.Text;
            Properties.Settings.Default.FCSOutOfRouteFN = textBoxFCSOutOfRouteFN.Text;
            Properties.Settings.Default.ReadingsToImportIntoBeaconFN = textBoxReadingsToImportIntoBeaconFN.Text;
            // This persists all settings, not only these three, through the same SettingsSaving
            // handler that the credentials dialog triggers.
            Properties.Settings.Default.Save();

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
