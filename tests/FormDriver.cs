using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UAReaderToBeaconAdapter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UAReaderToBeaconAdapter.Tests
{
    /// <summary>
    /// Drives frmMain and its dialogs as a user would: it calls the handlers that the designer
    /// wires to the controls, and answers each modal window (dialog or MessageBox) that they open.
    /// </summary>
    internal static class FormDriver
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("UAReaderToBeaconAdapter.Properties.Settings").GetProperty("Default").GetValue(null, null); }
        }

        public static int FreePort()
        {
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int iPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return iPort;
        }

        public static T Control<T>(Form form, string sName)
        {
            return (T)form.GetType().GetField(sName, Members).GetValue(form);
        }

        public static string Status(frmMain form)
        {
            return Control<ToolStripStatusLabel>(form, "toolStripStatusMessage").Text;
        }

        /// <summary>
        /// Calls a handler such as buttonCreateFile_Click. Each modal window opened meanwhile is
        /// passed to onModal, or closed when there is none; the MessageBox texts are returned.
        /// </summary>
        public static List<string> Click(Form form, string sHandler, Action<Form> onModal = null)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo fiText = modal.GetType().GetField("msgbox_text", Members);
                    if (fiText != null)
                    {
                        messages.Add((string)fiText.GetValue(modal));
                        modal.Close();
                    }
                    else if (onModal != null)
                    {
                        onModal(modal);
                    }
                    else
                    {
                        modal.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                form.GetType().GetMethod(sHandler, Members).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }
    }

    /// <summary>
    /// Keeps the settings that a test changes, and puts them back and saves them at the end.
    /// </summary>
    internal sealed class SettingsScope : IDisposable
    {
        readonly Dictionary<string, object> oldValues = new Dictionary<string, object>();

        public SettingsScope()
        {
            foreach (SettingsProperty property in FormDriver.Settings.Properties)
            {
                oldValues[property.Name] = FormDriver.Settings[property.Name];
            }
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, object> pair in oldValues)
            {
                FormDriver.Settings[pair.Key] = pair.Value;
            }
            FormDriver.Settings.Save();
        }
    }
}
