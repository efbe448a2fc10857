/*
 * Checks the main form's create-file action against two input files written to a new temporary
 * folder. One is a Beacon readings file with three meters, only one of which has an encoder read.
 * The other is an out-of-route file with reads for two endpoints. The constructor points the three
 * file-name settings at that folder, each test runs the handler through FormDriver, and Dispose
 * restores the settings and deletes the folder. SettingsScope is a field initializer, so it
 * captures the settings before the constructor overwrites them.
 */
using System;
using System.IO;
using Xunit;

namespace UAReaderToBeaconAdapter.Tests
{
    public class CreateFileTests : IDisposable
    {
        readonly SettingsScope settingsScope = new SettingsScope();
        /// <summary>
        /// Each test instance gets its own folder, so runs never read each other's files; the "N"
        /// format gives the GUID without hyphens.
        /// </summary>
        readonly string sFolder = Path.Combine(Path.GetTempPath(), "uareader-" + Guid.NewGuid().ToString("N"));

        public CreateFileTests()
        {
            Directory.CreateDirectory(sFolder);
            FormDriver.Settings["BeaconReadingsFN"] = Path.Combine(sFolder, "beacon.csv");
            FormDriver.Settings["FCSOutOfRouteFN"] = Path.Combine(sFolder, "oor.csv");
            FormDriver.Settings["ReadingsToImportIntoBeaconFN"] = Path.Combine(sFolder, "import.csv");

            // The rows with an empty Read and Encoder_Read (endpoints 1001 and 1003) are the ones
            // the create step may fill from out-of-route reads; 1002 already has an encoder read.
            File.WriteAllLines((string)FormDriver.Settings["BeaconReadingsFN"], new[] {
                "\"Account_ID\",\"Meter_ID\",\"Endpoint_SN\",\"Read_Time\",\"Read\",\"Encoder_Read\"",
                "\"A1\",\"M1\",\"1001\",\"\",\"\",\"\"",
                "\"A2\",\"M2\",\"1002\",\"2021-03-05T10:00:00Z\",\"500\",\"500\"",
                "\"A3\",\"M3\",\"1003\",\"\",\"\",\"\"" });
            // Endpoint 1001 has two reads so the test can check that the later one wins, and 1003
            // has none at all.
            File.WriteAllLines((string)FormDriver.Settings["FCSOutOfRouteFN"], new[] {
                "EndPointID,RawRead,EndPointReadDateTime,DataCollectorID,TamperCount1,EndPointTypeReceived,DataCollectorUserID,ReadDecodedFlag",
                "1001,00410,2021-03-03T08:00:00,DC1,0,1,U1,1",
                "1001,00425,2021-03-04T09:30:15,DC1,0,1,U1,1",
                "1002,00499,2021-03-04T11:00:00,DC1,0,1,U1,1" });
        }

        public void Dispose()
        {
            settingsScope.Dispose();
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void CreateFileWritesLatestOutOfRouteReadForMetersWithoutEncoderRead()
        {
            using (frmMain form = new frmMain())
            {
                FormDriver.Click(form, "buttonCreateFile_Click");

                // The count is 1 because 1001 is the only meter that lacks an encoder read and
                // also has an out-of-route read. Its later read 00425 is written, 1003 is skipped
                // for having no read, and 1002 is skipped for already having one.
                Assert.Equal(" Beacon reads created: 1", FormDriver.Status(form));
                Assert.Equal(new[] {
                    "Endpoint_SN,Encoder_Value,Read_Date,Read_Interval_Seconds,Read_Status_Tamper,Read_Status_Encoder_Error,Read_Type",
                    "1001,00425,2021-03-04T09:30:15,900,,,A" },
                    File.ReadAllLines((string)FormDriver.Settings["ReadingsToImportIntoBeaconFN"]));
            }
        }

        [Theory]
        [InlineData("BeaconReadingsFN", false, "Beacon readings file does not exist.  Please create that file first.")]
        [InlineData("BeaconReadingsFN", true, "Beacon readings file older than 48 hours.")]
        [InlineData("FCSOutOfRouteFN", false, "FCS Out of Route readings file does not exist.  Please create that file first.")]
        [InlineData("FCSOutOfRouteFN", true, "FCS Out of Route file older than 48 hours.")]
        public void CreateFileStopsOnMissingOrOldInput(string sSetting, bool bOld, string sExpected)
        {
            string sFile = (string)FormDriver.Settings[sSetting];
            // An old input is made by moving the write time back 49 hours, one past the 48-hour
            // limit in the expected text; a missing input is made by deleting the file.
            if (bOld)
            {
                File.SetLastWriteTime(sFile, DateTime.Now.AddHours(-49));
            }
            else
            {
                File.Delete(sFile);
            }

            using (frmMain form = new frmMain())
            {
                var messages = FormDriver.Click(form, "buttonCreateFile_Click");

                // For old files the expected text is in the status label, and for missing files it
                // is the MessageBox texts joined with "|", as the InlineData rows pair them.
                Assert.Equal(sExpected, bOld ? FormDriver.Status(form) : string.Join("|", messages));
                // The output file must not exist afterwards, which shows the handler stopped
                // before writing.
                Assert.False(File.Exists((string)FormDriver.Settings["ReadingsToImportIntoBeaconFN"]));
            }
        }
    }
}
