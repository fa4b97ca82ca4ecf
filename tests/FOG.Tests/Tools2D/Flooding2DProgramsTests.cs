/*
 * Drives the 2D flooding jobs through the managers and loaders that open their dialogs, then
 * checks what each job reports when it ends. The dialogs are filled through fixture.Answer, and
 * the test thread pumps window messages while it waits. NewSet makes a fresh parameter item, and
 * Until polls a condition. EndReportedByLastProcess takes the end message from the last entry in
 * the process manager's list. One test skips the managers and writes straight to a named pipe
 * server.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using Fog.Project.HE7Flooding2D;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.FOG2DTools;
using FOG.Project.HystemExtran7.FOG2DTools.LaserscanTools;
using FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration;
using FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing;
using FOG.Project.HystemExtran7.FOG2DTools.Simulation;
using FOG.Project.HystemExtran7.Project;
using FOG.Tests.Support;
using Xunit;
using He7Resources = FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Tests.Tools2D
{
    /// <summary>
    /// The 2D jobs that hand their work to the programs installed with the host (2D simulation,
    /// model generator, laser scan clipper, video encoder), run from the point behind their dialogs.
    /// </summary>
    public class Flooding2DProgramsTests
    {
        /// <summary>
        /// Looks up the parameter set by element name through the structure's parameter set
        /// manager. It loads the set before creating the item, so the item comes from the loaded
        /// dataset, and then gives it the requested id.
        /// </summary>
        private static T NewSet<T>(He7ProjectFixture fixture, string elementName, string id) where T : IFogObservableRowProvider, IRenamable
        {
            var set = (IFogIndependentParameterSet<T>)((IHe7ParameterSetManager)fixture.Structure.ParameterSetManager).ParameterSets[elementName];
            set.Load();
            T item = set.Dataset.CreateNewItem();
            item.AssignId(id);
            return item;
        }

        /// <summary>Lets the window's messages run until the condition holds (at most 20 s).</summary>
        private static bool Until(Func<bool> condition)
        {
            // The budget is 400 checks at 50 ms each, about 20 s. The condition is checked before
            // each wait, so a condition that already holds returns at once without pumping.
            for (int wait = 0; wait < 400 && !condition(); wait++)
            {
                // Processes pending window messages, so work posted to this thread can move on
                // while the test thread sleeps.
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // Returns the last check, so a caller that asserts on it fails once the 20 s are
            // spent.
            return condition();
        }

        /// <summary>What the last process the process manager lists reports as its end through the pipe.</summary>
        private static string EndReportedByLastProcess()
        {
            // Single throws unless the process manager window holds exactly one ListView.
            ListView list = Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow.Controls.OfType<ListView>().Single();
            string end = null;
            ((IProcessStarter)list.Items.Cast<ListViewItem>().Last().Tag).Finished += args => end = args.Message;
            // The handler is attached after the job has started. The wait is bounded by Until
            // rather than by the event.
            Assert.True(Until(() => end != null));
            return end;
        }

        [Fact]
        public void The_end_of_a_2D_simulation_started_on_the_written_model_offers_to_load_its_results()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IHe7Simulation2D parameters = NewSet<IHe7Simulation2D>(fixture, "Simulation2DParameters", "S1");
                parameters.Result2DDirectory = "R1";
                // Collects what the hidden window writes, including the question shown at the end
                // of the simulation.
                var output = new StringWriter();

                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    new Simulation2DManager(fixture.Structure).StartSimulation(parameters, DateTime.Today, DateTime.Today.AddHours(1), 0);
                    // The collected output doubles as the failure message, so a timeout shows what
                    // was written instead.
                    Assert.True(Until(() => output.ToString().Contains(He7Resources.QUESTION_LOAD_RESULTS)), output.ToString());
                }
                // Checked after the hidden window is disposed: the model the simulation started on
                // was written into the 2D workspace.
                Assert.True(File.Exists(Path.Combine(fixture.Project.GetWorkspace2D(), "Model.idbm")));
            }
        }

        [Fact]
        public void A_2D_simulation_end_that_cannot_be_read_from_the_pipe_is_reported_as_an_error()
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, so each run gets its own pipe
            // name.
            string name = "fog2d" + Guid.NewGuid().ToString("N");
            Simulation2DEventArgs end = null;
            var server = new Simulation2DNamedPipeServer(name);
            server.SimulationFinished += (sender, args) => end = args;
            // The server starts before the client connects. Connect waits up to 10000 ms for it.
            server.Start();
            using (var simulator = new System.IO.Pipes.NamedPipeClientStream(".", name, System.IO.Pipes.PipeDirection.Out))
            {
                simulator.Connect(10000);
                // Sends a short payload and then closes the pipe when the client is disposed.
                simulator.Write(new byte[] { 0xFF, 0xFF }, 0, 2);
            }

            Assert.True(Until(() => end != null));
            Assert.True(end.Data.Error);
        }

        [Fact]
        public void The_model_generator_started_on_the_control_file_reports_its_end()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Creates the folder so that ElevationDataDirectory "Laser" names an existing
                // directory in the 2D workspace.
                Directory.CreateDirectory(Path.Combine(fixture.Project.GetWorkspace2D(), "Laser"));
                IHe7ModelGeneratorParameters parameters = NewSet<IHe7ModelGeneratorParameters>(fixture, "ModelGeneratorParameters", "G1");
                parameters.ModelOutputName = "M1";
                parameters.ElevationDataDirectory = "Laser";

                new ModelGenerationManager(fixture.Structure).BuildModel(parameters);

                // The expected message carries the ModelOutputName, M1.
                Assert.Equal("Model generation of M1 ended.", EndReportedByLastProcess());
            }
        }

        [Fact]
        public void The_laser_scan_clipper_started_on_the_exported_model_boundary_reports_its_end()
        {
            using (var fixture = new He7ProjectFixture())
            {
                Flooding2DElements.Add(fixture, "Boundaries", Flooding2DElements.Square(0, 0, 100));
                // The full path is kept because the end message quotes it.
                string laser = Directory.CreateDirectory(Path.Combine(fixture.ProjectFolder, "Laser")).FullName;

                fixture.Answer("ClipLaserscanDataToModelBoundaryForm", dialog =>
                {
                    // Controls are matched by type name. The first folder control takes the laser
                    // data, the second the clip target.
                    var folders = He7ProjectFixture.Controls(dialog).Where(c => c.GetType().Name == "FolderPathControl").ToList();
                    folders[0].Text = laser;
                    folders[1].Text = Path.Combine(fixture.ProjectFolder, "Clipped");
                    He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }, new LaserscanClipManager(fixture.Structure).ClipElevationDataToModelBoundary);

                Assert.Equal("Clipping of " + laser + " into " + Path.Combine(fixture.ProjectFolder, "Clipped") + " ended.", EndReportedByLastProcess());
            }
        }

        [Fact]
        public void The_image_export_for_a_movie_asks_for_the_image_folder_name_by_its_caption_beside_its_box()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Filled in inside the dialog handler and checked after the dialog has closed.
                Rectangle caption = Rectangle.Empty, box = Rectangle.Empty;
                fixture.Answer("CreateMovieForm", dialog =>
                {
                    Control Named(string name) => He7ProjectFixture.Controls(dialog).Single(c => c.Name == name);
                    caption = Named("lblImageDirectoryName").Bounds;
                    box = Named("txtImageFolderName").Bounds;
                    // Only the output directory is set, so the image folder name is the one
                    // missing field.
                    Named("txtOutputDirectory").Text = fixture.ProjectFolder;
                    // The image folder name is left empty; the message goes to the output.
                    fixture.Answer("", null, ((Button)Named("btnOk")).PerformClick);
                    dialog.Close();
                }, new ShapefileLoader(fixture.Structure).ExportImagesForMovie);

                // The message is built from the template and the caption's text.
                Assert.Contains(string.Format(He7Resources.NOT_SPECIFIED_TEMPLATE, "Image folder name:"), fixture.Output.ToString());
                // The caption must end at or left of the box's left edge, and their vertical
                // ranges must overlap. For example, caption Top 20 and Bottom 35 against box Top
                // 18 and Bottom 38 gives 20 < 38 and 18 < 35.
                Assert.True(caption.Right <= box.Left && caption.Top < box.Bottom && box.Top < caption.Bottom, caption + " beside " + box);
            }
        }

        [Fact]
        public void A_movie_of_two_time_step_images_is_written_by_the_video_encoder_beside_the_program()
        {
            using (var fixture = new He7ProjectFixture())
            {
                string images = Directory.CreateDirectory(Path.Combine(fixture.ProjectFolder, "Flood_images")).FullName;
                // Writes two blank 64×48 PNGs named timestep_0.png and timestep_1.png.
                foreach (int step in new[] { 0, 1 })
                    using (var image = new Bitmap(64, 48))
                        image.Save(Path.Combine(images, "timestep_" + step + ".png"), System.Drawing.Imaging.ImageFormat.Png);

                fixture.Answer("GenerateAnimationForm", dialog =>
                {
                    // The output name box is reached through the dialog's non-public instance
                    // field txtOutputFileName.
                    He7ProjectFixture.Controls(dialog).Single(c => c.GetType().Name == "FolderPathControl").Text = images;
                    ((TextBox)dialog.GetType().GetField("txtOutputFileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog)).Text = "Flood";
                    He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }, new ShapefileLoader(fixture.Structure).MakeMovieFromImages);

                // FileInfo.Length throws if Flood.avi is missing. The output is given as the
                // failure message.
                Assert.True(new FileInfo(Path.Combine(fixture.ProjectFolder, "Flood.avi")).Length > 0, fixture.Output.ToString());
            }
        }
    }
}
