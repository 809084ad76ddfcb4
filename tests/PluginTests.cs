/*
 * Runs the plug-in end to end against result XML written to a temp file. start builds the dialog,
 * starts and initialises the plug-in, registers it, counts OverallFinished and shows the dialog,
 * whose Shown handler starts the first run. rerun rewrites the file and starts another run.
 * waitForRun pumps messages until the count reaches its target. The tests then read the tab
 * through the control's getters, and xUnit calls Dispose after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CatChecker.Library;
using CatChecker.Library.StateViewer;
using CatChecker.UserInterface.Main;
using Xunit;

namespace CatChecker.PluginBesprechungszimmer.Tests
{
    /// <summary>
    /// Drives the plug-in as the example host does: the stand-in main dialog, Start, initUI, the dialog
    /// shown (which starts a run), results raised on the registered listeners, then OverallFinished.
    /// </summary>
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// Check 33 carries the membership verdict in its result attribute; member succeeds and
        /// notMember fails, while the check's own state is TEST_SUCCEEDED in both.
        /// </summary>
        private const string member = "<test id='33' state='TEST_SUCCEEDED' message='' result='TEST_SUCCEEDED'/>";
        private const string notMember = "<test id='33' state='TEST_SUCCEEDED' message='' result='TEST_FAILED'/>";
        /// <summary>
        /// A check-13 message naming a version, which judgesAC2ClientByMessage shows is counted as
        /// an AC2 client.
        /// </summary>
        private const string ac2 = "<test id='13' state='TEST_SUCCEEDED' message='AC2 Client Version 2.3'/>";
        /// <summary>
        /// Every other check reports TEST_FAILED. notAMeetingRoomShowsUnknownEverywhere places
        /// these both before and after notMember, so results arriving on either side of the verdict
        /// are covered.
        /// </summary>
        private const string otherChecks = ac2 + "<test id='24' state='TEST_FAILED' message=''/><test id='9' state='TEST_FAILED' message=''/>"
            + "<test id='10' state='TEST_FAILED' message=''><value key='ProcessId'>1</value></test><test id='7' state='TEST_FAILED' message=''/>"
            + "<test id='17' state='TEST_FAILED' message=''/><test id='29' state='TEST_FAILED' message=''/>";

        /// <summary>
        /// Path.GetTempFileName creates an empty file, and each test instance gets its own.
        /// </summary>
        private string m_file = Path.GetTempFileName();
        private mainDialog m_dialog;
        private Plugin m_plugin = new Plugin();
        private BesprechungszimmerControl m_control;
        /// <summary>
        /// Incremented by the OverallFinished handler on the run's worker thread and read in
        /// waitForRun on the test thread.
        /// </summary>
        private volatile int m_runs;

        /// <summary>
        /// Same order as Program.Main. The file must be written first because the dialog's
        /// constructor reads it for the configured ids.
        /// </summary>
        private void start(string tests)
        {
            File.WriteAllText(m_file, "<tests>" + tests + "</tests>");
            m_dialog = new mainDialog(m_file);
            Form frm = m_dialog;
            LoginItem login = new LoginItem();
            m_plugin.Start(m_dialog, ref frm, ref login);
            m_plugin.initUI();
            m_dialog.plugins.Add(m_plugin);
            // The cast lets the test use the getters of the meeting-room tab.
            m_control = (BesprechungszimmerControl)m_plugin.control;
            // Attached before Show, so the first run's finish cannot be missed.
            m_plugin.OverallFinished += () => m_runs++;
            // Show raises Shown, which calls startRun, so waitForRun(1) waits for that first run.
            m_dialog.Show();
            waitForRun(1);
        }

        // As the "Prüfung starten" button does, after the results file was edited.
        private void rerun(string tests)
        {
            // The dialog fixed its configured ids when it was built, so a rerun should use only
            // ids from the first file.
            File.WriteAllText(m_file, "<tests>" + tests + "</tests>");
            // The count is taken before startRun, so the target is exactly one more run than had
            // finished.
            int runs = m_runs;
            m_dialog.startRun();
            waitForRun(runs + 1);
        }

        // The run's worker thread reaches the control through Control.Invoke, so this thread pumps.
        private void waitForRun(int runs)
        {
            // The deadline keeps a run that never finishes from hanging the test. If the deadline
            // passes, the Assert below fails.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (m_runs < runs && DateTime.Now < deadline)
                Application.DoEvents();
            Assert.Equal(runs, m_runs);
        }

        /// <summary>
        /// Checks one row: its text box and its state viewer.
        /// </summary>
        private static void assertRow(TextBox text, StateViewerControl viewer, string expectedText, state expectedState)
        {
            Assert.Equal(expectedText, text.Text);
            Assert.Equal(expectedState, viewer.state);
        }

        public void Dispose()
        {
            m_dialog.Dispose();
            File.Delete(m_file);
        }

        /// <summary>
        /// The file has only check 24, so the camera check (id 9) is not configured and its
        /// listener's testConfiguration stays null.
        /// </summary>
        [Fact]
        public void registersListenersOnlyForConfiguredChecks()
        {
            start("<test id='24' state='TEST_FAILED' message='Task fehlt'/>");
            assertRow(m_control.getTxtShutdownTask(), m_control.getStvShutdownTask(), "Task fehlt", state.TEST_FAILED);
            Assert.Null(m_plugin.dokuKameraTestListener.testConfiguration);
        }

        /// <summary>
        /// The plug-in's tab is the first page, the control sits directly on it, and conf has been
        /// set and reads the configured package name.
        /// </summary>
        [Fact]
        public void initUIAddsTabWithConfig()
        {
            start(member);
            TabPage page = m_dialog.Controls.OfType<TabControl>().Single().TabPages[0];
            Assert.Equal("Besprechungszimmer", page.Text);
            Assert.Same(page, m_control.Parent);
            Assert.Equal("BZ-Anpassungen", m_control.conf.getItemById("sccmBZPaket"));
        }

        /// <summary>
        /// Three cases: a member enables the group; a failed check shows its message and disables
        /// the group; with no result and an empty message, the fallback text is shown.
        /// </summary>
        [Theory]
        [InlineData(member, "System ist Besprechungszimmer Rechner", true)]
        [InlineData("<test id='33' state='TEST_FAILED' message='Domäne nicht erreichbar' result='TEST_FAILED'/>", "Domäne nicht erreichbar", false)]
        [InlineData("<test id='33' state='TEST_FAILED' message=''/>", "Besprechungszimmer-Zugehörigkeit konnte nicht ermittelt werden!", false)]
        public void showsMembership(string tests, string expectedText, bool expectedEnabled)
        {
            start(tests);
            Assert.Equal(expectedText, m_control.getTxtIstBesprechungszimmer().Text);
            Assert.Equal(expectedEnabled, m_control.getGrpBesprechungszimmer().Enabled);
        }

        /// <summary>
        /// Even though the other checks report failures, a non-member leaves the plug-in's state
        /// and all seven viewers UNKNOWN.
        /// </summary>
        [Fact]
        public void notAMeetingRoomShowsUnknownEverywhere()
        {
            start(otherChecks + notMember + otherChecks);
            Assert.Equal("SYSTEM IST KEIN BESPRECHUNGSZIMMER RECHNER", m_control.getTxtIstBesprechungszimmer().Text);
            Assert.False(m_control.getGrpBesprechungszimmer().Enabled);
            Assert.Equal(state.UNKNOWN, m_plugin.state);
            StateViewerControl[] viewers = { m_control.getStvAC2ClientVersion(), m_control.getStvShutdownTask(), m_control.getStvUSBDokukamera(),
                m_control.getStvEscriptStatus(), m_control.getStvSystemTyp(), m_control.getStvPowerPolicy(), m_control.getStvSCCMPaket() };
            Assert.All(viewers, viewer => Assert.Equal(state.UNKNOWN, viewer.state));
        }

        /// <summary>
        /// In both cases the check's state is TEST_SUCCEEDED, so the verdict comes from the message
        /// alone. Because check 13 is the only check, the plug-in's state equals the row's state.
        /// </summary>
        [Theory]
        [InlineData("AC2 Client Version 2.3", "Ist AC2 Client; AC2 Client Version 2.3", state.TEST_SUCCEEDED)]
        [InlineData("Kein AC2 Client installiert", "Ist kein AC2 Client; Kein AC2 Client installiert", state.TEST_FAILED)]
        public void judgesAC2ClientByMessage(string message, string expectedText, state expectedState)
        {
            start("<test id='13' state='TEST_SUCCEEDED' message='" + message + "'/>");
            assertRow(m_control.getTxtAC2ClientVersion(), m_control.getStvAC2ClientVersion(), expectedText, expectedState);
            Assert.Equal(expectedState, m_plugin.state);
        }

        /// <summary>
        /// Each row shows its check's message and state unchanged, including WORKING and UNKNOWN.
        /// </summary>
        [Fact]
        public void showsEachCheckInItsOwnRow()
        {
            start("<test id='24' state='TEST_SUCCEEDED' message='Task'/><test id='9' state='TEST_FAILED' message='Kamera'/>"
                + "<test id='7' state='WORKING' message='Typ'/><test id='17' state='UNKNOWN' message='Richtlinie'/>");
            assertRow(m_control.getTxtShutdownTask(), m_control.getStvShutdownTask(), "Task", state.TEST_SUCCEEDED);
            assertRow(m_control.getTxtUSBDokukamera(), m_control.getStvUSBDokukamera(), "Kamera", state.TEST_FAILED);
            assertRow(m_control.getTxtSystemTyp(), m_control.getStvSystemTyp(), "Typ", state.WORKING);
            assertRow(m_control.getTxtPowerPolicy(), m_control.getStvPowerPolicy(), "Richtlinie", state.UNKNOWN);
        }

        /// <summary>
        /// The message and state fill the status row. The Hashtable's ProcessId, Status and Started
        /// values fill the three text boxes below it.
        /// </summary>
        [Fact]
        public void showsEscriptService()
        {
            start("<test id='10' state='TEST_SUCCEEDED' message='läuft'><value key='ProcessId'>4711</value>"
                + "<value key='Status'>Running</value><value key='Started'>True</value></test>");
            assertRow(m_control.getTxtEscriptStatus(), m_control.getStvEscriptStatus(), "läuft", state.TEST_SUCCEEDED);
            Assert.Equal("4711", m_control.getTxtEscriptProzessID().Text);
            Assert.Equal("Running", m_control.getTxtEscriptDienstStatus().Text);
            Assert.Equal("True", m_control.getTxtEscriptGestartet().Text);
        }

        /// <summary>
        /// Rows hold the name in cell 0 and the installed flag in cell 6. In case one the package
        /// row's "True" decides, not Office's row. Without AC2 the package is not needed and shows
        /// success even though check 29 failed. With no check-13 result, it cannot be determined.
        /// </summary>
        [Theory]
        [InlineData(ac2 + "<test id='29' state='TEST_SUCCEEDED' message=''><row>Office;;;;;;true</row><row>BZ-Anpassungen;;;;;;True</row></test>",
            "BZ-Anpassungspaket BZ-Anpassungen vorhanden und installiert.", state.TEST_SUCCEEDED)]
        [InlineData(ac2 + "<test id='29' state='TEST_SUCCEEDED' message=''><row>BZ-Anpassungen;;;;;;false</row></test>",
            "BZ-Anpassungspaket BZ-Anpassungen vorhanden und NICHT installiert.", state.TEST_FAILED)]
        [InlineData(ac2 + "<test id='29' state='TEST_SUCCEEDED' message=''><row>Office;;;;;;true</row></test>",
            "BZ-Anpassungspaket BZ-Anpassungen NICHT auf dem System vorhanden.", state.TEST_FAILED)]
        [InlineData(ac2 + "<test id='29' state='TEST_FAILED' message='SCCM nicht erreichbar'/>", "SCCM nicht erreichbar", state.TEST_FAILED)]
        [InlineData("<test id='13' state='TEST_SUCCEEDED' message='Kein AC2 Client'/><test id='29' state='TEST_FAILED' message=''/>",
            "BZ-Anpassungspaket nicht notwendig, da kein AC2.", state.TEST_SUCCEEDED)]
        [InlineData("<test id='29' state='TEST_SUCCEEDED' message=''><row>BZ-Anpassungen;;;;;;true</row></test>",
            "BZ-Anpassungspaket konnte nicht ermittelt werden, da das Ergebnis eines abhängigen Testergebnisses nicht zugänglich ist.", state.TEST_FAILED)]
        public void judgesSCCMPackage(string tests, string expectedText, state expectedState)
        {
            start(tests);
            assertRow(m_control.getTxtSCCMPaket(), m_control.getStvSCCMPaket(), expectedText, expectedState);
        }

        /// <summary>
        /// Run one: member with check 24 failed gives TEST_FAILED. Run two: a non-member gives
        /// UNKNOWN although every check succeeded. Run three: WORKING with one success gives
        /// WORKING, and the earlier failure is not carried over.
        /// </summary>
        [Fact]
        public void foldsOverallStateAfreshEachRun()
        {
            start(member + "<test id='24' state='TEST_FAILED' message=''/><test id='9' state='TEST_SUCCEEDED' message=''/>");
            Assert.Equal(state.TEST_FAILED, m_plugin.state);
            rerun(notMember + "<test id='24' state='TEST_SUCCEEDED' message=''/><test id='9' state='TEST_SUCCEEDED' message=''/>");
            Assert.Equal(state.UNKNOWN, m_plugin.state);
            rerun(member + "<test id='24' state='WORKING' message=''/><test id='9' state='TEST_SUCCEEDED' message=''/>");
            Assert.Equal(state.WORKING, m_plugin.state);
            Assert.Equal(state.WORKING, m_control.getStvShutdownTask().state);
        }
    }
}
