/*
 * Checks the Beacon report download against BeaconStub, which listens on a free loopback port and
 * accepts the username and password it exposes. The constructor points the base URL, login and
 * readings-file settings at it and at a unique temp file. Each test sets the read date and
 * tolerance on the form, runs the handler, and checks the status, the MessageBox texts and the
 * file. Dispose stops the stub, restores the settings and deletes the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UAReaderToBeaconAdapter.Stubs;
using Xunit;

namespace UAReaderToBeaconAdapter.Tests
{
    public class GetBeaconReadsTests : IDisposable
    {
        readonly SettingsScope settingsScope = new SettingsScope();
        readonly string sReadingsFile = Path.Combine(Path.GetTempPath(), "uareader-" + Guid.NewGuid().ToString("N") + ".csv");
        readonly BeaconStub beacon;

        public GetBeaconReadsTests()
        {
            // FreePort binds port 0 so the system picks an unused port, then releases it for the
            // stub to take.
            int iPort = FormDriver.FreePort();
            beacon = new BeaconStub(iPort);
            FormDriver.Settings["BeaconBaseURL"] = "http://127.0.0.1:" + iPort;
            FormDriver.Settings["BeaconLoginUsername"] = BeaconStub.Username;
            FormDriver.Settings["BeaconLoginPassword"] = BeaconStub.Password;
            FormDriver.Settings["BeaconReadingsFN"] = sReadingsFile;
        }

        public void Dispose()
        {
            beacon.Dispose();
            settingsScope.Dispose();
            File.Delete(sReadingsFile);
        }

        [Fact]
        public void GetBeaconReadingsSavesReportForDateAndTolerance()
        {
            using (frmMain form = new frmMain())
            {
                FormDriver.Control<DateTimePicker>(form, "dateTimePickerReadDate").Value = new DateTime(2021, 3, 10);
                // The tolerance is selected as the string "3", so it must equal one of the combo
                // box's items as a string.
                FormDriver.Control<ComboBox>(form, "comboBoxToleranceDays").SelectedItem = "3";

                FormDriver.Click(form, "btnGetBeaconReads_Click");

                Assert.Equal("Beacon reading report retrieved successfully.", FormDriver.Status(form));
                // The file is quoted CSV with one row per meter, including meters with no read,
                // and its header matches the readings file that CreateFileTests feeds to the
                // create step.
                Assert.Equal(new[] {
                    "\"Account_ID\",\"Meter_ID\",\"Endpoint_SN\",\"Read_Time\",\"Read\",\"Encoder_Read\"",
                    "\"10001\",\"M-1001\",\"1001\",\"2021-03-10T06:00:00Z\",\"1534\",\"1534\"",
                    "\"10002\",\"M-1002\",\"1002\",\"2021-03-09T06:00:00Z\",\"0\",\"\"",
                    "\"10003\",\"M-1003\",\"1003\",\"\",\"\",\"\"",
                    "\"10004\",\"M-1004\",\"1004\",\"\",\"\",\"\"",
                    "\"10005\",\"M-1005\",\"1005\",\"\",\"\",\"\"",
                    "\"10006\",\"M-1006\",\"1006\",\"\",\"\",\"\"" },
                    File.ReadAllLines(sReadingsFile));
            }
        }

        [Theory]
        [InlineData(null, BeaconStub.Password, "Choose tolerance days in drop down.", "")]
        [InlineData("7", "wrong", "Beacon reading request operation failed.", "(401) Unauthorized.")]
        public void GetBeaconReadingsStopsWithoutToleranceOrOnRefusedLogin(string sTolerance, string sPassword, string sStatus, string sMessageEnd)
        {
            // The password is set before the form opens, so the login in the handler uses it.
            FormDriver.Settings["BeaconLoginPassword"] = sPassword;
            using (frmMain form = new frmMain())
            {
                FormDriver.Control<ComboBox>(form, "comboBoxToleranceDays").SelectedItem = sTolerance;

                var messages = FormDriver.Click(form, "btnGetBeaconReads_Click");

                Assert.Equal(sStatus, FormDriver.Status(form));
                Assert.EndsWith(sMessageEnd, string.Join("|", messages));
                // In both cases nothing is written to the readings file.
                Assert.False(File.Exists(sReadingsFile));
            }
        }
    }
}
