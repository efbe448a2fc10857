/*
 * A fixed dialog that loads the stored Beacon and SQL Server logins from the application settings
 * into its fields and, on Save or Enter, writes the edited values back and persists them; Cancel
 * or Escape closes it without touching the settings.
 */
using System;
using System.Windows.Forms;

namespace UAReaderToBeaconAdapter
{
    public partial class frmCredentialSettings : Form
    {
        public frmCredentialSettings()
        {
            InitializeComponent();

            textBoxBeaconUsername.Text = Properties.Settings.Default.BeaconLoginUsername;
            textBoxBeaconPassword.Text = Properties.Settings.Default.BeaconLoginPassword;
            checkBoxBeaconUseStage.Checked = Properties.Settings.Default.BeaconLoginUseStage;
            textBoxSQLInstance.Text = Properties.Settings.Default.SQLInstance;
            textBoxSQLUsername.Text = Properties.Settings.Default.SQLUsername;
            textBoxSQLPassword.Text = Properties.Settings.Default.SQLPassword;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Save writes the user-scoped settings, so the logins are there at the next start.
            Properties.Settings.Default.BeaconLoginUsername = textBoxBeaconUsername.Text;
            Properties.Settings.Default.BeaconLoginPassword = textBoxBeaconPassword.Text;
            Properties.Settings.Default.BeaconLoginUseStage = checkBoxBeaconUseStage.Checked;
            Properties.Settings.Default.SQLInstance = textBoxSQLInstance.Text;
            Properties.Settings.Default.SQLUsername = textBoxSQLUsername.Text;
            Properties.Settings.Default.SQLPassword = textBoxSQLPassword.Text;
            // Save raises SettingsSaving, whose handler in Settings first sets every value to
            // itself, so values this dialog does not show, such as the file paths, are written
            // too.
            Properties.Settings.Default.Save();

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Edits live only in the controls until Save, so closing here leaves every setting as
            // it was.
            Close();
        }
    }
}
