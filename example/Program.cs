// The host's part, and no more: the stand-in main dialog takes the checks' results from the file named
// on the command line, and the meeting-room plug-in is started in it as the host starts a plug-in.
using System;
using System.Windows.Forms;
using CatChecker.Library;
using CatChecker.PluginBesprechungszimmer;
using CatChecker.PluginLibrary;
using CatChecker.UserInterface.Main;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        mainDialog dialog = new mainDialog(args[0]);
        Form frm = dialog;
        LoginItem login = new LoginItem();
        IPlugin plugin = new Plugin();
        plugin.Start(dialog, ref frm, ref login);
        plugin.initUI();
        dialog.plugins.Add(plugin);
        Application.Run(dialog);
    }
}
