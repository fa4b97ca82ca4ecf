/*
 * Tests drive the longitudinal profile dialog, its options dialog, the profile manager and the
 * profile dataset with no project open. Most tests load a small dataset of two manholes and one
 * pipe, zoom to the whole of it, and draw it either into a bitmap or into an ArcGIS page layout.
 * They then check the shown extents, the coloured pixels or the graphic elements produced. Each
 * dialog gets "fogLP" settings reset to their defaults, so stored options cannot change the
 * results. The static BaseSetting.CurrentEngine is set in one test and is shared state across
 * tests.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.GraphControls;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.Settings;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.GraphControls.Controls.Layout;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using Xunit;

namespace FOG.Tests.GraphControls
{
    public class LongitudinalProfileTests
    {
        /// <summary>
        /// Builds the dataset used by most tests. S1 sits at x 0 with top 100 and bottom 97. S2
        /// sits at x 50 with top 99 and bottom 95.5. Pipe H1 runs 50 long from S1 to S2 and falls
        /// from 97 to 95.5.
        /// </summary>
        private static LongitudinalProfileDataset TwoManholesAndAPipe()
        {
            var dataset = new LongitudinalProfileDataset();
            var upper = new ManholeObject(1, "S1") { TopLevel = 100, BottomLevel = 97, FixUpX = 0 };
            var lower = new ManholeObject(2, "S2") { TopLevel = 99, BottomLevel = 95.5, FixUpX = 50 };
            var pipe = new PipeObject(1, "H1")
            {
                FromManholeID = "S1", ToManholeID = "S2", Length = 50, FixUpX = 0, Height = 0.3, FromLevel = 97, ToLevel = 95.5,
            };
            dataset.Manholes.Add(upper);
            dataset.Manholes.Add(lower);
            dataset.Pipes.Add(pipe);
            // Called once all three objects have been added.
            dataset.UpdateAllProfileElements();
            return dataset;
        }

        [Fact]
        public void The_profile_dialog_shows_a_loaded_profile_whole_and_draws_it_for_the_layout()
        {
            using (var dialog = new LongitudalProfileDialog { Size = new Size(800, 500) })
            using (var bitmap = new Bitmap(600, 400))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // No project open: the dialog draws with the standard drawers.
                ((ILongitudalProfileDialog)dialog).CurrentProject = null;
                var settings = new ProfileDialogSetting("fogLP");
                settings.DiscardAllValuesToDefaults();
                dialog.Settings = settings;
                dialog.LoadData(TwoManholesAndAPipe());
                dialog.ZoomAll();

                // After ZoomAll, the main profile unit's extent must cover x 0..50 and y
                // 95.5..100, the full span of the manholes and the pipe.
                IDomain2D shown = dialog.CurrentExtents[dialog.ProfileDataset.MainProfileUnit];
                Assert.True(shown.MinX <= 0 && shown.MaxX >= 50, "X " + shown.MinX + ".." + shown.MaxX);
                Assert.True(shown.MinY <= 95.5 && shown.MaxY >= 100, "Y " + shown.MinY + ".." + shown.MaxY);

                dialog.DrawToCustomRectangle(graphics, new Rectangle(0, 0, 600, 400), false);
                // Samples every third pixel in both directions, about 200 × 134 points, and counts
                // the ones that are not white.
                int drawn = 0;
                for (int x = 0; x < 600; x += 3)
                    for (int y = 0; y < 400; y += 3)
                        if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            drawn++;
                // More than 100 such samples means the profile was really drawn into the
                // rectangle.
                Assert.True(drawn > 100, drawn + " pixels drawn");
            }
        }
    
        [Fact]
        public void A_pipe_curve_is_drawn_on_over_the_manhole_at_the_start_of_the_profile()
        {
            using (var dialog = new LongitudalProfileDialog { Size = new Size(800, 500) })
            using (var bitmap = new Bitmap(600, 400))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // No project open: the profile manager sets the engine so.
                BaseSetting.CurrentEngine = ProjectTypes.Unknown;
                ((ILongitudalProfileDialog)dialog).CurrentProject = null;
                // The pipe line is set to lime and the Flow curve to magenta so the two can be
                // told apart in the bitmap.
                var settings = new ProfileDialogSetting("fogLP");
                settings.DiscardAllValuesToDefaults();
                IFogContentPresentationSettings content = settings.ControlSettings.WorkArea.ContentPresentationSettings;
                content.Pipe.Line.Color = Color.Lime;
                ((CurveSetSetting)content.CurveLegend.CurveSet).AddCurve("Flow", "Flow", true, ProjectTypes.Unknown);
                content.CurveLegend.CurveSet.GetCurve("Flow").Line.Color = Color.Magenta;
                dialog.Settings = settings;
                LongitudinalProfileDataset profile = TwoManholesAndAPipe();
                // Gives pipe H1 a Flow result of 98.5, which is what the magenta curve draws.
                profile.ResultElementSet.AddNewPipeCurveResultElement("Flow", "Flow", profile.MainProfileUnit).AddResultValue("H1", 98.5);
                dialog.LoadData(profile);
                dialog.ZoomAll();

                dialog.DrawToCustomRectangle(graphics, new Rectangle(0, 0, 600, 400), false);

                // Scans columns from left to right and returns the first column holding the
                // colour, or -1 if the colour is absent.
                int FirstX(Color colour)
                {
                    for (int x = 0; x < 600; x++)
                        for (int y = 0; y < 400; y++)
                            if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
                                return x;
                    return -1;
                }
                // The pipe starts at the manhole's right side; the curve goes on over the manhole.
                Assert.True(FirstX(Color.Magenta) < FirstX(Color.Lime) - 2, FirstX(Color.Magenta) + " " + FirstX(Color.Lime));
            }
        }

        /// <summary>
        /// Opens a dialog with no data (LoadData(null)), zooms to all and returns the extent of the
        /// main profile unit. The dialog is disposed before the caller uses that extent.
        /// </summary>
        private static IDomain2D EmptyProfileShown()
        {
            using (var dialog = new LongitudalProfileDialog { Size = new Size(800, 500) })
            {
                ((ILongitudalProfileDialog)dialog).CurrentProject = null;
                var settings = new ProfileDialogSetting("fogLP");
                settings.DiscardAllValuesToDefaults();
                dialog.Settings = settings;
                dialog.LoadData(null);
                dialog.ZoomAll();
                return dialog.CurrentExtents[dialog.ProfileDataset.MainProfileUnit];
            }
        }

        [Fact]
        public void Every_profile_dialog_shows_an_empty_profile_over_the_same_extent()
        {
            IDomain2D first = EmptyProfileShown();
            IDomain2D second = EmptyProfileShown();

            // Only the x range is compared, to 6 decimals.
            Assert.Equal(first.MinX, second.MinX, 6);
            Assert.Equal(first.MaxX, second.MaxX, 6);
        }

        /// <summary>
        /// The form must hold exactly one TableLayoutPanel, or Single throws. Inside it, a labelled
        /// field is the control that follows its Label. The loop stops one before the last control
        /// so that i + 1 stays in range. The cast throws if the following control is not of type T.
        /// </summary>
        private static T FieldAfter<T>(Control form, string caption) where T : Control
        {
            Control fields = form.Controls.OfType<TableLayoutPanel>().Single();
            for (int i = 0; i < fields.Controls.Count - 1; i++)
                if (fields.Controls[i] is Label && fields.Controls[i].Text == caption)
                    return (T)fields.Controls[i + 1];
            // A check box carries its caption itself.
            return fields.Controls.OfType<T>().FirstOrDefault(c => c.Text == caption) ?? throw new Xunit.Sdk.XunitException("No field " + caption);
        }

        [Fact]
        public void The_profile_options_dialog_writes_the_options_on_ok_and_tells_which_group_changed()
        {
            var settings = new ProfileDialogSetting("fogLP");
            settings.DiscardAllValuesToDefaults();
            // The current default is read first, so the test flips it whatever that default is.
            bool table = settings.ControlSettings.WorkArea.TableArea.IsDrawTable.Value;
            OnProfileSettingsChangedArgs told = null;

            using (var dialog = new ProfileOptionsDialog { Settings = settings })
            {
                // Records the arguments raised when the options are applied.
                dialog.OnChangeOptions += args => told = args;
                dialog.Show();
                FieldAfter<CheckBox>(dialog, "Table").Checked = !table;
                // OK is the one button with that caption in the dialog's single FlowLayoutPanel.
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                dialog.Close();
            }

            Assert.Equal(!table, settings.ControlSettings.WorkArea.TableArea.IsDrawTable.Value);
            Assert.NotNull(told);
            // Only the table flag was changed, so only the basic options group is reported as
            // changed.
            Assert.True(told.AreBasicOptionsChanged);
            Assert.False(told.IsZoomOptionsChanged);
            Assert.False(told.IsLayoutSynchronizationOptionsChanged);
        }

        [Fact]
        public void Zooming_the_map_to_the_profile_before_any_profile_was_loaded_is_refused()
        {
            // A fresh manager has no current profile, so zooming the map throws
            // NoCurrentProfileException.
            Assert.Throws<NoCurrentProfileException>(() => new ProfileManager().ZoomMapToCurrentLongitudinalSection());
        }

        [Fact]
        public void Levels_edited_in_the_profile_are_listed_for_writing_until_accepted_or_declined()
        {
            LongitudinalProfileDataset dataset = TwoManholesAndAPipe();
            IManholeObject lower = dataset.Manholes[1];

            // Setting a changed level on S2 marks the dataset as changed. It lists only that
            // manhole's id and no pipe ids.
            lower.ChangedBottomLevel = 95.2;
            Assert.True(dataset.ContainsChangedElements);
            Assert.Equal(new[] { "S2" }, dataset.GetIdsForChangedManholes());
            Assert.Empty(dataset.GetIdsForChangedPipes());
            // Declining discards the pending 95.2: the bottom level stays 95.5 and the list of
            // changed ids empties.
            dataset.DeclineChanges();
            Assert.Equal(95.5, lower.BottomLevel);
            Assert.Empty(dataset.GetIdsForChangedManholes());

            lower.ChangedBottomLevel = 95.2;
            // Accepting makes 95.2 the real bottom level and clears the changed flag.
            dataset.AcceptChanges();
            Assert.Equal(95.2, lower.BottomLevel);
            Assert.False(dataset.ContainsChangedElements);
        }

        [Fact]
        public void A_profile_converted_to_graphics_becomes_one_group_of_elements_within_its_place_in_the_layout()
        {
            using (var dialog = new LongitudalProfileDialog { Size = new Size(800, 500) })
            {
                ((ILongitudalProfileDialog)dialog).CurrentProject = null;
                var settings = new ProfileDialogSetting("fogLP");
                settings.DiscardAllValuesToDefaults();
                dialog.Settings = settings;
                dialog.LoadData(TwoManholesAndAPipe());
                dialog.ZoomAll();
                var layout = new PageLayoutClass();
                IEnvelope place = new EnvelopeClass();
                // The target place on the page runs from (1, 1) to (7, 3) in page units.
                place.PutCoords(1, 1, 7, 3);
                IDisplay display = ((IActiveView)layout).ScreenDisplay;
                int left, top, right, bottom;
                // The upper-left and lower-right corners are turned into device pixels, so the
                // drawing rectangle covers exactly the same place on screen.
                display.DisplayTransformation.FromMapPoint(place.UpperLeft, out left, out top);
                display.DisplayTransformation.FromMapPoint(place.LowerRight, out right, out bottom);

                using (var drawer = new SimpleEsriDisplayConstructorDrawer(display, place)
                       { GraphicsContainer = layout, GraphicConstructionSettings = new ConvertToGraphicsSettings { GroupGraphicsElements = true } })
                {
                    dialog.DrawToCustomRectangle(drawer, Rectangle.FromLTRB(left, top, right, bottom));
                }

                IGraphicsContainer container = layout;
                container.Reset();
                // GroupGraphicsElements puts everything into a single group element, so the
                // container holds that one element and nothing after it.
                var group = Assert.IsAssignableFrom<IGroupElement>(container.Next());
                Assert.Null(container.Next());
                Assert.True(group.ElementCount > 10, group.ElementCount + " elements");
                IEnvelope bounds = new EnvelopeClass();
                ((IElement)group).QueryBounds(display, bounds);
                // The group's bounds must stay within the place from (1, 1) to (7, 3), with a
                // tolerance of 1e-6 for rounding.
                Assert.True(bounds.XMin >= 1 - 1e-6 && bounds.XMax <= 7 + 1e-6 && bounds.YMin >= 1 - 1e-6 && bounds.YMax <= 3 + 1e-6,
                            bounds.XMin + "," + bounds.YMin + " - " + bounds.XMax + "," + bounds.YMax);
            }
        }
    }
}
