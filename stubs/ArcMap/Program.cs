// Stands in for the host program's entry point (ArcMap.exe): starts the host and shows its window, or,
// with --list or --run, writes what registered or runs one command without a visible window.
using System;
using System.Linq;
using System.Windows.Forms;

namespace ArcMap
{
    public static class Program
    {
        private const string Usage =
            "ArcMap [--enable] [--list | --run <ProgID, CLSID or class name>] [document.mxd]\n" +
            "  (no option)  shows the window with the registered commands, tools and dockable windows\n" +
            "  document     the map document to open at start (else a new document)\n" +
            "  --enable     switches the extensions on after their Startup, as the Extensions dialog does\n" +
            "  --list       writes the registered classes by component category and the extensions started\n" +
            "  --run X      runs the registered command X (OnCreate, Enabled, OnClick) and exits:\n" +
            "               0 ran, 1 threw, 2 not registered, 3 not enabled";

        [STAThread]
        public static int Main(string[] args)
        {
            bool list = args.Contains("--list");
            bool enable = args.Contains("--enable");
            int runAt = Array.IndexOf(args, "--run");
            if (args.Contains("--help") || args.Contains("-h") || (runAt >= 0 && runAt == args.Length - 1))
            {
                Console.WriteLine(Usage);
                return runAt >= 0 ? (int)RunResult.NotRegistered : 0;
            }

            string document = args.Where((a, i) => !a.StartsWith("--", StringComparison.Ordinal) && (runAt < 0 || i != runAt + 1)).FirstOrDefault();
            Host host = Host.Create(Host.OwnFolder);

            if (list)
            {
                // A hidden window closes the dialogs the start opens, as with --run.
                using (HiddenWindow.TryCreate(host.Application, Console.Out))
                {
                    host.StartExtensions(enable, document);
                }
                host.List(Console.Out);
                return 0;
            }

            if (runAt >= 0)
            {
                // No visible window: a hidden one gives the application its handle, and dialogs that open
                // are written out and closed, so nothing waits for a click.
                using (HiddenWindow window = HiddenWindow.TryCreate(host.Application, Console.Out))
                {
                    host.StartExtensions(enable, document);
                    foreach (HostProblem problem in host.Problems)
                        Console.WriteLine("Problem: " + problem);
                    RunResult result = host.Run(args[runAt + 1], Console.Out);
                    host.Application.Shutdown();
                    return (int)result;
                }
            }

            Application.EnableVisualStyles();
            using (var form = new MainForm(host))
            {
                host.Application.WindowHandle = form.Handle.ToInt32();
                host.StartExtensions(enable, document);
                form.BuildFromHost();
                Application.Run(form);
            }
            return 0;
        }
    }
}
