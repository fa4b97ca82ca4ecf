/*
 * Event handlers, public properties and helpers for the result-loading dialog. m_controlList holds
 * one value/color row per class break, and UpdateControl keeps it sorted ascending and redraws it
 * into panel1 after each add, remove, reset or value edit. The color-ramp button, LegendMapping
 * and the add button all depend on that order, because they read the first and last rows as the
 * smallest and largest breaks. ValidateValues gates OK and also runs live whenever the cell size
 * or the selected result changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    partial class LoadResultShapefileForm
    {
        #region Standard controls
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The dialog stays open while validation fails, and the error provider marks the
            // offending fields.
            if (ValidateValues())
            {
                DialogResult = DialogResult.OK;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ValueColorPairControl control = new ValueColorPairControl();
            // The list is kept sorted, so the last row holds the largest break; with defaults
            // ending at 1 the new row gets 2, and on an empty list it starts at 0.
            control.ClassBreak = m_controlList.Count < 1 ? 0d : m_controlList.ElementAt(m_controlList.Count - 1).ClassBreak + 1d;
            AddToControlList(control);
            UpdateControl();
        }
        private void btnCreateColorRamp_Click(object sender, EventArgs e)
        {
            // A ramp needs two end colors, so with fewer than two rows nothing changes.
            if (m_controlList.Count < 2)
            {
                return;
            }

            // The colors of the lowest and highest rows become the ramp ends, and every row in
            // between is recolored.
            IColor firstColor = Convert(m_controlList.ElementAt(0).SymbolColor);
            IColor secondColor = Convert(m_controlList.ElementAt(m_controlList.Count - 1).SymbolColor);

            esriColorRampAlgorithm colorRampAlgorithm;
            // Indices 0 and 1 follow the order of the items added in the constructor (HSV, CIE
            // Lab), and any other index, including -1, falls back to LabLCh.
            switch (cbColorRampAlgorithm.SelectedIndex)
            {
                case 0:
                    colorRampAlgorithm = esriColorRampAlgorithm.esriHSVAlgorithm;
                    break;
                case 1:
                    colorRampAlgorithm = esriColorRampAlgorithm.esriCIELabAlgorithm;
                    break;
                default:
                    colorRampAlgorithm = esriColorRampAlgorithm.esriLabLChAlgorithm;
                    break;
            }

            // The ramp is built with exactly one color per row, so the loop below takes one color
            // per control in sorted order.
            IEnumColors enumColors = GraphicalUtils.GetColorRamp(m_controlList.Count, firstColor, secondColor, colorRampAlgorithm).Colors;
            enumColors.Reset();

            foreach (ValueColorPairControl control in m_controlList)
            {
                control.SymbolColor = Convert(enumColors.Next());
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            InitializeControlListWithDefaults();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// This is the id of the selected 2D result, which is empty or null when nothing is
        /// selected; ValidateValues rejects that case.
        /// </summary>
        public string ResultDirectory
        {
            get
            {
                return cmbResult.SelectedId;
            }
        }
        public ClassBreakColorMapping LegendMapping
        {
            get
            {
                // A fresh mapping is built from the current rows on every read, and it is null
                // when the list is empty.
                return CreateClassBreakColorMapping();
            }
        }

        public bool OutlineEnabled
        {
            get { return chkDrawOutline.Checked; }
        }

        public bool LoadMaxWaterlevelRaster
        {
            get { return chkRasterMax.Checked; }
        }

        public bool LoadTimestepWaterlevelRasters
        {
            get { return chkRasterTimestep.Checked; }
        }

        public bool InterpolateRaster
        {
            get { return chkRasterInterpolation.Checked; }
        }

        public double RasterCellSize
        {
            get { return numCellSize.DoubleValue; }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// This discards the current rows and rebuilds the six default breaks, pairing each with
        /// the color at the same index, so both default lists must have the same length.
        /// </summary>
        private void InitializeControlListWithDefaults()
        {
            IList<IColor> colors = GetDefaultColors();
            IList<double> breaks = GetDefaultClassBreaks();
            m_controlList.Clear();
            for (int i = 0; i < breaks.Count; i++)
            {
                AddToControlList(
                    new ValueColorPairControl()
                    {
                        ClassBreak = breaks[i],
                        SymbolColor = Convert(colors[i])
                    });
            }
            UpdateControl();
        }

        private static IList<double> GetDefaultClassBreaks()
        {
            return new List<double>()
            {
                0.001d,
                0.02d,
                0.1d,
                0.3d,
                0.6d,
                1d
            };
        }

        /// <summary>
        /// Returns six colors to match the six default breaks: four CIE Lab steps from light blue
        /// to blue, followed by purple and red for the two deepest classes.
        /// </summary>
        private static IList<IColor> GetDefaultColors()
        {
            RgbColor lightBlue = new RgbColorClass { Red = 202, Green = 225, Blue = 255 };
            RgbColor blue = new RgbColorClass { Red = 0, Green = 0, Blue = 255 };
            IEnumColors colors = GraphicalUtils.GetColorRamp(4, lightBlue, blue, esriColorRampAlgorithm.esriCIELabAlgorithm).Colors;
            colors.Reset();
            IList<IColor> result = new List<IColor>();
            for (int i = 0; i < 4; i++)
            {
                result.Add(colors.Next());
            }
            RgbColor purple = new RgbColorClass { Red = 148, Green = 0, Blue = 211 };
            RgbColor red = new RgbColorClass { Red = 255, Green = 0, Blue = 0 };
            result.Add(purple);
            result.Add(red);
            return result;
        }

        private bool ValidateValues()
        {
            bool valuesAreValid = true;
            // Clearing first removes markers left by an earlier run, so only the current problems
            // show.
            errorProvider1.Clear();

            double minAllowedSize = (double)numCellSize.Min;
            // The cell size matters only if some raster is being loaded; otherwise any value
            // passes. The minimum comes from the control, which the constructor sets to 0.01.
            if ((LoadMaxWaterlevelRaster || LoadTimestepWaterlevelRasters)
                && RasterCellSize < minAllowedSize)
            {
                errorProvider1.SetError(numCellSize,
                    string.Format(Resources.CELL_SIZE_BELOW_ALLOWED_VALUE_TEMPLATE, minAllowedSize));
                valuesAreValid = false;
            }

            // Both checks always run, so the cell size and the result selection can be flagged at
            // the same time.
            if (string.IsNullOrEmpty(cmbResult.SelectedId))
            {
                errorProvider1.SetError(cmbResult, Resources.NO_2D_RESULT_AVAILABLE);
                valuesAreValid = false;
            }

            return valuesAreValid;
        }

        /// <summary>
        /// Sorts rows ascending by class break, and equal breaks compare as 0.
        /// </summary>
        private static int CompareValueColorPairControls(ValueColorPairControl control1, ValueColorPairControl control2)
        {
            if (control1.ClassBreak == control2.ClassBreak)
            {
                return 0;
            }
            else
            {
                return (control1.ClassBreak > control2.ClassBreak) ? 1 : -1;
            }
        }

        private Color Convert(IColor esriColor)
        {
            // The packed RGB value is copied into an RgbColor so its separate channels can be
            // read; the resulting System color is fully opaque.
            RgbColor col = new RgbColorClass { RGB = esriColor.RGB };
            return Color.FromArgb(col.Red, col.Green, col.Blue);
        }

        private IColor Convert(Color systemColor)
        {
            RgbColor col = new RgbColorClass();
            col.Red = systemColor.R;
            col.Green = systemColor.G;
            col.Blue = systemColor.B;
            return col;
        }

        /// <summary>
        /// Hooking Leave on the numeric field means that editing a break re-sorts and redraws the
        /// rows once focus moves away.
        /// </summary>
        private void AddToControlList(ValueColorPairControl control)
        {
            control.btnRemove.MouseClick += new MouseEventHandler(ButtonRemoveEventHandler);
            control.numValue.Leave += new EventHandler(NumericFieldEventHandler);
            m_controlList.Add(control);
        }

        internal void ButtonRemoveEventHandler(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                Button button = sender as Button;
                // The handlers are detached before the row is dropped from the list, so the
                // removed control no longer calls back into this form.
                button.MouseClick -= new MouseEventHandler(ButtonRemoveEventHandler);

                if (button.Parent is ValueColorPairControl)
                {
                    ValueColorPairControl control = button.Parent as ValueColorPairControl;
                    control.numValue.Leave -= new EventHandler(NumericFieldEventHandler);
                    m_controlList.Remove(control);
                }
            }
            // Runs even when the sender is not a row's button, so the panel is always redrawn from
            // the list.
            UpdateControl();
        }

        internal void NumericFieldEventHandler(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void UpdateControl()
        {
            int yOffset = 0;
            // Sorting here is what keeps m_controlList ordered for every other method that reads
            // its first or last element.
            m_controlList.Sort(CompareValueColorPairControls);
            panel1.Controls.Clear();
            foreach (ValueColorPairControl control in m_controlList)
            {
                // The rows are stacked from y = 0 at x = 3, with a 1-pixel gap between them.
                control.Location = new Point(3, yOffset);
                panel1.Controls.Add(control);
                yOffset += control.Height + 1;
            }
        }

        private ClassBreakColorMapping CreateClassBreakColorMapping()
        {
            if (m_controlList.Count < 1)
            {
                return null;
            }

            // Each relation pairs a row's color with the next row's break as its upper bound. With
            // the defaults this gives a minimum of 0.001, then (0.02, color0), (0.1, color1) and
            // so on up to (1, color4).
            ClassBreakColorMapping result = new ClassBreakColorMapping { MinimumBreak = m_controlList.ElementAt(0).ClassBreak };
            for (int i = 0; i < m_controlList.Count - 1; i++)
            {
                result.Relation.Add(
                    new ClassBreakColorRelation
                    {
                        ClassBreak = m_controlList.ElementAt(i + 1).ClassBreak,
                        Color = Convert(m_controlList.ElementAt(i).SymbolColor)
                    });
            }

            // The top row's color covers everything from its break up to a fixed bound of 10000,
            // so every row yields exactly one relation.
            result.Relation.Add(
                    new ClassBreakColorRelation
                    {
                        ClassBreak = 10000d,
                        Color = Convert(m_controlList.ElementAt(m_controlList.Count - 1).SymbolColor)
                    });

            return result;
        }
        #endregion

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void chkRasterMax_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRasterSettingsEnabledState();
        }

        private void chkRasterTimestep_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRasterSettingsEnabledState();
        }

        private void UpdateRasterSettingsEnabledState()
        {
            // The cell-size settings are editable only while at least one raster option is
            // checked.
            gbRasterProperties.Enabled = chkRasterMax.Checked || chkRasterTimestep.Checked;
            if (!gbRasterProperties.Enabled)
            {
                // Turning both raster options off resets the cell size to the default.
                numCellSize.Value = DEFAULT_CELL_SIZE;
            }
        }

        private void numCellSize_TextChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }

        private void cmbResult_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateValues();
        }
    }
}
