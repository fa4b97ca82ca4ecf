/*
 * Builds a small network of manholes and pipes in a temporary HE7 project and turns a saved
 * section over it into a longitudinal profile. The tests check the profile's stations and levels,
 * the dialog's extent, how pipes are drawn, and the writer's rollback when its warnings are
 * declined. They also check the profile placed in the page layout and exported as a PNG picture.
 * He7ProjectFixture supplies the project, host, feature classes and captured output, and each test
 * disposes of it.
 */
using System.Drawing;
using System.IO;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using FOG.GraphControls;
using FOG.GraphControls.Management.ProfileAdapting;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class ProjectProfileTests
    {
        /// <summary>
        /// The profile of a section over two manholes and a pipe of the project, as the profile converter
        /// builds it from the saved section, short of the result curves: the HE7 simulation has no result
        /// manager yet.
        /// </summary>
        private static ILongitudinalProfileDataset TwoManholesAndAPipe(He7ProjectFixture fixture)
        {
            // S2 at (40,30) lies 50 from S1 at (0,0), as in a 3-4-5 triangle, which matches the
            // pipe length set below.
            IFeature upper = fixture.AddManhole("S1", 0, 0, 97);
            IFeature lower = fixture.AddManhole("S2", 40, 30, 95.5);
            IFogElement manholes = fixture.Structure["Manhole"];
            manholes.SetRowValue(upper, "TopLevel", 100.0);
            // Each row is stored after its values are set, so the profile built later reads the
            // new values.
            upper.Store();
            manholes.SetRowValue(lower, "TopLevel", 99.0);
            lower.Store();
            IFeature pipe = fixture.AddPipe("H1", upper, lower);
            IFogElement pipes = fixture.Structure["Pipe"];
            pipes.SetRowValue(pipe, "StructureType", (short)HePipeStructureType.Pipe);
            pipes.SetRowValue(pipe, "Length", 50.0);
            pipes.SetRowValue(pipe, "FromLevel", 97.0);
            pipes.SetRowValue(pipe, "ToLevel", 95.5);
            // The pipe's top, which the manhole tops are checked against, is its level plus its diameter.
            pipes.SetRowValue(pipe, "Diameter", 0.5);
            pipe.Store();
            // The map document holds the layers of the manholes and pipes.
            foreach (string name in new[] { "Manhole", "Pipe" })
            {
                IFogElement element = fixture.Structure[name];
                fixture.Host.Application.MxDocument.FocusMap.AddLayer(new FeatureLayerClass { FeatureClass = element.ESRIFeatureClass, Name = element.LayerName });
            }
            var section = new FOGLongitudinalSectionObject();
            section.Manholes.Add("S1");
            section.Manholes.Add("S2");
            section.Pipes.Add("H1");

            var constructor = new ProfileDatasetConstructor
            {
                CurrentProject = fixture.Project,
                NodesClassDescription = fixture.Structure["Manhole"],
                PipesClassDescription = fixture.Structure["Pipe"],
            };
            // A new, empty dataset is created before the path fills it.
            constructor.CreateNewProfileDataset();
            // The network path is restored from the section's saved manhole and pipe ids.
            IFogNetworkPath path = fixture.Structure.Network.RestoreExistingNetworkPath(
                fixture.Project.GuiConfiguration.ProfileElementsUpdater, section.Manholes, section.Pipes, true);
            constructor.FillContentFromPathSelection(path);
            return constructor.ProfileDatasetObject;
        }

        [Fact]
        public void A_section_over_two_manholes_and_a_pipe_of_the_project_becomes_a_profile_the_dialog_shows()
        {
            using (var fixture = new He7ProjectFixture())
            using (var dialog = new LongitudalProfileDialog { Size = new Size(800, 500) })
            {
                ILongitudinalProfileDataset profile = TwoManholesAndAPipe(fixture);

                Assert.Equal(new[] { "S1", "S2" }, profile.GetManholeIds());
                Assert.Equal(new[] { "H1" }, profile.GetPipeIds());
                // The pipe spans stations 0 to 50, which is its length.
                Assert.Equal(0, profile.Pipes[0].FixUpX, 6);
                Assert.Equal(50, profile.Pipes[0].FixUpNextX, 6);
                // The second manhole's station and bottom level are read only after
                // UpdateAllProfileElements has run.
                profile.UpdateAllProfileElements();
                Assert.Equal(50, profile.Manholes[1].FixUpX, 6);
                Assert.Equal(95.5, profile.Manholes[1].BottomLevel.Value, 6);
                Assert.Equal(97, profile.Pipes[0].FromLevel.Value, 6);

                ((ILongitudalProfileDialog)dialog).CurrentProject = null;
                // The dialog gets the default values of the "fogLP" settings before the profile is
                // loaded.
                var settings = new ProfileDialogSetting("fogLP");
                settings.DiscardAllValuesToDefaults();
                dialog.Settings = settings;
                dialog.LoadData(profile);
                // The extent of the main profile unit must cover stations 0 to 50.
                IDomain2D shown = dialog.CurrentExtents[profile.MainProfileUnit];
                Assert.True(shown.MinX <= 0 && shown.MaxX >= 50, "X " + shown.MinX + ".." + shown.MaxX);
            }
        }
    
        [Fact]
        public void The_profile_draws_a_pipe_of_the_project_upwards_from_its_invert_levels()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IPipeObject pipe = TwoManholesAndAPipe(fixture).Pipes[0];

                Assert.Equal(97, pipe.FromLevelBottom, 6);
                // 97 plus the diameter of 0.5 gives a top of 97.5.
                Assert.Equal(97.5, pipe.FromLevelTop, 6);
            }
        }

        [Fact]
        public void Declining_the_warnings_on_edited_levels_rolls_the_profile_back_and_stores_nothing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                ILongitudinalProfileDataset profile = TwoManholesAndAPipe(fixture);
                // A manhole top below the pipe's top is warned of.
                profile.Manholes[1].ChangedTopLevel = 95.0;

                // At S2 the pipe's top is 95.5 + 0.5 = 96, so the new manhole top of 95 falls
                // below it.
                var output = new StringWriter();
                using (HiddenWindow.TryCreate(fixture.Host.Application, output))
                {
                    // Once the warnings are declined, the writer aborts with
                    // OperationAbortedException.
                    Assert.Throws<FOG.Common.OperationAbortedException>(
                        () => new ProfileDatasetWriter(profile) { CurrentProject = fixture.Project }.WriteToDatabaseWithValidation());
                }

                // The warning text names the manhole S2.
                Assert.Contains("S2", output.ToString());
                // The edited top goes back to 99 in the profile, and the database still holds 99.
                Assert.Equal(99, profile.Manholes[1].ChangedTopLevel.Value, 6);
                Assert.Equal(99, StoredLevel(fixture, "S2", "TopLevel"), 6);
            }
        }

        [Fact]
        public void The_profile_inserted_into_the_layout_shows_in_the_layout_exported_as_a_picture()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Three manholes 50 apart along the x axis with falling levels, joined by two
                // pipes of length 50.
                IFeature m1 = fixture.AddManhole("M1", 0, 0, 100), m2 = fixture.AddManhole("M2", 50, 0, 99.5), m3 = fixture.AddManhole("M3", 100, 0, 99);
                foreach (IFeature pipe in new[] { fixture.AddPipe("P1", m1, m2), fixture.AddPipe("P2", m2, m3) })
                {
                    fixture.Structure["Pipe"].SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    fixture.Structure["Pipe"].SetRowValue(pipe, "Length", 50.0);
                    pipe.Store();
                    // Each pipe and then each manhole is selected on the map, and the profile is
                    // then loaded from that map selection.
                    fixture.Select("Pipe", pipe);
                }
                foreach (IFeature manhole in new[] { m1, m2, m3 }) fixture.Select("Manhole", manhole);
                var document = fixture.Host.Application.MxDocument;
                var layout = (IActiveView)document.PageLayout;

                // Loaded into the profile, inserted into the layout view (no dialog opens), back to the map.
                fixture.Answer("None", dialog => { }, () =>
                {
                    fixture.Extension.ProfileManager.LoadMapSelectionToProfile();
                    document.ActiveView = layout;
                    fixture.Extension.ProfileManager.MirrorProfileToLayoutElement();
                    document.ActiveView = (IActiveView)document.FocusMap;
                });
                // Anything written to the fixture's output counts as a failure and is shown in the
                // message.
                Assert.True(fixture.Output.ToString() == string.Empty, fixture.Output.ToString());

                // The layout exported as a picture of its frame, as the host's export does.
                string file = Path.Combine(fixture.ProjectFolder, "Layout.png");
                IEnvelope frame = new EnvelopeClass();
                // The pixel bounds span the whole export frame, starting at its top left corner.
                frame.PutCoords(0, 0, layout.ExportFrame.right, layout.ExportFrame.bottom);
                new PrintAndExportClass().Export(layout, new ExportPNG { ExportFileName = file, PixelBounds = frame }, 96, false, null);
                IGraphicsContainer elements = layout.GraphicsContainer;
                elements.Reset();
                // The first element in the layout's graphics container is taken as the inserted
                // profile, and its envelope marks the area to inspect.
                IEnvelope place = elements.Next().Geometry.Envelope;
                int left, top, right, bottom, drawn = 0;
                // The envelope's corners are turned into pixel positions with the layout's display
                // transformation, and the picture is read at those positions.
                layout.ScreenDisplay.DisplayTransformation.FromMapPoint(place.UpperLeft, out left, out top);
                layout.ScreenDisplay.DisplayTransformation.FromMapPoint(place.LowerRight, out right, out bottom);
                using (var picture = new Bitmap(file))
                {
                    for (int x = left; x < right; x++)
                        for (int y = top; y < bottom; y++)
                            if (picture.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) drawn++;
                }
                // More than one in twenty pixels of that area must differ from white; for example,
                // a 200 by 100 area needs more than 1000.
                Assert.True(drawn > (right - left) * (bottom - top) / 20, drawn + " pixels drawn of " + (right - left) + "x" + (bottom - top));
            }
        }

        /// <summary>
        /// Reads one field of the manhole with the given ID straight from the feature class.
        /// </summary>
        private static double StoredLevel(He7ProjectFixture fixture, string id, string field)
        {
            IFogElement manholes = fixture.Structure["Manhole"];
            // A null filter returns every manhole, and they are scanned one by one until the ID
            // matches.
            IFeatureCursor cursor = manholes.ESRIFeatureClass.Search(null, false);
            for (IFeature manhole = cursor.NextFeature(); manhole != null; manhole = cursor.NextFeature())
            {
                if ((string)manholes.GetRowValue(manhole, manholes.Fields.IDFieldName) == id)
                    return System.Convert.ToDouble(manholes.GetRowValue(manhole, field));
            }
            // If no manhole has that ID, the test fails.
            throw new Xunit.Sdk.XunitException("No manhole " + id);
        }
    }
}
