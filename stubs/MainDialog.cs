// Stand-in for the host program's main dialog. The real checks (domain group, registry, services, WMI,
// SCCM) can't run here: each run takes their results from an XML file, one <test> a check, in the order
// they arrive. The ids in the file are the configured checks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CatChecker.Library;
using CatChecker.Library.CatCheckerDataSet;
using CatChecker.PluginLibrary;
using CatChecker.TestLibrary;

namespace CatChecker.UserInterface.Main
{
    public class mainDialog : Form, ICallback
    {
        private string m_resultsFile;
        private List<int> m_configuredIds;
        private TabControl m_tabs = new TabControl();
        private List<TestResultListener> m_listeners = new List<TestResultListener>();

        public List<IPlugin> plugins = new List<IPlugin>();
        public mainDialogController mainDialogController = new mainDialogController();

        public mainDialog(string resultsFile)
        {
            m_resultsFile = resultsFile;
            m_configuredIds = readResults().Select(r => r.Key).ToList();
            Text = "Systemprüfung";
            Size = new Size(720, 560);
            m_tabs.Dock = DockStyle.Fill;
            Button btnStart = new Button { Text = "Prüfung starten", Dock = DockStyle.Bottom };
            btnStart.Click += (s, e) => startRun();
            Controls.Add(m_tabs);
            Controls.Add(btnStart);
            Shown += (s, e) => startRun();
        }

        public void addTabPage(ref UserControl control, string name, string description)
        {
            TabPage page = new TabPage(name) { ToolTipText = description };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            m_tabs.TabPages.Add(page);
        }

        public TestTierConfigurationEntry getTestConfigurationByIdForPlugin(int id)
        {
            return m_configuredIds.Contains(id) ? new TestTierConfigurationEntry { id = id } : null;
        }

        public void registerTestResultListenerFromPlugin(TestResultListener listener)
        {
            m_listeners.Add(listener);
        }

        /// <summary>
        /// Resets each plug-in's tab, then runs the checks on a worker thread.
        /// </summary>
        public void startRun()
        {
            foreach (IPlugin plugin in plugins)
                plugin.resetUI();
            new Thread(runChecks) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stores each result and raises it on the listeners registered for its check, then tells each
        /// plug-in that the run is finished and prints its state.
        /// </summary>
        public void runChecks()
        {
            mainDialogController.results.Clear();
            foreach (KeyValuePair<int, TestResult> result in readResults())
            {
                mainDialogController.results[result.Key] = result.Value;
                foreach (TestResultListener listener in m_listeners.Where(l => l.testConfiguration.id == result.Key))
                    listener.raiseTestResultAvailable(result.Value);
            }
            foreach (IPlugin plugin in plugins)
            {
                ((AbstractPlugin)plugin).raiseOverallFinished();
                Console.WriteLine(plugin.name + ": " + plugin.state);
            }
        }

        /// <summary>
        /// resultData is a state where the element has result="…", a Hashtable of its &lt;value key="…"&gt;
        /// children, or a ScheduledInstallationsDataTable of its &lt;row&gt; children (cells split at ';').
        /// </summary>
        private List<KeyValuePair<int, TestResult>> readResults()
        {
            List<KeyValuePair<int, TestResult>> results = new List<KeyValuePair<int, TestResult>>();
            foreach (XElement test in XElement.Load(m_resultsFile).Elements("test"))
            {
                TestResult result = new TestResult { state = parseState((string)test.Attribute("state")), message = (string)test.Attribute("message") };
                if (test.Attribute("result") != null)
                    result.resultData = parseState((string)test.Attribute("result"));
                else if (test.Elements("value").Any())
                    result.resultData = new Hashtable(test.Elements("value").ToDictionary(v => (string)v.Attribute("key"), v => v.Value));
                else if (test.Elements("row").Any())
                {
                    ScheduledInstallationsDataTable table = new ScheduledInstallationsDataTable();
                    foreach (XElement row in test.Elements("row"))
                    {
                        string[] cells = row.Value.Split(';');
                        while (table.Columns.Count < cells.Length)
                            table.Columns.Add();
                        table.Rows.Add(cells);
                    }
                    result.resultData = table;
                }
                results.Add(new KeyValuePair<int, TestResult>((int)test.Attribute("id"), result));
            }
            return results;
        }

        private static state parseState(string text)
        {
            return (state)Enum.Parse(typeof(state), text);
        }
    }

    public class mainDialogController
    {
        internal Dictionary<int, TestResult> results = new Dictionary<int, TestResult>();

        /// <summary>
        /// The latest result of the check in this run, or null.
        /// </summary>
        public TestResult getTestResultByIdForPlugin(int id)
        {
            TestResult result;
            return results.TryGetValue(id, out result) ? result : null;
        }
    }
}
