/*
 * Checks that the file-paths and credentials dialogs keep values saved with Save and drop edits
 * left by Cancel. Each test opens a dialog twice through FormDriver.Click. Its onModal callback
 * fills the controls and presses a button while the handler waits on the modal window. After the
 * form is disposed, the settings are reloaded from storage, so the assertions see the stored
 * values, not in-memory ones.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace UAReaderToBeaconAdapter.Tests
{
    public class DialogTests : IDisposable
    {
        readonly SettingsScope settingsScope = new SettingsScope();

        public void Dispose()
        {
            settingsScope.Dispose();
        }

        [Fact]
        public void FilePathsSavesForNextStartAndCancelKeepsOldValue()
        {
            using (frmMain form = new frmMain())
            {
                FormDriver.Click(form, "filePathsToolStripMenuItem_Click", dlg =>
                {
                    FormDriver.Control<TextBox>(dlg, "textBoxFCSOutOfRouteFN").Text = "/tmp/saved-oor.csv";
                    FormDriver.Control<Button>(dlg, "buttonSave").PerformClick();
                });
                FormDriver.Click(form, "filePathsToolStripMenuItem_Click", dlg =>
                {
                    // The second opening shows the path saved by the first, so the dialog fills
                    // its fields from the settings.
                    Assert.Equal("/tmp/saved-oor.csv", FormDriver.Control<TextBox>(dlg, "textBoxFCSOutOfRouteFN").Text);
                    FormDriver.Control<TextBox>(dlg, "textBoxFCSOutOfRouteFN").Text = "/tmp/cancelled.csv";
                    FormDriver.Control<Button>(dlg, "buttonCancel").PerformClick();
                });
            }

            // Reload drops in-memory values and reads the stored ones, much as a new start of the
            // program would.
            FormDriver.Settings.Reload();
            Assert.Equal("/tmp/saved-oor.csv", FormDriver.Settings["FCSOutOfRouteFN"]);
        }

        [Fact]
        public void CredentialsSavesForNextStartAndCancelKeepsOldValue()
        {
            using (frmMain form = new frmMain())
            {
                FormDriver.Click(form, "credentialsToolStripMenuItem_Click", dlg =>
                {
                    // The instance uses the host,port form that GetFCSOORReadsTests also puts into
                    // SQLInstance.
                    FormDriver.Control<TextBox>(dlg, "textBoxSQLInstance").Text = "127.0.0.1,14330";
                    FormDriver.Control<TextBox>(dlg, "textBoxBeaconPassword").Text = "secret";
                    FormDriver.Control<CheckBox>(dlg, "checkBoxBeaconUseStage").Checked = true;
                    FormDriver.Control<Button>(dlg, "buttonSave").PerformClick();
                });
                FormDriver.Click(form, "credentialsToolStripMenuItem_Click", dlg =>
                {
                    // Only the instance changes before Cancel, yet all three settings are checked
                    // after reload to show the first Save is intact.
                    FormDriver.Control<TextBox>(dlg, "textBoxSQLInstance").Text = "cancelled";
                    FormDriver.Control<Button>(dlg, "buttonCancel").PerformClick();
                });
            }

            FormDriver.Settings.Reload();
            Assert.Equal("127.0.0.1,14330", FormDriver.Settings["SQLInstance"]);
            Assert.Equal("secret", FormDriver.Settings["BeaconLoginPassword"]);
            // The setting comes back as an object, so this compares a boxed bool with true.
            Assert.Equal(true, FormDriver.Settings["BeaconLoginUseStage"]);
        }
    }
}
