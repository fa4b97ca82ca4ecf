/*
 * StartedHeExtension starts the host with the HE extension and points the application at a hidden
 * form. A Windows Forms timer checks the open forms every 200 ms. It leaves each visible dialog to
 * the first registered answer that accepts it; any other dialog is written to Output and
 * cancelled. LogonTests share one fixture instance. Each test makes a fresh user, logs on through
 * the logon dialog that LogOn answers, and logs off in a finally block, so the next test starts
 * without a session. CreateProject writes a minimal project folder to disk for the repository to
 * load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using Fog.Extension;
using Fog.HystemExtran.Extension;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectManagement;
using Xunit;

namespace FOG.Tests.Start
{
    /// <summary>
    /// The host stand-in with FogHeExtension started, as the program starts, and a hidden main window that
    /// answers the dialogs a test expects and writes out and closes every other one.
    /// </summary>
    public sealed class StartedHeExtension : IDisposable
    {
        /// <summary>
        /// The form's handle becomes the application's window handle.
        /// </summary>
        private readonly Form m_window = new Form { Text = "ArcMap", ShowInTaskbar = false };
        /// <summary>
        /// Forms timer ticks arrive through the UI thread's message loop, so they also fire while a
        /// modal dialog's own loop runs.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 200 };
        /// <summary>
        /// Each answer is used at most once; it is removed when a dialog matches it.
        /// </summary>
        private readonly List<Func<Form, bool>> m_answers = new List<Func<Form, bool>>();
        /// <summary>
        /// Dialogs left to an answer are remembered, so later ticks neither hand them to another
        /// answer nor close them while the answer's queued work is pending.
        /// </summary>
        private readonly HashSet<Form> m_answered = new HashSet<Form>();

        public StartedHeExtension()
        {
            Host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(BelnoTra).Assembly });
            Host.Application.WindowHandle = m_window.Handle.ToInt32();
            m_timer.Tick += (sender, e) => AnswerDialogs();
            // The timer runs before the extensions start, so a dialog shown during the start is
            // logged and closed rather than blocking.
            m_timer.Start();
            Host.StartExtensions(true);
            // The start's one message is the licence's.
            Output.GetStringBuilder().Clear();
            Extension = (IBelnoTra)Host.Application.FindExtensionByName("FOG Hystem Extran Extension");
        }

        public Host Host { get; }

        public IBelnoTra Extension { get; }

        public IFogApplicationLifeCycle Application => (IFogApplicationLifeCycle)Extension.FogApplication;

        /// <summary>The dialogs that no answer took, with their texts.</summary>
        public StringWriter Output { get; } = new StringWriter();

        /// <summary>The next dialog the answer takes (returns true for) is left to it.</summary>
        public void OnDialog(Func<Form, bool> answer) => m_answers.Add(answer);

        /// <summary>
        /// The command's text output is discarded; only the run result is returned.
        /// </summary>
        public RunResult Run(Type command) => Host.Run(command.FullName, TextWriter.Null);

        /// <summary>A click behind the licence check, which stays in force: the command's OnClicked, as the host created it.</summary>
        public void ClickBehindLicence(Type command)
        {
            // The host's registrar maps the type name to a CLSID, which finds the command item on
            // the command bars.
            var item = (HostCommandItem)Host.Application.HostCommandBars.Find(Host.Registrar.Find(command.FullName).ClsidText);
            // EnsureCommand makes the item create its command object; the command must report
            // itself enabled before the click.
            ESRI.ArcGIS.SystemUI.ICommand created = item.EnsureCommand();
            Assert.True(created.Enabled);
            // OnClicked is not public, so reflection finds it on the base item type and invokes it
            // on the created command.
            typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(created, null);
        }

        /// <summary>Logs a user on through the logon dialog, with a projects folder of its own.</summary>
        public string LogOn(string userName)
        {
            // The folder is per user name; CreateDirectory does nothing if it exists already.
            string projectsFolder = Path.Combine(Path.GetTempPath(), "fogprojects-" + userName);
            Directory.CreateDirectory(projectsFolder);
            OnDialog(dialog =>
            {
                // Returning false leaves the dialog to other answers, or to be logged and closed.
                if (dialog.GetType().Name != "EvdaniaLogonDialog") return false;
                // BeginInvoke queues the edits, so the answer returns first and the dialog is
                // marked as answered before they run.
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    // The first combo box takes the user, the first text box takes the projects
                    // folder, and the OK button is clicked.
                    Controls(dialog).OfType<ComboBox>().First().SelectedItem = userName;
                    Controls(dialog).OfType<TextBox>().First().Text = projectsFolder;
                    Controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }));
                return true;
            });
            // Run returns only after the modal logon dialog closes through the queued OK click.
            Run(typeof(Fog.HystemExtran.Extension.Logon.LogonCommand));
            return projectsFolder;
        }

        /// <summary>
        /// Flattens the control tree depth first, each parent before its children, so searches
        /// reach nested controls.
        /// </summary>
        public static IEnumerable<Control> Controls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

        private void AnswerDialogs()
        {
            // ToList takes a snapshot, because closing forms changes OpenForms during the loop.
            foreach (Form dialog in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != m_window && f.Visible && !m_answered.Contains(f)).ToList())
            {
                // Answers are tried in order of registration; the first one that returns true
                // takes the dialog.
                Func<Form, bool> answer = m_answers.FirstOrDefault(a => a(dialog));
                if (answer != null)
                {
                    m_answers.Remove(answer);
                    m_answered.Add(dialog);
                    continue;
                }
                // The "Dialog " prefix of this line is what the start test searches for.
                Output.WriteLine("Dialog \"" + dialog.Text + "\" (" + dialog.GetType().FullName + ")");
                dialog.DialogResult = DialogResult.Cancel;
                dialog.Close();
            }
        }

        public void Dispose()
        {
            // The fixture logs off only when a session is still open.
            if (Application.Session != null)
            {
                Extension.ProjectRepository.Logoff();
            }
            m_timer.Dispose();
            m_window.Dispose();
        }
    }

    // One started host for these tests; the program keeps its application context in statics, so they run
    // alone, with the extension's start.
    [Collection(nameof(HeExtensionStartTests))]
    public class LogonTests : IClassFixture<StartedHeExtension>
    {
        private readonly StartedHeExtension m_program;

        public LogonTests(StartedHeExtension program)
        {
            m_program = program;
        }

        private string NewUser()
        {
            // A Guid makes each user name unique, because every test shares the one fixture.
            string userName = "Logon" + Guid.NewGuid().ToString("N");
            // The user is added to the configuration before any logon with it.
            m_program.Extension.ConfigurationManager.AddUser(userName);
            return userName;
        }

        [Fact]
        public void Logging_on_through_the_dialog_passes_the_installation_check_and_starts_the_session()
        {
            string userName = NewUser();

            m_program.LogOn(userName);
            try
            {
                // The check finds the German resources of the parts under the names it gives them.
                Assert.Equal(string.Empty, m_program.Output.ToString());
                // The dialog's OK has opened a session for the chosen user.
                Assert.NotNull(m_program.Application.Session);
                Assert.Equal(userName, m_program.Extension.ConfigurationManager.CurrentUser.UserName);
            }
            finally
            {
                // Logging off in finally leaves the shared fixture without a session even if an
                // assertion fails.
                m_program.Extension.ProjectRepository.Logoff();
            }
        }

        [Fact]
        public void Logging_off_ends_the_session_and_unloads_the_projects()
        {
            string projectsFolder = m_program.LogOn(NewUser());
            m_program.Extension.ProjectRepository.LoadProject(CreateProject(projectsFolder));

            // The logoff command must run, not be refused, with a project loaded.
            Assert.Equal(RunResult.Ran, m_program.Run(typeof(Fog.HystemExtran.Extension.Logon.LogoffCommand)));

            // Session, current user and loaded projects are all cleared by the one command.
            Assert.Null(m_program.Application.Session);
            Assert.Null(m_program.Extension.ConfigurationManager.CurrentUser);
            Assert.Equal(0, m_program.Extension.ProjectRepository.ProjectsCount);
        }

        [Fact]
        public void The_recent_projects_of_a_user_show_in_the_open_dialog_after_a_new_logon()
        {
            string userName = NewUser();
            string mxdFilePath = CreateProject(m_program.LogOn(userName));
            m_program.Extension.ProjectRepository.LoadProject(mxdFilePath);
            // Logging off and on again checks that the recent list outlasts the session.
            m_program.Extension.ProjectRepository.Logoff();

            m_program.LogOn(userName);
            var shown = new List<string>();
            m_program.OnDialog(dialog =>
            {
                if (dialog.GetType().Name != "EvdaniaOpenProjectDialog") return false;
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    DataGridView projects = StartedHeExtension.Controls(dialog).OfType<DataGridView>().Single();
                    // Each grid row's Tag holds the project, and its map document path is
                    // collected.
                    shown.AddRange(projects.Rows.Cast<DataGridViewRow>().Select(row => ((IFogProject)row.Tag).MxdFilePath));
                    dialog.Close();
                }));
                return true;
            });
            try
            {
                m_program.Run(typeof(Fog.HystemExtran.Extension.ProjectManagement.OpenProjectCommand));
            }
            finally
            {
                m_program.Extension.ProjectRepository.Logoff();
            }

            // The queued callback filled shown before the modal dialog closed, so it is complete
            // when Run has returned.
            Assert.Equal(new[] { mxdFilePath }, shown);
        }

        [Fact]
        public void The_user_filter_of_the_open_dialog_hides_a_project_that_no_user_has_worked_on()
        {
            string userName = NewUser();
            string projectsFolder = m_program.LogOn(userName);
            string withoutUser = CreateProject(projectsFolder, "NoUser");
            string withUser = CreateProject(projectsFolder, "WithUser");
            // Only the WithUser project's metadata is given a last user; NoUser keeps the
            // defaults.
            var metadata = new FogProjectMetadata(Path.GetDirectoryName(withUser), m_program.Extension.ConfigurationManager);
            metadata.SetValue("Last User", userName);
            // Update(false) writes the changed value into the project's metadata.
            metadata.Update(false);
            var shown = new List<string>();
            string[] listed = null;
            m_program.OnDialog(dialog =>
            {
                if (dialog.GetType().Name != "EvdaniaOpenProjectDialog") return false;
                dialog.BeginInvoke((MethodInvoker)(() =>
                {
                    DataGridView projects = StartedHeExtension.Controls(dialog).OfType<DataGridView>().Single();
                    // The rows are read before the filter changes, to record the unfiltered list.
                    listed = projects.Rows.Cast<DataGridViewRow>().Select(row => Path.GetFileName(((IFogProject)row.Tag).MxdFilePath)).ToArray();
                    ComboBox userFilter = StartedHeExtension.Controls(dialog).OfType<ComboBox>().Single(box => box.Name == "cmbUserFilter");
                    // Choosing the user in the filter leaves only the rows of projects this user
                    // worked on.
                    userFilter.SelectedItem = userName;
                    shown.AddRange(projects.Rows.Cast<DataGridViewRow>().Select(row => ((IFogProject)row.Tag).MxdFilePath));
                    dialog.Close();
                }));
                return true;
            });
            try
            {
                // Both projects are loaded before the dialog opens, so both can appear in its
                // list.
                m_program.Extension.ProjectRepository.LoadProject(withoutUser);
                m_program.Extension.ProjectRepository.LoadProject(withUser);
                m_program.Run(typeof(Fog.HystemExtran.Extension.ProjectManagement.OpenProjectCommand));
            }
            finally
            {
                m_program.Extension.ProjectRepository.Logoff();
            }

            // Unfiltered, both projects are listed in this order; filtered, only WithUser remains.
            Assert.Equal(new[] { "NoUser.mxd", "WithUser.mxd" }, listed);
            Assert.Equal(new[] { withUser }, shown);
        }

        [Fact]
        public void Resetting_the_example_data_unpacks_the_installed_archive_anew()
        {
            m_program.LogOn(NewUser());
            // The example data sits in the user's Personal folder, under "FOG 7.4".
            string exampleFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FOG 7.4");
            // The test writes this file itself; the reset must remove it.
            string userFile = Path.Combine(exampleFolder, "FOG_Beispiel", "changed.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(userFile));
            File.WriteAllText(userFile, "changed by the user");
            try
            {
                // The command is clicked directly, so its work runs even though the licence check
                // stays in force.
                m_program.ClickBehindLicence(typeof(Fog.HystemExtran.Extension.ProjectManagement.ResetExampleDataCommand));
            }
            finally
            {
                m_program.Extension.ProjectRepository.Logoff();
            }

            Assert.False(File.Exists(userFile));
            // The file is expected back from the unpacked archive.
            Assert.True(File.Exists(Path.Combine(exampleFolder, "FOG_Beispiel", "Beispiel.txt")));
        }

        /// <summary>A project folder as the program keeps one: metadata naming its engine, model database folder, map document.</summary>
        private string CreateProject(string parent, string name = "Model")
        {
            IFogConfigurationManager configurationManager = m_program.Extension.ConfigurationManager;
            string projectFolder = Path.Combine(parent, name);
            Directory.CreateDirectory(projectFolder);
            // Default metadata fields are written to the metadata file location the configuration
            // gives for the folder.
            var fields = new FogMetadataFields();
            fields.InitializeByDefault();
            using (var serializer = new UsualXmlSerializer(typeof(FogMetadataFields)))
            {
                serializer.Open(FogProjectFileStructureHelper.GetMetadataFileLocation(projectFolder, configurationManager));
                serializer.Serialize(fields);
            }
            var metadata = new FogProjectMetadata(projectFolder, configurationManager);
            // The engine value is the configured name of the HystemExtran7 project type.
            metadata.SetValue("Engine", configurationManager.GetProjectTypeConfiguration(ProjectTypes.HystemExtran7).Name);
            metadata.Update(false);
            // An empty model database folder, named by the repository description.
            Directory.CreateDirectory(Path.Combine(projectFolder, configurationManager.RepositoryDescription.GdbModelFolderName));
            string mxdFilePath = Path.Combine(projectFolder, name + ".mxd");
            // The map document is an empty file; only its path is handed to the repository.
            File.WriteAllBytes(mxdFilePath, new byte[0]);
            return mxdFilePath;
        }
    }
}
