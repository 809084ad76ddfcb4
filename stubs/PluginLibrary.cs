// Stand-in for the host program's plug-in library: only what the plug-in and the stand-in main dialog call.
using System.Windows.Forms;
using CatChecker.Library;
using CatChecker.Library.StateViewer;

namespace CatChecker.PluginLibrary
{
    public interface ICallback { }

    public delegate void StateChangedEventHandler(IPlugin plugin, state state);

    /// <summary>
    /// What the host calls on a plug-in.
    /// </summary>
    public interface IPlugin
    {
        string name { get; }
        state state { get; }
        void Start(ICallback callback, ref Form frm, ref LoginItem id);
        void initUI();
        void resetUI();
    }

    public interface IPluginControl
    {
        ICallback myPlugin { get; set; }
        XMLConfParser conf { get; set; }
        Form parentContainer { get; set; }
    }

    public abstract class AbstractPlugin
    {
        public delegate void OverallFinishedEventHandler();

        /// <summary>
        /// Raised by the host once every check of a run has reported.
        /// </summary>
        public event OverallFinishedEventHandler OverallFinished;

        public void raiseOverallFinished()
        {
            OverallFinished?.Invoke();
        }

        /// <summary>
        /// Clears the control's text boxes and sets its state viewers to UNKNOWN.
        /// </summary>
        public void resetUI(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is TextBox)
                    c.Text = "";
                else if (c is StateViewerControl)
                    ((StateViewerControl)c).state = state.UNKNOWN;
                resetUI(c);
            }
        }
    }
}
