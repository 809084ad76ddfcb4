/*
 * Gives the plug-in access to the tab's designer-built controls and a way to change them: the
 * getters hand out the private fields, and the three Update methods match the three delegate
 * signatures, so each can be wrapped for Control.Invoke from a worker thread. The IPluginControl
 * properties hold the plug-in's callback, its configuration and its parent form, which this class
 * only stores.
 */
using System;
using System.Windows.Forms;

using CatChecker.Library;
using CatChecker.Library.StateViewer;
using CatChecker.PluginLibrary;

namespace CatChecker.PluginBesprechungszimmer
{
    /// <summary>
    /// The meeting-room tab: the membership verdict above a group box with a text and a state viewer
    /// for each check. The plug-in's handlers update it through Control.Invoke with the delegates below.
    /// </summary>
    public partial class BesprechungszimmerControl : UserControl, IPluginControl
    {
        /// <summary>
        /// Each delegate has the signature of one Update method below, in the same order, so an
        /// update and its arguments can be passed to Control.Invoke.
        /// </summary>
        public delegate void UpdateTextHandler(Control control, object text);
        public delegate void UpdateStateviewHandler(StateViewerControl stateViewer, state state);
        public delegate void UpdateGrpBoxStateHandler(GroupBox groupBox, bool enabled);

        public BesprechungszimmerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plain storage for IPluginControl; nothing in this class reads these properties.
        /// </summary>
        public ICallback myPlugin { get; set; }
        public XMLConfParser conf { get; set; }
        public Form parentContainer { get; set; }

        /// <summary>
        /// Convert.ToString turns null into an empty string and any other value into its text, so
        /// an int 4711 becomes "4711".
        /// </summary>
        public void UpdateControl(Control control, object text)
        {
            control.Text = Convert.ToString(text);
        }

        public void UpdateStateviewer(StateViewerControl stateViewer, state state)
        {
            stateViewer.state = state;
        }

        public void UpdateGrpBoxState(GroupBox groupBox, bool enabled)
        {
            groupBox.Enabled = enabled;
        }

        /// <summary>
        /// The designer's fields are private, so these getters are how the plug-in and the tests
        /// reach the text box and state viewer of each row.
        /// </summary>
        public TextBox getTxtIstBesprechungszimmer() => txtIstBesprechungszimmer;
        public GroupBox getGrpBesprechungszimmer() => grpBesprechungszimmer;
        public TextBox getTxtAC2ClientVersion() => txtAC2ClientVersion;
        public StateViewerControl getStvAC2ClientVersion() => stvAC2ClientVersion;
        public TextBox getTxtShutdownTask() => txtShutdownTask;
        public StateViewerControl getStvShutdownTask() => stvShutdownTask;
        public TextBox getTxtUSBDokukamera() => txtUSBDokukamera;
        public StateViewerControl getStvUSBDokukamera() => stvUSBDokukamera;
        public TextBox getTxtEscriptStatus() => txtEscriptStatus;
        public StateViewerControl getStvEscriptStatus() => stvEscriptStatus;
        public TextBox getTxtEscriptProzessID() => txtEscriptProzessID;
        public TextBox getTxtEscriptDienstStatus() => txtEscriptDienstStatus;
        public TextBox getTxtEscriptGestartet() => txtEscriptGestartet;
        public TextBox getTxtSystemTyp() => txtSystemTyp;
        public StateViewerControl getStvSystemTyp() => stvSystemTyp;
        public TextBox getTxtPowerPolicy() => txtPowerPolicy;
        public StateViewerControl getStvPowerPolicy() => stvPowerPolicy;
        public TextBox getTxtSCCMPaket() => txtSCCMPaket;
        public StateViewerControl getStvSCCMPaket() => stvSCCMPaket;
    }
}
