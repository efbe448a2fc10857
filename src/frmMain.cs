/*
 * Runs a three-step workflow from the main form that ends in a file of readings to import. The
 * first button posts a read request to the service at BeaconBaseURL, checks the returned status
 * path every five seconds for up to thirty checks, and saves the finished report to
 * BeaconReadingsFN. The second button queries the OutOfRouteReads table over a date window and
 * writes the rows to FCSOutOfRouteFN. The third button requires both files to exist and be under
 * 48 hours old. It then writes a line to ReadingsToImportIntoBeaconFN for each report meter that
 * has an empty Encoder_Read and a matching out-of-route read. The steps share no fields; they pass
 * data only through these configured files, so step three depends on steps one and two having run
 * recently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Dynamic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Data.SqlClient;


namespace UAReaderToBeaconAdapter
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs request, status checks and report download in that order, stopping at the first
        /// failure with a message box and status text; every exit after the wait cursor is set puts
        /// the default cursor back.
        /// </summary>
        private void btnGetBeaconReads_Click(object sender, EventArgs e)
        {
            bool bresult;
            string sRetMsg;
            string sURL_Status;
            string sTolerance;
            string sState;
            string sReadDate;
            string sReportURL;

            int iPercent;
            int iLoop;

            sRetMsg = "";
            sURL_Status = "";
            sState = "";
            sReportURL = "";
            iPercent = 0;

            toolStripStatusMessage.Text = "";

            // The list is DropDownList-style, so once an item is selected its Text is one of the
            // listed whole numbers and Int32.Parse cannot fail.
            if (comboBoxToleranceDays.SelectedIndex == -1)
            {
                toolStripStatusMessage.Text = "Choose tolerance days in drop down.";
                return;
            }

            var iTolerance = Int32.Parse(comboBoxToleranceDays.Text);
            // The request's Tolerance is sent in hours, not days: choosing 7 gives 7 × 24 = 168,
            // sent as "168".
            iTolerance = iTolerance * 24;
            sTolerance = Convert.ToString(iTolerance);
            // Only the picker's year, month and day are used; the time is fixed at 23:59:00 with a
            // Z suffix, giving the form yyyy-MM-ddT23:59:00Z.
            sReadDate = dateTimePickerReadDate.Value.ToString("yyyy") + "-" + dateTimePickerReadDate.Value.ToString("MM") + "-" + dateTimePickerReadDate.Value.ToString("dd") + "T23:59:00Z";

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // On success sURL_Status holds the statusUrl path from the reply, or stays empty when
            // the reply had no such key.
            bresult = MakeBeaconRequest(ref sRetMsg, ref sURL_Status, sTolerance, sReadDate, Properties.Settings.Default.BeaconLoginUseStage, Properties.Settings.Default.BeaconLoginUsername, Properties.Settings.Default.BeaconLoginPassword);

            if (bresult == false)
            {
                MessageBox.Show(sRetMsg);
                toolStripStatusMessage.Text = "Beacon reading request operation failed.";
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }

            toolStripStatusMessage.Text = "Beacon request completed successfully. Now checking status of request.";

            // At most 30 checks with a 5-second sleep before each, so a job that never reports
            // "done" is given up after about 150 seconds plus request time.
            iLoop = 0;
            bresult = true;
            do
            {
                iLoop++;
                // The handler runs on the UI thread and the sleep blocks it, so pending messages,
                // such as repainting the status text, are handled only at this call once per pass.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(5000);

                // Each call resets sState, sReportURL and iPercent before filling them, so after
                // the loop they describe the last reply only.
                bresult = CheckBeaconStatus(ref sRetMsg, ref sState, ref sReportURL, ref iPercent, sURL_Status, Properties.Settings.Default.BeaconLoginUseStage, Properties.Settings.Default.BeaconLoginUsername, Properties.Settings.Default.BeaconLoginPassword);
                if (bresult == false)
                {
                    MessageBox.Show("Failed to check URL status: " + sRetMsg);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    break;
                }
                toolStripStatusMessage.Text = "Status Check: state=" + sState + " % complete=" + Convert.ToString(iPercent) + " loop=" + Convert.ToString(iLoop) + " of 30";
            } while ((sState != "done") && (iLoop < 30));

            // Thirty checks that never returned "done" are a timeout; a thirtieth check that
            // returns "done" goes on to the report, and one that fails is shown as a failure.
            if ((iLoop == 30) && (sState != "done") && (bresult == true))
            {
                toolStripStatusMessage.Text = "Beacon operation timed out.  Try again later.";
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }
            else
            {
                // A failed status check, the thirtieth included, has broken out of the loop with
                // bresult false, so this branch shows the failure.
                if (bresult == true)
                {
                    toolStripStatusMessage.Text = "Beacon status check completed successfully.";
                }
                else
                {
                    MessageBox.Show(sRetMsg);
                    toolStripStatusMessage.Text = "Beacon status check operation failed.";
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return;
                }
            }

            // This point is reached only when the last check reported "done", which is the only
            // state in which CheckBeaconStatus fills sReportURL; it is still empty if that reply
            // had no reportUrl.
            sRetMsg = "";
            bresult = GetBeaconReport(ref sRetMsg, sReportURL, Properties.Settings.Default.BeaconLoginUseStage, Properties.Settings.Default.BeaconLoginUsername, Properties.Settings.Default.BeaconLoginPassword);

            if (bresult == true)
            {
                toolStripStatusMessage.Text = "Beacon reading report retrieved successfully.";
            }
            else
            {
                MessageBox.Show(sRetMsg);
                toolStripStatusMessage.Text = "Beacon reading report retrieval failed.";
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Posts a form-encoded read request with Basic authentication and returns true, with
        /// s_Status_URL taken from the JSON reply. On a failed connection, a non-success reply or a
        /// failed read it returns false with s_Err_Msg set.
        /// </summary>
        private Boolean MakeBeaconRequest(ref string s_Err_Msg, ref string s_Status_URL, string s_Tolerance_Days, string s_Read_Date, bool b_UseStage, string s_BeaconUsername, string s_BeaconPassword)
        {
            Boolean bResult = true;
            Stream dataStream;
            WebResponse response;
            StreamReader reader;
            String responseFromServer;

            String sPostData;
            Byte[] byteArray;

            s_Err_Msg = "";
            s_Status_URL = "";

            String sLogin;
            String sURL;

            // BeaconBaseURL is also the prefix onto which CheckBeaconStatus and GetBeaconReport
            // append the paths the service returns.
            sURL = Properties.Settings.Default.BeaconBaseURL + "/v2/eds/read";
            sLogin = s_BeaconUsername + ":" + s_BeaconPassword;

            // Turns off the Expect: 100-continue handshake, so the POST body goes out without
            // waiting for an interim reply; the setting is process-wide and applies to connections
            // set up after it.
            ServicePointManager.Expect100Continue = false;

            WebRequest request = WebRequest.Create(sURL);
            request.Method = "POST";

            // The six requested column names match the MtrRegistration constructor order and the
            // indexes 0 to 5 that buttonCreateFile_Click reads from the saved report.
            sPostData = "Header_Columns=" + Uri.EscapeDataString("Account_ID,Meter_ID,Endpoint_SN,Read_Time,Read,Encoder_Read");
            sPostData = sPostData + "&Date=" + Uri.EscapeDataString(s_Read_Date);
            // The parameter holds whatever the caller passes; btnGetBeaconReads_Click passes
            // hours.
            sPostData = sPostData + "&Tolerance=" + Uri.EscapeDataString(s_Tolerance_Days);

            // ContentLength must be the UTF-8 byte count written below, not the string length, or
            // the request body is cut or padded.
            byteArray = Encoding.UTF8.GetBytes(sPostData);
            // Username and password are joined as user:password, turned into bytes with
            // Encoding.Default and Base64-encoded for the Basic scheme.
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(sLogin));
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = byteArray.Length;

            try
            {
                dataStream = request.GetRequestStream();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }

            // Write the data to the request stream.
            dataStream.Write(byteArray, 0, byteArray.Length);
            // Close the Stream object.
            dataStream.Close();
            // Get the response.
            try
            {
                // HttpWebRequest throws WebException for 4xx and 5xx replies, so rejected
                // credentials and server errors arrive here with the exception's message.
                response = request.GetResponse();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }
            // The status enum's name is compared as text; any success code other than 202
            // Accepted, such as 200 OK, is turned into false with this message.
            if (((HttpWebResponse)response).StatusCode.ToString() != "Accepted")
            {
                s_Err_Msg = "Credentials were rejected by Beacon";
                response.Close();
                bResult = false;
                return bResult;
            }

            // Get the stream containing content returned by the server.
            try
            {
                dataStream = response.GetResponseStream();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }

            // Open the stream using a StreamReader for easy access.
            reader = new StreamReader(dataStream);
            // Read the content.
            try
            {
                responseFromServer = reader.ReadToEnd();
            }
            catch (Exception ew)
            {
                s_Err_Msg = ew.Message;
                response.Close();
                bResult = false;
                return bResult;
            }

            // Clean up the streams.
            reader.Close();

            JavaScriptSerializer jss = new JavaScriptSerializer();
            // For a JSON object the serializer returns a string-keyed dictionary, which the
            // dynamic TryGetValue call relies on; a body that is not a JSON object throws here,
            // outside any try, so the exception goes to the caller.
            dynamic data = jss.DeserializeObject(responseFromServer);

            s_Status_URL = "";
            dynamic s_Status_URL_test = "";
            // A reply without statusUrl leaves s_Status_URL empty while the method still returns
            // true.
            if (data.TryGetValue("statusUrl", out s_Status_URL_test))
            {
                s_Status_URL = data["statusUrl"];
            }

            dataStream.Close();
            response.Close();   

            return bResult;
        }

        /// <summary>
        /// True when the file was last written at or before now minus the given hours, meaning too
        /// old. With 48 hours and the current time 10:00 two days after the write, a file written
        /// at 09:00 passes the threshold and is rejected.
        /// </summary>
        private Boolean IsBelowThreshold(String s_FileName, int hours)
        {
            var fileThresholdDate = DateTime.Now.AddHours(-hours);
            return File.GetLastWriteTime(s_FileName) <= fileThresholdDate;
        }

        /// <summary>
        /// Sends a GET to BeaconBaseURL plus the status path and reads the job's state from the
        /// JSON reply; only 200 OK counts as success. On success, s_State is the reported state, or
        /// empty when the reply has no "state" key.
        /// </summary>
        private Boolean CheckBeaconStatus(ref string s_Err_Msg, ref string s_State, ref string s_Report_URL, ref int i_Pct_Complete, string s_Status_URL, bool b_UseStage, string s_BeaconUsername, string s_BeaconPassword)
        {
            Boolean bResult = true;
            Stream dataStream;
            WebResponse response;
            StreamReader reader;
            String sBaseURL;
            String sURL;
            String sLogin;

            s_Err_Msg = "";
            s_State = "";
            s_Report_URL = "";
            i_Pct_Complete = 0;

            sLogin = s_BeaconUsername + ":" + s_BeaconPassword;
            sBaseURL = Properties.Settings.Default.BeaconBaseURL;
            ServicePointManager.Expect100Continue = false;
            // The path is appended as it came back in statusUrl, so it must begin where
            // BeaconBaseURL ends.
            sURL = sBaseURL + s_Status_URL;
            WebRequest request = WebRequest.Create(sURL);
            request.Method = "GET";
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(sLogin));
            request.ContentType = "application/x-www-form-urlencoded";
            // Get the response.
            try
            {
                response = request.GetResponse();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }
            if (((HttpWebResponse)response).StatusCode.ToString() != "OK")
            {
                s_Err_Msg = "Status request failed";
                response.Close();
                bResult = false;
                return bResult;
            }

            // Get the stream containing content returned by the server.
            try
            {
                dataStream = response.GetResponseStream();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }

            // Open the stream using a StreamReader for easy access.
            reader = new StreamReader(dataStream);
            // Read the content.


            string responseFromServer;
            try
            {
                responseFromServer = reader.ReadToEnd();
            }
            catch (Exception ew)
            {
                s_Err_Msg = ew.Message;
                response.Close();
                bResult = false;
                return bResult;
            }

            // Clean up the streams.
            reader.Close();
            dataStream.Close();
            response.Close();

            JavaScriptSerializer jss = new JavaScriptSerializer();
            dynamic data = jss.DeserializeObject(responseFromServer);

            s_Status_URL = "";
            dynamic s_State_test = "";
            dynamic s_Progress_test = "";
            // A reply without "state" leaves s_State empty, which the caller's loop treats like
            // any state other than "done" and keeps checking.
            if (data.TryGetValue("state", out s_State_test))
            {
                s_State = data["state"];
            }

            s_State_test = "";
            s_Progress_test = "";
            // Progress is read only while the state is "run", from the nested progress object's
            // percentComplete; for any other state the percentage stays 0.
            if (s_State == "run")
            {
                if (data.TryGetValue("progress", out s_State_test))
                {
                    if (s_State_test.TryGetValue("percentComplete", out s_Progress_test))
                    {
                        i_Pct_Complete = (int)s_Progress_test;

                    }
                }
            }

            s_State_test = "";
            // The report path is read only for "done", so for every other state s_Report_URL stays
            // empty.
            if (s_State == "done")
            {
                if (data.TryGetValue("reportUrl", out s_State_test))
                {
                    s_Report_URL = data["reportUrl"];
                }
            }
            return bResult;
        }

        /// <summary>
        /// Downloads BeaconBaseURL plus the report path and writes the body unchanged to
        /// BeaconReadingsFN, replacing any earlier file. buttonCreateFile_Click later parses that
        /// file as comma-separated lines with a header.
        /// </summary>
        private Boolean GetBeaconReport(ref string s_Err_Msg, string s_Report_URL, bool b_UseStage, string s_BeaconUsername, string s_BeaconPassword)
        {
            Boolean bResult = true;
            Stream dataStream;
            WebResponse response;
            StreamReader reader;
            String sBaseURL;
            String sURL;
            String sLogin;

            s_Err_Msg = "";

            sLogin = s_BeaconUsername + ":" + s_BeaconPassword;
            sBaseURL = Properties.Settings.Default.BeaconBaseURL;
            ServicePointManager.Expect100Continue = false;
            sURL = sBaseURL + s_Report_URL;
            WebRequest request = WebRequest.Create(sURL);
            request.Method = "GET";
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(sLogin));
            request.ContentType = "application/x-www-form-urlencoded";
            // Get the response.
            try
            {
                response = request.GetResponse();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }
            if (((HttpWebResponse)response).StatusCode.ToString() != "OK")
            {
                s_Err_Msg = "Status request failed";
                response.Close();
                bResult = false;
                return bResult;
            }

            // Get the stream containing content returned by the server.
            try
            {
                dataStream = response.GetResponseStream();
            }
            catch (WebException ew)
            {
                s_Err_Msg = ew.Message;
                bResult = false;
                return bResult;
            }

            // Open the stream using a StreamReader for easy access.
            reader = new StreamReader(dataStream);
            // Read the content.


            string responseFromServer;
            try
            {
                responseFromServer = reader.ReadToEnd();
            }
            catch (Exception ew)
            {
                s_Err_Msg = ew.Message;
                response.Close();
                bResult = false;
                return bResult;
            }

            // Clean up the streams.
            reader.Close();
            dataStream.Close();
            response.Close();

            try
            {
                // This write sets the last-write time that buttonCreateFile_Click compares against
                // its 48-hour limit; a failed write returns false with the file name and the
                // exception message.
                File.WriteAllText(Properties.Settings.Default.BeaconReadingsFN, responseFromServer);
            }
            catch (Exception ew)
            {
                bResult = false;
                s_Err_Msg = "Failed to save Beacon readings to: " + Properties.Settings.Default.BeaconReadingsFN + " " + ew.Message;
            }

            return bResult;
        }
        /// <summary>
        /// Holds one data line of the downloaded report as six strings in the Header_Columns order;
        /// the values are kept as text without parsing.
        /// </summary>
        public class MtrRegistration
        {
            private string account_id;
            private string meter_id;
            private string endpoint_sn;
            private string read_time;
            private string read;
            private string encoder_read;

            public MtrRegistration(
            string account_id,
            string meter_id,
            string endpoint_sn,
            string read_time,
            string read,
            string encoder_read
           )
            {
                this.account_id = account_id;
                this.meter_id = meter_id;
                this.endpoint_sn = endpoint_sn;
                this.read_time = read_time;
                this.read = read;
                this.encoder_read = encoder_read;
            }
            public string Account_ID
            {
                get { return account_id; }
                set { account_id = value; }
            }
            public string Meter_ID
            {
                get { return meter_id; }
                set { meter_id = value; }
            }
            public string Endpoint_SN
            {
                get { return endpoint_sn; }
                set { endpoint_sn = value; }
            }
           public string Read_Time
            {
                get { return read_time; }
                set { read_time = value; }
            }
            public string Read
            {
                get { return read; }
                set { read = value; }
            }
            public string Encoder_Read
            {
                get { return encoder_read; }
                set { encoder_read = value; }
            }
        }

        /// <summary>
        /// Holds one data line of the out-of-route file as eight strings in the column order
        /// Get_SQL_OOR_Reads writes; buttonCreateFile_Click reads only RawRead and
        /// EndpointReadDateTime from it.
        /// </summary>
        public class OORRegistration
        {
            private string endpoint_id;
            private string rawread;
            private string endpoint_read_date_time;
            private string data_collector_id;
            private string tamper_count1;
            private string endpoint_type_received;
            private string data_collector_user_id;
            private string read_decoded_flag;

            public OORRegistration(
              string endpoint_id,
              string rawread,
              string endpoint_read_date_time,
              string data_collector_id,
              string tamper_count1,
              string endpoint_type_received,
              string data_collector_user_id,
              string read_decoded_flag

                )
            {
                this.endpoint_id = endpoint_id;
                this.rawread = rawread;
                this.endpoint_read_date_time = endpoint_read_date_time;
                this.data_collector_id = data_collector_id;
                this.tamper_count1 = tamper_count1;
                this.endpoint_type_received = endpoint_type_received;
                this.data_collector_user_id = data_collector_user_id;
                this.read_decoded_flag = read_decoded_flag;
            }
            public string EndPoint_ID
            {
                get { return endpoint_id; }
                set { endpoint_id = value; }
            }
            public string RawRead
            {
                get { return rawread; }
                set { rawread = value; }
            }
            public string EndpointReadDateTime
            {
                get { return endpoint_read_date_time; }
                set { endpoint_read_date_time = value; }
            }
            public string DataCollectorID
            {
                get { return data_collector_id; }
                set { data_collector_id = value; }
            }
            public string TamperCount1
            {
                get { return tamper_count1; }
                set { tamper_count1 = value; }
            }
            public string EndpointTypeRecieved
            {
                get { return endpoint_type_received; }
                set { endpoint_type_received = value; }
            }
            public string DataCollectorUserID
            {
                get { return data_collector_user_id; }
                set { data_collector_user_id = value; }
            }
            public string ReadDecodedFlag
            {
                get { return read_decoded_flag; }
                set { read_decoded_flag = value; }
            }
        }


        /// <summary>
        /// Merges the two input files into ReadingsToImportIntoBeaconFN. Checks run in order: the
        /// report must exist and be fresh, then the out-of-route file must exist and be fresh, and
        /// the first failed check ends the handler before any file is read.
        /// </summary>
        private void buttonCreateFile_Click(object sender, EventArgs e)
        {
            int iLine = 0;
            int iNewBeaconReadCount = 0;
            List<MtrRegistration> mtrRegistrationList = new List<MtrRegistration>();
            Dictionary<String, OORRegistration> OORDictionary = new Dictionary<string, OORRegistration>();

            if (!System.IO.File.Exists(Properties.Settings.Default.BeaconReadingsFN))
            {
                MessageBox.Show("Beacon readings file does not exist.  Please create that file first.");
                return;
            }

            // A 48-hour window: a report written at 09:00 is rejected from 09:00 two days later
            // onward.
            if (IsBelowThreshold(Properties.Settings.Default.BeaconReadingsFN, 48))
            {
                toolStripStatusMessage.Text = "Beacon readings file older than 48 hours.";
                return;
            }

            if (!System.IO.File.Exists(Properties.Settings.Default.FCSOutOfRouteFN))
            {
                MessageBox.Show("FCS Out of Route readings file does not exist.  Please create that file first.");
                return;
            }
            if (IsBelowThreshold(Properties.Settings.Default.FCSOutOfRouteFN, 48))
            {
                toolStripStatusMessage.Text = "FCS Out of Route file older than 48 hours.";
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Each line is split at every comma, and double quotes are then removed from the six
            // fields that are used.
            foreach (string line in System.IO.File.ReadAllLines(Properties.Settings.Default.BeaconReadingsFN))
            {
                var columns = line.Split(',');

                // Every line, the header included, is indexed up to column 5 before the header is
                // skipped. A line with fewer than six fields throws IndexOutOfRangeException,
                // which is not caught here.
                columns[0] = columns[0].Replace("\"", "");
                columns[1] = columns[1].Replace("\"", "");
                columns[2] = columns[2].Replace("\"", "");
                columns[3] = columns[3].Replace("\"", "");
                columns[4] = columns[4].Replace("\"", "");
                columns[5] = columns[5].Replace("\"", "");

                if (iLine > 0)  //Skip header line
                {
                    mtrRegistrationList.Add(new MtrRegistration(columns[0], columns[1], columns[2], columns[3], columns[4], columns[5]));
                }

                iLine++;
            }

            iLine = 0;

            // These fields keep any quotes and each line needs at least eight fields; column 0 is
            // the EndPointID that Get_SQL_OOR_Reads writes as a plain number.
            foreach (string line in System.IO.File.ReadAllLines(Properties.Settings.Default.FCSOutOfRouteFN))
            {
                var columns = line.Split(',');

                if (iLine > 0)  //Skip header line
                {
                    // A later line for the same endpoint replaces the earlier one. The file is
                    // sorted by EndPointID and then read time, so each endpoint keeps its latest
                    // read: reads at 08:00 and 14:00 leave the 14:00 one.
                    if (OORDictionary.ContainsKey(columns[0]))
                    {
                        OORDictionary.Remove(columns[0]);
                    }

                    OORDictionary.Add(columns[0], new OORRegistration(columns[0], columns[1], columns[2], columns[3], columns[4], columns[5], columns[6], columns[7]));
                }
                iLine++;
            }

            // Creating the writer replaces any earlier output file, and the using block flushes
            // and closes it even if a write throws.
            using (System.IO.StreamWriter dstFile = new System.IO.StreamWriter(Properties.Settings.Default.ReadingsToImportIntoBeaconFN))
            {
                dstFile.WriteLine("Endpoint_SN,Encoder_Value,Read_Date,Read_Interval_Seconds,Read_Status_Tamper,Read_Status_Encoder_Error,Read_Type");

                foreach (MtrRegistration oreg in mtrRegistrationList)
                {
                    // Only meters whose report value for Encoder_Read is empty get a line, and the
                    // match on Endpoint_SN is exact text. A serial written as "00123" in the
                    // report does not match endpoint "123" from the database.
                    if ((oreg.Encoder_Read.Length == 0) && OORDictionary.ContainsKey(oreg.Endpoint_SN))
                    {
                        OORRegistration oorReg = OORDictionary[oreg.Endpoint_SN];

                        String s1 = oreg.Endpoint_SN;
                        String s2 = oorReg.RawRead;
                        String s3 = oorReg.EndpointReadDateTime;
                        // The last four columns take the same fixed values on every line: 900, two
                        // empty fields and A.
                        String s4 = "900";
                        String s5 = "";
                        String s6 = "";
                        String s7 = "A";

                        dstFile.WriteLine(s1 + "," + s2 + "," + s3 + "," + s4 + "," + s5 + "," + s6 + "," + s7);
                        iNewBeaconReadCount++;
                    }
                        
                }
            }

            // The count includes only lines written for matched meters, not the header.
            toolStripStatusMessage.Text = " Beacon reads created: " + Convert.ToString(iNewBeaconReadCount);

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This writes every out-of-route read within the inclusive date range to the configured
        /// file, overwriting it. When no rows match, the file is left as it was. Errors are shown
        /// to the user and the method returns false; a file cut short by an error is deleted, so
        /// that the 48-hour check in buttonCreateFile_Click cannot pass it.
        /// </summary>
        private Boolean Get_SQL_OOR_Reads(String s_Earliest_Read_Date, String s_Latest_Read_Date)
        {
            Boolean bResult = true;
            Boolean bWritingFile = false;

            // Connects with SQL Server authentication using SQLUsername and SQLPassword to the FCS
            // database on SQLInstance; all three values are read from settings on each call.
            String connetionString = "Server =" + Properties.Settings.Default.SQLInstance + ";Database = FCS; Trusted_Connection = False; User ID=" +
                             Properties.Settings.Default.SQLUsername + "; Password=" + Properties.Settings.Default.SQLPassword + ";";

            try
            {
                toolStripStatusMessage.Text = "Connecting to FCS SQL Database...";

                Int32 iRetrieved;
                Int64 iEndpointID;
                String sRawRead;
                String sReadFormatted;
                String sDataCollectorID;
                String sDataCollectorUser;

                Byte btamperCount;
                Byte bEndPointTypeReceived;
                Byte bReadDecodedFlag;

                DateTime dtEndpointReadDateTime;

                using (SqlConnection cnns = new SqlConnection(connetionString))
                {
                    string sSQLstatement = "select EndPointID, RawRead, EndPointReadDateTime, DataCollectorID,TamperCount1,EndPointTypeReceived,DataCollectorUserID, ReadDecodedFlag from OutOfRouteReads ";
                    // Both bounds are inclusive and are passed as strings through AddWithValue, so
                    // the server converts them when comparing with EndPointReadDateTime.
                    sSQLstatement = sSQLstatement + "where EndPointReadDateTime >= @EarliestReadDate and EndPointReadDateTime <= @LatestReadDate ";
                    // The sort by endpoint and then time is what lets buttonCreateFile_Click keep
                    // each endpoint's latest read by replacing earlier entries.
                    sSQLstatement = sSQLstatement + "order by EndPointID, EndPointReadDateTime;";
                    SqlCommand cmd = new SqlCommand(sSQLstatement, cnns);
                    cmd.Parameters.AddWithValue("@EarliestReadDate", s_Earliest_Read_Date);
                    cmd.Parameters.AddWithValue("@LatestReadDate", s_Latest_Read_Date);

                    cnns.Open();

                    SqlDataReader dr = cmd.ExecuteReader();

                    toolStripStatusMessage.Text = "Retrieving Out of Route Reads...";

                    iRetrieved = 0;

                    if (dr.HasRows)
                    {
                        // Opening the writer truncates FCSOutOfRouteFN. bWritingFile is set right
                        // after, so an exception from here until the writer closes makes the catch
                        // delete the partly written file.
                        using (System.IO.StreamWriter dstFile1 = new System.IO.StreamWriter(Properties.Settings.Default.FCSOutOfRouteFN))
                        {
                            bWritingFile = true;
                            dstFile1.WriteLine("EndPointID,RawRead,EndPointReadDateTime,DataCollectorID,TamperCount1,EndPointTypeReceived,DataCollectorUserID,ReadDecodedFlag");

                            while (dr.Read())
                            {
                                // The typed getters require the column types to be bigint, string
                                // and tinyint as read here. A NULL in any column throws and ends
                                // the retrieval, and the file is deleted.
                                iEndpointID = dr.GetInt64(0);
                                sRawRead = dr.GetString(1);
                                dtEndpointReadDateTime = dr.GetDateTime(2);
                                // The time is written as yyyy-MM-ddTHH:mm:ss in 24-hour form with
                                // no zone suffix, so 2:05:09 in the afternoon becomes T14:05:09.
                                // This text is copied to the import file's Read_Date column.
                                sReadFormatted = dtEndpointReadDateTime.ToString("yyyy") + "-" + dtEndpointReadDateTime.ToString("MM") + "-" + dtEndpointReadDateTime.ToString("dd") + "T" +
                                                 dtEndpointReadDateTime.ToString("HH") + ":" + dtEndpointReadDateTime.ToString("mm") + ":" + dtEndpointReadDateTime.ToString("ss");

                                sDataCollectorID = dr.GetString(3);
                                btamperCount = dr.GetByte(4);
                                bEndPointTypeReceived = dr.GetByte(5);
                                sDataCollectorUser = dr.GetString(6);
                                bReadDecodedFlag = dr.GetByte(7);

                                // Fields are joined with commas without quoting, which the
                                // Split(',') in buttonCreateFile_Click depends on.
                                dstFile1.WriteLine(iEndpointID.ToString() + "," + sRawRead + "," + sReadFormatted + "," + sDataCollectorID + "," + btamperCount.ToString() + "," + bEndPointTypeReceived.ToString()
                                    + "," + sDataCollectorUser + "," + bReadDecodedFlag.ToString());
                                iRetrieved++;
                            }
                        }
                        // The flag is cleared only after the using block has closed the file, so a
                        // later exception, for example while closing the reader, no longer deletes
                        // a complete file.
                        bWritingFile = false;
                        toolStripStatusMessage.Text = "Out of Route Reads retrieved: " + Convert.ToString(iRetrieved);
                    }
                    else
                    {
                        toolStripStatusMessage.Text = "NO Out of Route Reads retrieved.";
                    }

                    dr.Close();
                    cnns.Close();
                }
            }

            catch (Exception ew)
            {
                if (bWritingFile)
                {
                    System.IO.File.Delete(Properties.Settings.Default.FCSOutOfRouteFN);
                }
                bResult = false;
                MessageBox.Show(ew.Message);
                // Every exception, including a column type mismatch or a file write error, ends
                // with this same status text after its message is shown.
                toolStripStatusMessage.Text = "Exception: " + Properties.Settings.Default.SQLInstance + " not available";
            }

            return bResult;
        }

        /// <summary>
        /// Builds the query window from the picked date and the tolerance days. With tolerance 7
        /// and read date D, it runs from D minus 7 days at 00:00:00 to D at 00:00:00, so reads
        /// later in the day on D fall outside.
        /// </summary>
        private void buttonGetFCSOORReadings_Click(object sender, EventArgs e)
        {
            String sEarliestReadDate;
            String sReadDate;

            DateTime dt = DateTime.Now;

            toolStripStatusMessage.Text = "";

            if (comboBoxToleranceDaysFCS.SelectedIndex == -1)
            {
                toolStripStatusMessage.Text = "Choose tolerance days in drop down.";
                return;
            }

            var iTolerance = Int32.Parse(comboBoxToleranceDaysFCS.Text);
            dt = dateTimePickerReadDateFCS.Value;
            dt = dt.AddDays(-iTolerance);

            sEarliestReadDate = dt.ToString("yyyy") + "-" + dt.ToString("MM") + "-" + dt.ToString("dd") + "T00:00:00Z";
            sReadDate = dateTimePickerReadDateFCS.Value.ToString("yyyy") + "-" + dateTimePickerReadDateFCS.Value.ToString("MM") + "-" + dateTimePickerReadDateFCS.Value.ToString("dd") + "T00:00:00Z";

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The result is not checked here; Get_SQL_OOR_Reads has already reported the outcome
            // through the status text and any message box.
            Get_SQL_OOR_Reads(sEarliestReadDate, sReadDate);
            return;
        }

        /// <summary>
        /// Application.Exit closes every open form and ends the message loop.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        private void filePathsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally. The handlers on this form read file paths from
            // Properties.Settings.Default each time they run, so any setting the dialog changes
            // takes effect on the next button press.
            frmFilePaths pathDlg = new frmFilePaths();

            pathDlg.ShowDialog();
        }

        private void credentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally. The credentials are read from Properties.Settings.Default each time a
            // handler runs, not cached on this form.
            frmCredentialSettings credDlg = new frmCredentialSettings();

            credDlg.ShowDialog();
        }
    }
}
