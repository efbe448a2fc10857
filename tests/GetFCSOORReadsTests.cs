/*
 * Checks the out-of-route download from SQL Server against TdsStub, which listens on a free
 * loopback port and accepts the username and password it exposes. GetReads opens a new form on
 * each call, sets the FCS read date and tolerance, runs the handler and returns the status text,
 * so one test can make several attempts in a row. Dispose stops the stub, restores the settings
 * and deletes the output file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UAReaderToBeaconAdapter.Stubs;
using Xunit;

namespace UAReaderToBeaconAdapter.Tests
{
    public class GetFCSOORReadsTests : IDisposable
    {
        readonly SettingsScope settingsScope = new SettingsScope();
        readonly string sOORFile = Path.Combine(Path.GetTempPath(), "uareader-" + Guid.NewGuid().ToString("N") + ".csv");
        readonly TdsStub sqlServer;

        public GetFCSOORReadsTests()
        {
            int iPort = FormDriver.FreePort();
            sqlServer = new TdsStub(iPort);
            // The comma form gives the port in a SQL Server instance name.
            FormDriver.Settings["SQLInstance"] = "127.0.0.1," + iPort;
            FormDriver.Settings["SQLUsername"] = TdsStub.Username;
            FormDriver.Settings["SQLPassword"] = TdsStub.Password;
            FormDriver.Settings["FCSOutOfRouteFN"] = sOORFile;
        }

        public void Dispose()
        {
            sqlServer.Dispose();
            settingsScope.Dispose();
            File.Delete(sOORFile);
        }

        string GetReads(string sTolerance, DateTime dtReadDate)
        {
            using (frmMain form = new frmMain())
            {
                FormDriver.Control<DateTimePicker>(form, "dateTimePickerReadDateFCS").Value = dtReadDate;
                FormDriver.Control<ComboBox>(form, "comboBoxToleranceDaysFCS").SelectedItem = sTolerance;
                FormDriver.Click(form, "buttonGetFCSOORReadings_Click");
                return FormDriver.Status(form);
            }
        }

        [Fact]
        public void GetOutOfRouteReadingsSavesRowsOfRangeInOrder()
        {
            // Six rows are expected, ordered by endpoint and then by time, as 1002's two reads
            // show; the last row, with ReadDecodedFlag 0, is still written.
            Assert.Equal("Out of Route Reads retrieved: 6", GetReads("3", new DateTime(2021, 3, 10)));
            Assert.Equal(new[] {
                "EndPointID,RawRead,EndPointReadDateTime,DataCollectorID,TamperCount1,EndPointTypeReceived,DataCollectorUserID,ReadDecodedFlag",
                "1001,0001530,2021-03-08T09:12:00,DC01,0,12,jsmith,1",
                "1002,0002210,2021-03-08T10:00:00,DC01,0,12,jsmith,1",
                "1002,0002218,2021-03-09T14:07:33,DC02,1,12,mlee,1",
                "1003,0000891,2021-03-07T06:15:00,DC02,0,12,mlee,1",
                "1004,0004075,2021-03-10T00:00:00,DC01,0,12,jsmith,1",
                "1007,0000120,2021-03-09T11:30:00,DC02,2,12,mlee,0" },
                File.ReadAllLines(sOORFile));
        }

        [Fact]
        public void GetOutOfRouteReadingsStopsWithoutToleranceOrRowsOrServer()
        {
            // The file is seeded with "old" so the test can show that failed attempts leave it
            // unchanged.
            File.WriteAllText(sOORFile, "old");
            Assert.Equal("Choose tolerance days in drop down.", GetReads(null, new DateTime(2021, 3, 10)));
            // This read date has no stub rows within the tolerance, so nothing is written.
            Assert.Equal("NO Out of Route Reads retrieved.", GetReads("7", new DateTime(2020, 1, 10)));
            Assert.Equal("old", File.ReadAllText(sOORFile));

            // A new free port has nothing listening on it, so the connection fails and the status
            // names the instance.
            FormDriver.Settings["SQLInstance"] = "127.0.0.1," + FormDriver.FreePort();
            Assert.Equal("Exception: " + FormDriver.Settings["SQLInstance"] + " not available", GetReads("3", new DateTime(2021, 3, 10)));
            Assert.Equal("old", File.ReadAllText(sOORFile));
        }
    }
}
