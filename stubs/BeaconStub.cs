// Stand-in for the Beacon AMA EDS service, which can't be had here: plain HTTP on 127.0.0.1 with
// the three calls that frmMain makes (report request, status check, report download). The report
// is computed from beacon-reads.csv and the request; the login is the stand-in's own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UAReaderToBeaconAdapter.Stubs
{
    public sealed class BeaconStub : IDisposable
    {
        public const string Username = "beacon";
        public const string Password = "beacon";
        // The status turns "done" on this check, not at once.
        const int iChecksToFinish = 2;

        class ReportJob
        {
            public string[] sColumns;
            public DateTime dtDate;
            public int iToleranceHours;
            public int iChecks;
        }

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, ReportJob> jobs = new Dictionary<string, ReportJob>();
        readonly string[] sDataLines;

        public BeaconStub(int iPort)
        {
            sDataLines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "beacon-reads.csv"));
            listener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                int iStatus = 200;
                string sBody = "";
                try
                {
                    iStatus = Answer(context.Request, ref sBody);
                }
                catch (Exception ew)
                {
                    iStatus = 400;
                    sBody = ew.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(sBody);
                context.Response.StatusCode = iStatus;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        int Answer(HttpListenerRequest request, ref string sBody)
        {
            // Only this one fixed pair is accepted, and anything else gets 401 with an empty body,
            // unlike the service, which checks the account's own credentials.
            string sExpected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Username + ":" + Password));
            if (request.Headers["Authorization"] != sExpected)
            {
                return 401;
            }

            string sPath = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST" && sPath == "/v2/eds/read")
            {
                Dictionary<string, string> form = new Dictionary<string, string>();
                foreach (string sPair in new StreamReader(request.InputStream).ReadToEnd().Split('&'))
                {
                    string[] parts = sPair.Split('=');
                    form[Uri.UnescapeDataString(parts[0])] = Uri.UnescapeDataString(parts[1].Replace('+', ' '));
                }
                ReportJob job = new ReportJob();
                job.sColumns = form["Header_Columns"].Split(',');
                job.dtDate = DateTime.Parse(form["Date"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                job.iToleranceHours = int.Parse(form["Tolerance"], CultureInfo.InvariantCulture);
                string sJob;
                lock (jobs)
                {
                    sJob = (jobs.Count + 1).ToString();
                    jobs[sJob] = job;
                }
                sBody = "{\"statusUrl\": \"/v2/eds/status/" + sJob + "\"}";
                return 202;
            }

            ReportJob found;
            string[] segments = sPath.Split('/');
            lock (jobs)
            {
                if (request.HttpMethod != "GET" || segments.Length != 5 || !jobs.TryGetValue(segments[4], out found))
                {
                    return 404;
                }
            }
            if (segments[3] == "status")
            {
                // Progress comes only from counting status checks, not from any work on the
                // report: with iChecksToFinish at 2, the first check shows 50 percent and the
                // second shows done.
                int iChecks = Interlocked.Increment(ref found.iChecks);
                sBody = iChecks < iChecksToFinish
                    ? "{\"state\": \"run\", \"progress\": {\"percentComplete\": " + (iChecks * 100 / iChecksToFinish) + "}}"
                    : "{\"state\": \"done\", \"reportUrl\": \"/v2/eds/report/" + segments[4] + "\"}";
                return 200;
            }
            if (segments[3] == "report" && found.iChecks >= iChecksToFinish)
            {
                sBody = Report(found);
                return 200;
            }
            return 404;
        }

        /// <summary>
        /// One line for each meter: its latest read no later than the date and no earlier than the
        /// tolerance before it, or empty read columns where it has none in that window.
        /// </summary>
        string Report(ReportJob job)
        {
            string[] sHeader = sDataLines[0].Split(',');
            int[] iColumns = job.sColumns.Select(s => Array.IndexOf(sHeader, s)).ToArray();
            if (iColumns.Contains(-1))
            {
                throw new ArgumentException("Unknown column in Header_Columns");
            }
            int iReadTime = Array.IndexOf(sHeader, "Read_Time");
            DateTime dtEarliest = job.dtDate.AddHours(-job.iToleranceHours);

            StringBuilder sbReport = new StringBuilder();
            sbReport.Append(string.Join(",", job.sColumns.Select(s => "\"" + s + "\"")) + "\n");
            foreach (var meter in sDataLines.Skip(1).Select(s => s.Split(',')).GroupBy(f => f[0] + "," + f[1] + "," + f[2]))
            {
                string[] latest = meter
                    .Where(f => f[iReadTime].Length > 0)
                    .Select(f => new { f, dt = DateTime.Parse(f[iReadTime], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal) })
                    .Where(r => r.dt >= dtEarliest && r.dt <= job.dtDate)
                    .OrderBy(r => r.dt)
                    .Select(r => r.f)
                    .LastOrDefault();
                string[] fields = latest ?? meter.First().Select((s, i) => i <= 2 ? s : "").ToArray();
                sbReport.Append(string.Join(",", iColumns.Select(i => "\"" + fields[i] + "\"")) + "\n");
            }
            return sbReport.ToString();
        }
    }
}
