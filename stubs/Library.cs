// Stand-in for the host program's library: only what the plug-in calls.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CatChecker.Library
{
    public enum state { UNKNOWN, WORKING, TEST_SUCCEEDED, TEST_FAILED }

    public class LoginItem { }

    /// <summary>
    /// Reads the configuration file "name.xml" beside the program: &lt;item id="…"&gt;text&lt;/item&gt; elements.
    /// </summary>
    public class XMLConfParser
    {
        private XElement m_root;

        // The plug-in passes false; nothing here reads the flag.
        public XMLConfParser(string name, bool flag)
        {
            m_root = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".xml"));
        }

        public string getItemById(string id)
        {
            return m_root.Elements("item").Where(e => (string)e.Attribute("id") == id).Select(e => e.Value).FirstOrDefault();
        }
    }
}

namespace CatChecker.Library.Log
{
    public interface ILogger
    {
        void error(string message);
    }

    public class LoggerFactory
    {
        public static ILogger getInstance(Type type)
        {
            return new ErrorLogger { name = type.FullName };
        }

        private class ErrorLogger : ILogger
        {
            public string name;

            public void error(string message)
            {
                Console.Error.WriteLine("ERROR " + name + ": " + message);
            }
        }
    }
}

namespace CatChecker.Library.StateViewer
{
    /// <summary>
    /// Shows a state as a coloured label with the state's name.
    /// </summary>
    public class StateViewerControl : Label
    {
        private state m_state;

        public StateViewerControl()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            state = state.UNKNOWN;
        }

        public state state
        {
            get => m_state;
            set
            {
                m_state = value;
                Text = value.ToString();
                BackColor = value == state.TEST_SUCCEEDED ? Color.LightGreen : value == state.TEST_FAILED ? Color.LightCoral : value == state.WORKING ? Color.Khaki : Color.LightGray;
            }
        }
    }
}

namespace CatChecker.Library.CatCheckerDataSet
{
    /// <summary>
    /// The SCCM client's scheduled installations: column 0 the package name, column 6 whether it is installed.
    /// </summary>
    public class ScheduledInstallationsDataTable : System.Data.DataTable { }
}
