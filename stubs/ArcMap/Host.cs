// Stands in for the host program's start (ArcMap starting up): registers the parts' COM classes, creates
// the application, the command bars and every registered extension (Startup with the application), then
// opens a new document. Also runs one registered command without clicks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    /// <summary>Something that threw while the host started or ran a command.</summary>
    public sealed class HostProblem
    {
        public HostProblem(string step, string subject, Exception error)
        {
            Step = step;
            Subject = subject;
            Error = error;
        }

        public string Step { get; }
        public string Subject { get; }
        public Exception Error { get; }

        public override string ToString()
        {
            return Step + " " + Subject + ": " + Error;
        }
    }

    /// <summary>How running one command ended (the process's exit code).</summary>
    public enum RunResult
    {
        Ran = 0,
        Threw = 1,
        NotRegistered = 2,
        NotEnabled = 3,
    }

    public sealed class Host
    {
        private readonly List<HostProblem> m_problems = new List<HostProblem>();

        private Host(Registrar registrar, HostApplication application)
        {
            Registrar = registrar;
            Application = application;
        }

        public Registrar Registrar { get; }

        public HostApplication Application { get; }

        public IList<HostProblem> Problems => m_problems.AsReadOnly();

        /// <summary>
        /// Starts as the host does: Create, then StartExtensions.
        /// </summary>
        public static Host Start(string folder, IEnumerable<Assembly> assemblies = null, bool enableExtensions = false)
        {
            Host host = Create(folder, assemblies);
            host.StartExtensions(enableExtensions);
            return host;
        }

        /// <summary>
        /// Installs the program data shipped beside the host, registers the COM classes of the assemblies
        /// in the folder (and of the assemblies given), and creates the application.
        /// </summary>
        public static Host Create(string folder, IEnumerable<Assembly> assemblies = null)
        {
            HostInstallation.InstallApplicationData(OwnFolder);
            HostInstallation.InstallPrograms(OwnFolder);
            var registrar = new Registrar();
            var toRegister = new List<Assembly>();
            if (folder != null) toRegister.AddRange(registrar.LoadAssemblies(folder));
            if (assemblies != null) toRegister.AddRange(assemblies.Where(a => !toRegister.Contains(a)));
            registrar.Register(toRegister);

            var host = new Host(registrar, new HostApplication(registrar));
            foreach (string error in registrar.LoadErrors)
                host.m_problems.Add(new HostProblem("Loading", error, new BadImageFormatException(error)));
            foreach (RegistrationFailure failure in registrar.Failures)
                host.m_problems.Add(new HostProblem("Registering", failure.Type.FullName, failure.Error));
            return host;
        }

        /// <summary>
        /// Starts the host's editor, creates each extension registered in the MxExtension category and
        /// calls its Startup with the application, switches on the extensions the user switched on
        /// (enableExtensions), creates the registered dockable windows (hidden), loads the registered
        /// command bars (after the extensions, as the host builds them with the document), opens the map
        /// document given or a new one, and reports the application initialized.
        /// </summary>
        public void StartExtensions(bool enableExtensions, string documentPath = null)
        {
            CreateExtensions();
            if (enableExtensions) EnableExtensions();
            foreach (HostDockableWindow window in Application.CreateRegisteredDockableWindows())
                m_problems.Add(new HostProblem("Creating dockable window", window.ComClass.ToString(), window.CreationError));
            Application.HostCommandBars.LoadRegistered();
            foreach (KeyValuePair<ComClass, Exception> failure in Application.HostCommandBars.Failures)
                m_problems.Add(new HostProblem("Creating command bar", failure.Key.ToString(), failure.Value));
            if (string.IsNullOrEmpty(documentPath))
            {
                Application.MxDocument.RaiseNewDocument();
            }
            else
            {
                try
                {
                    Application.OpenDocument(documentPath);
                }
                catch (Exception e)
                {
                    m_problems.Add(new HostProblem("Opening", documentPath, e));
                    Application.MxDocument.RaiseNewDocument();
                }
            }
            Application.Initialized = true;
        }

        /// <summary>The folder the host's own assembly lies in, where the built parts are copied.</summary>
        public static string OwnFolder => Path.GetDirectoryName(typeof(Host).Assembly.Location);

        /// <summary>Switches on every extension that can be switched (IExtensionConfig), as the user does in the Extensions dialog.</summary>
        public void EnableExtensions()
        {
            foreach (IExtensionConfig config in Application.Extensions.OfType<IExtensionConfig>())
            {
                try
                {
                    config.State = esriExtensionState.esriESEnabled;
                }
                catch (Exception e)
                {
                    m_problems.Add(new HostProblem("Enabling", config.GetType().FullName, e));
                }
            }
        }

        /// <summary>
        /// Runs one registered command as a click does: creates it (OnCreate with the application), reads
        /// Enabled and, when enabled, calls OnClick; a tool then becomes the current tool. Writes what it did.
        /// </summary>
        public RunResult Run(string identifier, TextWriter output)
        {
            ComClass comClass = Registrar.Find(identifier);
            if (comClass == null || !ComponentCategories.ClassesOf(nameof(MxCommands)).Contains(comClass.Clsid))
            {
                output.WriteLine("No command is registered as " + identifier + ".");
                return RunResult.NotRegistered;
            }

            var item = (HostCommandItem)Application.HostCommandBars.Find(comClass.ClsidText);
            ICommand command = item?.EnsureCommand();
            if (item?.CreationError != null)
            {
                output.WriteLine("Creating " + comClass + " threw: " + item.CreationError);
                m_problems.Add(new HostProblem("Creating", comClass.ToString(), item.CreationError));
                return RunResult.Threw;
            }
            if (command == null)
            {
                output.WriteLine(comClass + " is no command.");
                return RunResult.NotRegistered;
            }
            output.WriteLine("Created " + comClass + ": \"" + item.Caption + "\" (" + item.Category + ")");

            bool enabled;
            try
            {
                enabled = command.Enabled;
                output.WriteLine("Enabled: " + enabled + ", Checked: " + command.Checked);
            }
            catch (Exception e)
            {
                output.WriteLine("Reading Enabled threw: " + e);
                m_problems.Add(new HostProblem("Enabled", comClass.ToString(), e));
                return RunResult.Threw;
            }
            if (!enabled)
            {
                output.WriteLine("Not clicked: the command is not enabled.");
                return RunResult.NotEnabled;
            }

            try
            {
                command.OnClick();
                if (command is ITool)
                {
                    Application.CurrentTool = item;
                    output.WriteLine("Clicked; the current tool is " + (Application.CurrentTool == item ? "this tool." : "unchanged."));
                }
                else
                {
                    output.WriteLine("Clicked.");
                }
            }
            catch (Exception e)
            {
                output.WriteLine("OnClick threw: " + e);
                m_problems.Add(new HostProblem("Clicking", comClass.ToString(), e));
                return RunResult.Threw;
            }
            string message = Application.StatusBar.get_Message(0);
            if (!string.IsNullOrEmpty(message)) output.WriteLine("Status bar: " + message);
            return RunResult.Ran;
        }

        /// <summary>Writes what registered, by category, and the extensions created.</summary>
        public void List(TextWriter output)
        {
            output.WriteLine("Registered COM classes: " + Registrar.Classes.Count);
            foreach (IGrouping<string, ComponentCategoryEntry> category in ComponentCategories.Entries.GroupBy(e => e.Category).OrderBy(g => g.Key))
            {
                output.WriteLine(category.Key + ":");
                foreach (ComponentCategoryEntry entry in category)
                {
                    ComClass comClass = Registrar.Find(entry.Clsid);
                    output.WriteLine("  " + (comClass != null ? comClass.ToString() : entry.Clsid.ToString("B").ToUpperInvariant()));
                }
            }
            output.WriteLine("Extensions started: " + Application.Extensions.Count);
            foreach (IExtension extension in Application.Extensions)
                output.WriteLine("  " + extension.GetType().FullName);
            output.WriteLine("Registered toolbars and menus:");
            foreach (HostCommandBar bar in Application.HostCommandBars.Bars.Where(b => b.ComClass != null))
                output.WriteLine("  " + (bar.BarType == esriCmdBarType.esriCmdBarTypeMenu ? "menu " : "toolbar ") + bar.Caption
                    + (bar.ParentBar != null ? " (on " + bar.ParentBar.Caption + ")" : string.Empty) + ": " + string.Join(", ", bar.Items.Select(i => i.Caption)));
            foreach (HostProblem problem in m_problems)
                output.WriteLine("Problem: " + problem);
        }

        private void CreateExtensions()
        {
            // The host's own editor starts first; the registered extensions find it by name.
            var editor = new EditorClass();
            Application.AddExtension(editor);
            object hook = Application;
            editor.Startup(ref hook);

            foreach (Guid clsid in ComponentCategories.ClassesOf(nameof(MxExtension)))
            {
                ComClass comClass = Registrar.Find(clsid);
                if (comClass == null) continue;
                IExtension extension;
                try
                {
                    extension = Activator.CreateInstance(comClass.Type) as IExtension;
                }
                catch (Exception e)
                {
                    m_problems.Add(new HostProblem("Creating", comClass.ToString(), e.InnerException ?? e));
                    continue;
                }
                if (extension == null) continue;

                Application.AddExtension(extension);
                try
                {
                    object initializationData = Application;
                    extension.Startup(ref initializationData);
                }
                catch (Exception e)
                {
                    m_problems.Add(new HostProblem("Startup of", comClass.ToString(), e));
                }
            }
        }
    }
}
