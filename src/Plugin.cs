/*
 * Adds a "Besprechungszimmer" tab to the main dialog and fills it from the results of eight tests,
 * each looked up by a numeric configuration ID. Each result arrives on a TestResultListener, and
 * its handler writes text and state viewers on BesprechungszimmerControl through Control.Invoke.
 * Most handlers also fold their result into one aggregate plugin state through updatePluginState.
 * Start must run before initUI and before any handler fires, because both read the form and
 * callback that Start stores. A negative meeting-room membership result can override that state
 * and block further changes. When all tests finish, handleOverallFinished repaints seven state
 * viewers with the overriding value, and resetUI lifts the block again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CatChecker.Library;
using CatChecker.Library.StateViewer;
using CatChecker.PluginLibrary;
using CatChecker.UserInterface.Main;
using CatChecker.TestLibrary;
using CatChecker.Library.Log;
using CatChecker.Library.CatCheckerDataSet;

namespace CatChecker.PluginBesprechungszimmer
{
    /// <summary>
    /// Plugin loaded by the host through IPlugin. Shared state sits in the fields below, and the
    /// test handlers write to it from whatever thread raises the listener events.
    /// </summary>
    public class Plugin : AbstractPlugin, IPlugin
    {
        /// <summary>
        /// Host window passed to Start. Later code casts it to mainDialog, so any other Form type
        /// throws InvalidCastException in registerTestStateListener and initUI.
        /// </summary>
        private Form m_frm;
        private ICallback m_callback = null;
        private LoginItem m_loginItem;
        /// <summary>
        /// Aggregate verdict for the plugin, changed only by updatePluginState, initUI and
        /// resetPluginState.
        /// </summary>
        private state m_state = state.UNKNOWN;
        private ILogger logger = LoggerFactory.getInstance(typeof(Plugin));
        /// <summary>
        /// Set by an override in updatePluginState. While true, normal updates are dropped and
        /// handleOverallFinished repaints the state viewers.
        /// </summary>
        private bool m_blockStateUpdate = false;

        /// <summary>
        /// Holds the tab control. It stays null until initUI runs, so a handler that fires earlier
        /// fails its cast or Invoke and goes into the logged-exception path.
        /// </summary>
        private IPluginControl m_userControl;

        /// <summary>
        /// One listener per test. registerTestStateListener replaces them on each call, and a
        /// listener whose configuration lookup returns null is created but never registered.
        /// </summary>
        public TestResultListener adInBZGroupTestListener = null;
        public TestResultListener regACVerTestListener = null;
        public TestResultListener shutdownTaskTestListener = null;
        public TestResultListener dokuKameraTestListener = null;
        public TestResultListener escriptServiceTestListener = null;
        public TestResultListener computerSystemTypeTestListener = null;
        public TestResultListener energyPolicyTestListener = null;
        public TestResultListener sccmBZPaketTestListener = null;

        /// <summary>
        /// Subscribes to the base class's OverallFinished event so the block override can be
        /// applied to the viewers after every test has reported.
        /// </summary>
        public Plugin()
        {
            this.OverallFinished += new AbstractPlugin.OverallFinishedEventHandler(handleOverallFinished);
        }

        public string description
        {
            get
            {
                return "Besprechungszimmer";
            }
        }

        public string name
        {
            get
            {
                return "Besprechungszimmer";
            }
        }

        /// <summary>
        /// Exposes the aggregate verdict kept by updatePluginState.
        /// </summary>
        public state state
        {
            get
            {
                return m_state;
            }
        }

        public event StateChangedEventHandler StateChanged;

        /// <summary>
        /// Merges one test's state into m_state. From UNKNOWN or TEST_SUCCEEDED any new state is
        /// taken. From WORKING only TEST_FAILED is taken. From TEST_FAILED or any other value
        /// nothing changes, so failure sticks. For example, succeeded, then failed, then succeeded
        /// ends as TEST_FAILED. With blockAndOverride true the given state is written
        /// unconditionally.
        /// </summary>
        private void updatePluginState(state state, bool blockAndOverride = false)
        {
                // Uses the non-short-circuit &, so both flags are evaluated. A normal update goes
                // through only when no block is set and no override is requested.
                if (!m_blockStateUpdate & !blockAndOverride)
                {
                    if (m_state == state.UNKNOWN)
                    {
                        m_state = state;
                    }
                    else if (m_state == state.TEST_SUCCEEDED)
                    {
                        m_state = state;
                    }
                    else if (m_state == state.WORKING & state == state.TEST_FAILED)
                    {
                        m_state = state.TEST_FAILED;
                    }
                }
                else
                {
                    // An override always writes the given state and sets the block flag, even if
                    // the flag is already set. After that, every normal update is ignored until
                    // resetPluginState clears the flag.
                    if (blockAndOverride)
                    {
                        m_blockStateUpdate = true;
                        m_state = state;
                    }
                }
        }

        public IPluginControl control
        {
            get => m_userControl;
            set => m_userControl = value;
        }

        /// <summary>
        /// Entry point from the host. It stores the references that initUI and the handlers depend
        /// on, then subscribes to the tests right away, so results can start arriving before the
        /// tab exists.
        /// </summary>
        public void Start(ICallback callback, ref Form frm, ref LoginItem id)
        {
            m_callback = callback;
            m_frm = frm;
            m_loginItem = id;

            registerTestStateListener();
        }

        /// <summary>
        /// Builds the tab control, wires it to the callback and a configuration parser keyed by the
        /// lowercased plugin name, and adds it as a tab page. It resets m_state but leaves
        /// m_blockStateUpdate untouched.
        /// </summary>
        public void initUI()
        {
            control = new BesprechungszimmerControl();
            control.myPlugin = m_callback;
            // The handler for the package test later reads the "sccmBZPaket" item from this parser
            // to find the package name.
            control.conf = new XMLConfParser(name.ToLower(), false);
            control.parentContainer = (mainDialog)m_frm;

            // The control is cast to UserControl so it can be passed by ref to addTabPage.
            UserControl main = (BesprechungszimmerControl)control;
            ((mainDialog)m_frm).addTabPage(ref main, this.name, this.description);

            m_state = state.UNKNOWN;
        }

        public void resetUI()
        {
            base.resetUI((Control)control);
            // Resets m_state and lifts a block set by an earlier override.
            resetPluginState();
        }

        /// <summary>
        /// Returns the plugin to its initial state: verdict UNKNOWN and no block, so
        /// updatePluginState accepts normal updates again.
        /// </summary>
        public void resetPluginState()
        {
            m_state = state.UNKNOWN;
            m_blockStateUpdate = false;
        }
        /// <summary>
        /// Each block follows the same steps: create a listener, attach its handler, look up the
        /// test configuration by ID, and register the listener with the main dialog only if that
        /// lookup found a configuration. A test without a configuration therefore never calls its
        /// handler.
        /// </summary>
        public void registerTestStateListener()
        {
            adInBZGroupTestListener = new TestResultListener();
            adInBZGroupTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setInBZGroupTestData);
            adInBZGroupTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(33);
            if (adInBZGroupTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(adInBZGroupTestListener);

            // Test 13 feeds setACClientVersTestData, and setSCCMBZPaketTestData also reads its
            // stored result directly.
            regACVerTestListener = new TestResultListener();
            regACVerTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setACClientVersTestData);
            regACVerTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(13);
            if (regACVerTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(regACVerTestListener);

            shutdownTaskTestListener = new TestResultListener();
            shutdownTaskTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setShutdownTaskTestData);
            shutdownTaskTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(24);
            if (shutdownTaskTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(shutdownTaskTestListener);

            dokuKameraTestListener = new TestResultListener();
            dokuKameraTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setDokuKameraTestData);
            dokuKameraTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(9);
            if (dokuKameraTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(dokuKameraTestListener);

            escriptServiceTestListener = new TestResultListener();
            escriptServiceTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setEscriptServiceTestData);
            escriptServiceTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(10);
            if (escriptServiceTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(escriptServiceTestListener);

            computerSystemTypeTestListener = new TestResultListener();
            computerSystemTypeTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setComputerSystemTestData);
            computerSystemTypeTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(7);
            if (computerSystemTypeTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(computerSystemTypeTestListener);

            energyPolicyTestListener = new TestResultListener();
            energyPolicyTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setEnergyPolicyTestData);
            energyPolicyTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(17);
            if (energyPolicyTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(energyPolicyTestListener);

            sccmBZPaketTestListener = new TestResultListener();
            sccmBZPaketTestListener.testResultAvailable += new TestResultListener.testResultAvailableEventHandler(setSCCMBZPaketTestData);
            sccmBZPaketTestListener.testConfiguration = ((mainDialog)m_frm).getTestConfigurationByIdForPlugin(29);
            if (sccmBZPaketTestListener.testConfiguration != null)
                ((mainDialog)m_frm).registerTestResultListenerFromPlugin(sccmBZPaketTestListener);
        }

        /// <summary>
        /// Runs once every test has reported. When an override is active, it paints each listed
        /// state viewer with the overridden m_state, covering whatever the individual handlers
        /// showed. The meeting-room group box and its text are left as setInBZGroupTestData set
        /// them.
        /// </summary>
        private void handleOverallFinished()
        {
            // Unlike the test handlers, nothing here catches exceptions, so an Invoke failure goes
            // back to whoever raised OverallFinished.
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;

            if (m_blockStateUpdate)
            {
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvAC2ClientVersion(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvShutdownTask(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvUSBDokukamera(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvEscriptStatus(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvSystemTyp(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvPowerPolicy(), this.m_state });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvSCCMPaket(), this.m_state });
            }
        }

        /// <summary>
        /// Shows whether the system is a meeting-room machine. It first casts resultData to state,
        /// then branches on that value and on the test's own state. A resultData that is not a
        /// state throws InvalidCastException, which is logged.
        /// </summary>
        public void setInBZGroupTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
            
            try
            {
                // A null resultData means membership could not be determined. The group box is
                // disabled, a fixed message is shown, and the plugin state is left alone.
                if (testResult.resultData != null)
                {
                    // Positive result: the group box is enabled with a confirming text.
                    // updatePluginState is not called, so this test never raises the aggregate on
                    // its own.
                    if ((state)testResult.resultData == state.TEST_SUCCEEDED)
                    {
                        control.Invoke(new BesprechungszimmerControl.UpdateGrpBoxStateHandler(control.UpdateGrpBoxState), new object[] { control.getGrpBesprechungszimmer(), true });
                        control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtIstBesprechungszimmer(), "System ist Besprechungszimmer Rechner" });
                    }
                    else
                    {
                        // The test ran successfully but the result was not TEST_SUCCEEDED, so the
                        // system does not belong here. The box is disabled, and UNKNOWN is forced
                        // with a block, so the other handlers can no longer change m_state.
                        if (testResult.state == state.TEST_SUCCEEDED)
                        {
                            control.Invoke(new BesprechungszimmerControl.UpdateGrpBoxStateHandler(control.UpdateGrpBoxState), new object[] { control.getGrpBesprechungszimmer(), false });
                            control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtIstBesprechungszimmer(), "SYSTEM IST KEIN BESPRECHUNGSZIMMER RECHNER" });
                            updatePluginState(state.UNKNOWN, true);
                        }
                        else
                        {
                            // The test itself did not succeed. The box is disabled and the test's
                            // message is shown, with no effect on the plugin state.
                            control.Invoke(new BesprechungszimmerControl.UpdateGrpBoxStateHandler(control.UpdateGrpBoxState), new object[] { control.getGrpBesprechungszimmer(), false });
                            control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtIstBesprechungszimmer(), testResult.message });
                        }
                    }
                }
                else
                {
                    control.Invoke(new BesprechungszimmerControl.UpdateGrpBoxStateHandler(control.UpdateGrpBoxState), new object[] { control.getGrpBesprechungszimmer(), false });
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtIstBesprechungszimmer(), "Besprechungszimmer-Zugehörigkeit konnte nicht ermittelt werden!" });
                }
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        public void setACClientVersTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
            try
            {
                // The verdict depends only on the message text: a message containing "ac2" in
                // any case counts as a pass, unless it says "kein ac2". A null message throws and
                // ends up in the logged-exception path without any UI update.
                string message = testResult.message;
                // ToLower is applied to the message twice and compared by substring only, so text
                // such as "AC2" or "ac2" anywhere in the message counts.
                if (message.ToLower().Contains("ac2") && !message.ToLower().Contains("kein ac2"))
                {
                    // The original message is appended after a fixed prefix, so the user sees both
                    // the verdict and the raw test text.
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtAC2ClientVersion(), "Ist AC2 Client; " + message });
                    control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvAC2ClientVersion(), state.TEST_SUCCEEDED });
                    // The verdict comes from the message text only, and testResult.state is not
                    // read in this handler.
                    updatePluginState(state.TEST_SUCCEEDED, false);
                }
                else
                {
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtAC2ClientVersion(), "Ist kein AC2 Client; " + message });
                    control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvAC2ClientVersion(), state.TEST_FAILED });
                    updatePluginState(state.TEST_FAILED, false);
                }
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Copies the test's state and message into the shutdown-task viewers unchanged.
        /// </summary>
        public void setShutdownTaskTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
            try
            {
                // The plugin state is merged before the UI calls, so an Invoke failure still
                // leaves the result counted in the aggregate.
                updatePluginState(testResult.state, false);

                //update textviewer
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtShutdownTask(), testResult.message });

                //update stateviewer
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvShutdownTask(), testResult.state });
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Same pattern as the shutdown-task handler, applied to the document-camera viewers.
        /// </summary>
        public void setDokuKameraTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
            try
            {
                updatePluginState(testResult.state, false);

                //update textviewer
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtUSBDokukamera(), testResult.message });

                //update stateviewer
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvUSBDokukamera(), testResult.state });
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Shows the escript service result and, when detail data exists, its process ID, status
        /// and start time.
        /// </summary>
        public void setEscriptServiceTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
            // This cast runs before the try block, so a resultData that is not a Hashtable throws
            // to the caller instead of being logged.
            Hashtable ht = (Hashtable)testResult.resultData;
            try
            {
                updatePluginState(testResult.state, false);
                //update state-textviewer
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtEscriptStatus(), testResult.message });

                //update the state-viewer
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvEscriptStatus(), testResult.state });

                //update service status
                if (ht.Count > 0)
                {
                    // A missing "ProcessId" key yields null and then throws on ToString. "Status"
                    // and "Started" are passed as objects without conversion.
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtEscriptProzessID(), ht["ProcessId"].ToString() });
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtEscriptDienstStatus(), ht["Status"] });
                    control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtEscriptGestartet(), ht["Started"] });

                }
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Same state and message pattern for the system-type viewers. Here the cast sits inside
        /// the try block, so a wrong control type is logged.
        /// </summary>
        public void setComputerSystemTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            try
            {
                BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
                updatePluginState(testResult.state, false);
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtSystemTyp(), testResult.message });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvSystemTyp(), testResult.state });
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Same pattern again for the power-policy viewers.
        /// </summary>
        public void setEnergyPolicyTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            try
            {
                BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
                updatePluginState(testResult.state, false);
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtPowerPolicy(), testResult.message });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvPowerPolicy(), testResult.state });
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
        /// <summary>
        /// Decides whether the configured package is present and installed. The decision depends on
        /// the stored result of test 13, read from the main dialog controller rather than passed
        /// in, so it reflects only what that test has produced by this moment.
        /// </summary>
        public void setSCCMBZPaketTestData(TestTierConfigurationEntry testConf, TestResult testResult)
        {
            try
            {
                BesprechungszimmerControl control = (BesprechungszimmerControl)this.control;
                TestResult testResultDepending = ((mainDialog)control.parentContainer).mainDialogController.getTestResultByIdForPlugin(13); // ID of test of which this test depends on
                // The cast is checked by the try block: a resultData of another type throws
                // InvalidCastException and is logged with no UI update.
                ScheduledInstallationsDataTable ast = (ScheduledInstallationsDataTable)testResult.resultData;
                string output = "";
                state state = state.UNKNOWN;

                // No dependent result is available, so the package test is reported as failed.
                if (testResultDepending != null)
                {
                    // Only the substring "kein ac2" is checked here. A dependent message without
                    // "ac2" at all still goes on to the package lookup, whereas
                    // setACClientVersTestData would call that a failure.
                    if (!(testResultDepending.message.ToLower().Contains("kein ac2")))
                    {
                        // A null table means the package data is missing, so the test's own
                        // message and state are shown unchanged.
                        if (ast != null)
                        {
                            // The first row whose column 0 equals the configured package name
                            // decides the result, and break stops the search there. Column 6 must
                            // read "true" in any case to count as installed.
                            foreach (System.Data.DataRow r in ast.Rows)
                            {
                                // Case-sensitive comparison with the value returned by
                                // getItemById, which is fetched again for each row. For example,
                                // with a package name X and a row whose column 0 is X and column 6
                                // is "True", the result is "…vorhanden und installiert." and
                                // TEST_SUCCEEDED.
                                if (r[0].ToString().Equals(control.conf.getItemById("sccmBZPaket")))
                                {
                                    output = "BZ-Anpassungspaket " + control.conf.getItemById("sccmBZPaket") + " vorhanden und ";
                                    if (r[6].ToString().ToLower().Equals("true"))
                                    {
                                        output += "installiert.";
                                        state = state.TEST_SUCCEEDED;
                                    }
                                    else
                                    {
                                        output += "NICHT installiert.";
                                        state = state.TEST_FAILED;
                                    }
                                    break;
                                }
                            }
                            // An empty output after the loop means no row matched. This includes
                            // an empty table, and the package is reported as absent and failed.
                            if (String.IsNullOrEmpty(output))
                            {
                                output = "BZ-Anpassungspaket " + control.conf.getItemById("sccmBZPaket") + " NICHT auf dem System vorhanden.";
                                state = state.TEST_FAILED;
                            }
                        }
                        else
                        {
                            output = testResult.message;
                            state = testResult.state;
                        }
                    }
                    else
                    {
                        // A dependent message containing "kein ac2" makes the package unnecessary,
                        // and this counts as a success.
                        output = "BZ-Anpassungspaket nicht notwendig, da kein AC2.";
                        state = state.TEST_SUCCEEDED;
                    }
                }
                else
                {
                    output = "BZ-Anpassungspaket konnte nicht ermittelt werden, da das Ergebnis eines abhängigen Testergebnisses nicht zugänglich ist.";
                    state = state.TEST_FAILED;
                }

                // All branches end here with one text and one state, so every path updates the two
                // viewers in the same way.
                control.Invoke(new BesprechungszimmerControl.UpdateTextHandler(control.UpdateControl), new object[] { control.getTxtSCCMPaket(), output });
                control.Invoke(new BesprechungszimmerControl.UpdateStateviewHandler(control.UpdateStateviewer), new object[] { control.getStvSCCMPaket(), state });

                // Unlike the other handlers, the plugin state is merged after the UI calls, so an
                // InvalidOperationException from Invoke also skips this update.
                updatePluginState(state, false);
            }
            catch (InvalidOperationException) { }
            catch (Exception e)
            {
                logger.error(e.ToString());
            }
        }
    }
}
