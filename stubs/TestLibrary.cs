// Stand-in for the host program's test library: only what the plug-in and the stand-in main dialog call.
using CatChecker.Library;

namespace CatChecker.TestLibrary
{
    /// <summary>
    /// One configured check.
    /// </summary>
    public class TestTierConfigurationEntry
    {
        public int id;
    }

    public class TestResult
    {
        public state state;
        public string message;
        public object resultData;
    }

    public class TestResultListener
    {
        public delegate void testResultAvailableEventHandler(TestTierConfigurationEntry testConf, TestResult testResult);

        public event testResultAvailableEventHandler testResultAvailable;
        public TestTierConfigurationEntry testConfiguration;

        public void raiseTestResultAvailable(TestResult testResult)
        {
            testResultAvailable?.Invoke(testConfiguration, testResult);
        }
    }
}
