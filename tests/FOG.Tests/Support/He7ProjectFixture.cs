using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Extension;
using Fog.HystemExtran.Extension;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;

namespace FOG.Tests.Support
{
    /// <summary>
    /// An open HystemExtran 7 project, made as the program makes one: the host stand-in with
    /// FogHeExtension started (one for the test process: the program keeps its application context
    /// in statics), a user of the fixture's own logged on through the logon dialog, and a new project
    /// created by the extension's project repository from the shipped template (the new-project
    /// dialog answered with the project's name in the user's folder); it becomes current as the host
    /// opens its map document. Manholes and pipes can then be created through <see cref="Structure"/>.
    /// </summary>
    public sealed class He7ProjectFixture : IDisposable
    {
        private static Host s_host;

        private readonly Form m_window = new Form { Text = "ArcMap", ShowInTaskbar = false };
        private readonly Timer m_timer = new Timer { Interval = 50 };
        private readonly List<Func<Form, bool>> m_answers = new List<Func<Form, bool>>();
        private readonly HashSet<Form> m_answered = new HashSet<Form>();
        private readonly string m_userFolder;

        public He7ProjectFixture()
        {
            // The dialogs open on this thread: its window is the application's, its timer answers them.
            m_timer.Tick += (sender, e) => AnswerDialogs();
            UserName = "He7Project" + Guid.NewGuid().ToString("N");
            m_userFolder = Path.Combine(Path.GetTempPath(), UserName);
            Directory.CreateDirectory(m_userFolder);
            using (MachineTurn())
            {
                if (s_host == null)
                {
                    s_host = Host.Create(null, new[] { typeof(FogHeExtension).Assembly, typeof(BelnoTra).Assembly });
                    s_host.Application.WindowHandle = m_window.Handle.ToInt32();
                    // The start's one message is the licence's.
                    Answer("MessageBoxForm", dialog => dialog.Close(), () => s_host.StartExtensions(true));
                }
                Host = s_host;
                Host.Application.WindowHandle = m_window.Handle.ToInt32();
                Extension = (IBelnoTra)Host.Application.FindExtensionByName("FOG Hystem Extran Extension");
                Extension.ConfigurationManager.AddUser(UserName);
                try
                {
                    Project = CreateProject();
                }
                catch (Exception e)
                {
                    Dispose();
                    throw new InvalidOperationException("No project was made: " + Output, e);
                }
            }
            ProjectFolder = Project.ProjectPath;
            Workspace = Project.Structure.Workspace;
        }

        /// <summary>
        /// The programs started on this machine share the program data, where a new project's template
        /// for its coordinate system is made, used and cleared, and which a start clears of such
        /// templates: the fixtures of test runs going on at once start and make their projects one
        /// after the other (a turn left by a run that ended is taken after a minute).
        /// </summary>
        private static IDisposable MachineTurn()
        {
            string turn = Path.Combine(Path.GetTempPath(), "He7ProjectFixture.turn");
            while (true)
            {
                try
                {
                    return new FileStream(turn, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException) when (File.Exists(turn) && DateTime.UtcNow - File.GetLastWriteTimeUtc(turn) < TimeSpan.FromMinutes(1))
                {
                    System.Threading.Thread.Sleep(50);
                }
                catch (IOException)
                {
                    File.Delete(turn);
                }
            }
        }

        /// <summary>Logs the user on and creates the project, as the user does.</summary>
        private FogHystemExtran7Project CreateProject()
        {
            Answer("EvdaniaLogonDialog", dialog =>
            {
                Controls(dialog).OfType<ComboBox>().First().SelectedItem = UserName;
                Controls(dialog).OfType<TextBox>().First().Text = m_userFolder;
                Controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }, () => Host.Run(typeof(Fog.HystemExtran.Extension.Logon.LogonCommand).FullName, TextWriter.Null));

            // The dialog offers the folder of the user's last new project.
            Extension.ConfigurationManager.CurrentUser.SetValue("NewProjectDialog", "Model FullPath", m_userFolder);
            // A start of the program elsewhere on this machine (not a fixture's) may clear the template
            // while the project is made: it is made once more, under a name of its own.
            for (int attempt = 1; ; attempt++)
            {
                string name = attempt == 1 ? "Model" : "Model" + attempt;
                try
                {
                    Answer("NewProjectDialog", dialog =>
                    {
                        Controls(dialog).OfType<CheckBox>().Single(c => c.Name == "chbAddTimeStamp").Checked = false;
                        Controls(dialog).OfType<TextBox>().Single(c => c.Name == "txtProjectName").Text = name;
                        Controls(dialog).OfType<Button>().Single(c => c.Name == "btnOK").PerformClick();
                    }, Extension.ProjectRepository.CreateNewProject);
                    if (Extension.ProjectRepository.CurrentProject != null)
                    {
                        return (FogHystemExtran7Project)Extension.ProjectRepository.CurrentProject;
                    }
                    if (attempt == 3)
                    {
                        throw new InvalidOperationException("The project did not become current.");
                    }
                }
                catch (Exception) when (attempt < 3)
                {
                }
            }
        }

        public Host Host { get; }

        public string UserName { get; }

        public IBelnoTra Extension { get; }

        public string ProjectFolder { get; }

        public IWorkspace Workspace { get; }

        public FogHystemExtran7Project Project { get; }

        public IFogStructure Structure => Project.Structure;

        /// <summary>The dialogs that no answer took, with their titles; they were closed.</summary>
        public StringWriter Output { get; } = new StringWriter();

        /// <summary>
        /// A manhole at the point, stored with its id and its measured invert (bottom) level.
        /// </summary>
        public IFeature AddManhole(string id, double x, double y, double bottomLevel)
        {
            IFogElement manholes = Structure["Manhole"];
            IFeature manhole = manholes.ESRIFeatureClass.CreateFeature();
            manhole.Shape = GeometryUtils.CreatePointAsIs(x, y);
            manholes.SetRowValue(manhole, manholes.Fields.IDFieldName, id);
            manholes.SetRowValue(manhole, "BottomLevel", bottomLevel);
            manholes.SetRowValue(manhole, "BottomStatus", (short)fogMeasurementTypes.Measured);
            manhole.Store();
            return manhole;
        }

        /// <summary>
        /// Selects the feature in its element's layer, as a click in the map does.
        /// </summary>
        public void Select(string elementName, IFeature feature)
        {
            ((IFeatureSelection)Structure[elementName].ESRIFeatureLayer).Add(feature);
        }

        /// <summary>
        /// A straight pipe between two manholes, with their ids at its ends.
        /// </summary>
        public IFeature AddPipe(string id, IFeature from, IFeature to)
        {
            IFogElement manholes = Structure["Manhole"];
            IFogElement pipes = Structure["Pipe"];
            IFeature pipe = pipes.ESRIFeatureClass.CreateFeature();
            var line = new PolylineClass();
            line.AddPoint((IPoint)from.Shape);
            line.AddPoint((IPoint)to.Shape);
            pipe.Shape = line;
            pipes.SetRowValue(pipe, pipes.Fields.IDFieldName, id);
            pipes.SetRowValue(pipe, "FromManholeID", manholes.GetRowValue(from, manholes.Fields.IDFieldName));
            pipes.SetRowValue(pipe, "ToManholeID", manholes.GetRowValue(to, manholes.Fields.IDFieldName));
            pipe.Store();
            return pipe;
        }

        /// <summary>
        /// Runs the job; the dialog of the type it opens is left to the answer (run on the dialog's
        /// message loop), every other dialog is written to <see cref="Output"/> and closed.
        /// </summary>
        public void Answer(string dialogType, Action<Form> answer, Action job)
        {
            m_answers.Add(dialog =>
            {
                if (dialog.GetType().Name != dialogType) return false;
                dialog.BeginInvoke((MethodInvoker)(() => answer(dialog)));
                return true;
            });
            m_timer.Start();
            try
            {
                job();
            }
            finally
            {
                m_timer.Stop();
                m_answers.Clear();
            }
        }

        public static IEnumerable<Control> Controls(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

        private void AnswerDialogs()
        {
            foreach (Form dialog in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f != m_window && f.Visible && !m_answered.Contains(f)).ToList())
            {
                m_answered.Add(dialog);
                // The progress windows of the copying close themselves when done.
                if (dialog is FOG.Common.ProgressBar) continue;
                Func<Form, bool> answer = m_answers.FirstOrDefault(a => a(dialog));
                if (answer != null)
                {
                    m_answers.Remove(answer);
                    continue;
                }
                Output.WriteLine("Dialog \"" + dialog.Text + "\" (" + dialog.GetType().FullName + ")" + dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(dialog));
                dialog.DialogResult = DialogResult.Cancel;
                dialog.Close();
            }
        }

        public void Dispose()
        {
            var editor = (IEditor)Host.Application.FindExtensionByName("ESRI Object Editor");
            if (editor.EditState != esriEditState.esriStateNotEditing)
            {
                editor.StopEditing(false);
            }
            m_timer.Dispose();
            Extension.ProjectRepository.Logoff();
            Extension.ConfigurationManager.RemoveUser(UserName);
            Directory.Delete(m_userFolder, true);
            m_window.Dispose();
        }
    }
}
