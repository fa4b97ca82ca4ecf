/*
 * Collects the settings for a new network pipe: its type, diameter, whether to create connection
 * points and, optionally, its start level, end level and slope. When the user confirms, it writes
 * them into the INewNetworkPathParameters it was given. The constructor fills the fields from the
 * static last-used values, the path's total length and the bottom levels of its first and last
 * manholes. Inside the levels group, the m_lock bitmask decides which two of start level, end
 * level and slope the user holds fixed, and the TextChanged handlers derive the third from those
 * two and the pipe length. OnFormClosing can veto confirmation with a warning, and OnFormClosed
 * copies the values back.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.Network
{
    internal class FOGHystemExtranCreateNetworkPipeDialog : StandardApplicationDialog
    {
        /// <summary>
        /// These statics are shared by every instance, so the next dialog opens with the type and
        /// diameter accepted last; the type is 1-based (combo index + 1) and the diameter is in the
        /// units typed into numDiameter, not meters.
        /// </summary>
        private static short m_lastUsedSewerType = 1;
        private static double m_lastUsedDiameter = 300;

        private readonly INewNetworkPathParameters m_parameters;
        /// <summary>
        /// Bitmask of values the user holds fixed: 1 = start level, 2 = end level, 4 = slope. With
        /// two bits set, the third value is computed: 3 computes slope, 5 computes end level and 6
        /// computes start level.
        /// </summary>
        private int m_lock;
        /// <summary>
        /// Bottom levels of the first and last manholes, kept for the below-manhole warning in
        /// OnFormClosing; a null value skips that end's check.
        /// </summary>
        private double? m_fromManholeBottomLevel;
        private double? m_toManholeBottomLevel;
        /// <summary>
        /// Pipe length along its axis, used as the hypotenuse in the slope math; the constructor
        /// replaces the initializer with TotalLength.
        /// </summary>
        private readonly double m_length = 1;

        public FOGHystemExtranCreateNetworkPipeDialog(IFogProject project, INewNetworkPathParameters parameters)
        {
            InitializeComponent();

            var areaPrecision = FogPrecisionProvider.GetPrecision(project.Structure);
            nmSlope.Precision = nmStartLevel.Precision = nmLength.Precision = nmEndLevel.Precision = areaPrecision;

            m_parameters = parameters;

            numDiameter.Value = m_lastUsedDiameter;
            cmbPipeType.SelectedIndex = m_lastUsedSewerType - 1;
            m_length = m_parameters.TotalLength;

            nmLength.Value = m_length;

            // Start and end are locked before the level fields are filled, so slope is the derived
            // value.
            m_lock |= 1;
            m_lock |= 2;

            chkCreateConnectionPoints.Checked = parameters.CreateConnectionPoints;

            IList<IManholeLevels> levels = m_parameters.ManholeLevelsCollection;

            // With no manholes, both level fields keep their designer default of null.
            if (levels.Count > 0)
            {
                IManholeLevels from = levels[0];
                IManholeLevels to = levels[levels.Count - 1];

                m_fromManholeBottomLevel = from.BottomLevel;

                // A defined manhole bottom wins; otherwise a non-NaN StartLevel from the
                // parameters is used, and if neither exists the field stays empty. The end level
                // below follows the same order.
                if (from.IsBottomLevelDefined())
                {
                    nmStartLevel.Value = m_fromManholeBottomLevel;
                    chbStartLevel.Checked = true;
                }
                else
                {
                    if (!double.IsNaN(m_parameters.StartLevel))
                    {
                        nmStartLevel.Value = m_parameters.StartLevel;
                        chbStartLevel.Checked = true;
                    }
                    else
                    {
                        nmStartLevel.Value = null;
                    }
                }

                m_toManholeBottomLevel = to.BottomLevel;

                if (to.IsBottomLevelDefined())
                {
                    nmEndLevel.Value = m_toManholeBottomLevel;
                    chbEndLevel.Checked = true;
                }
                else
                {
                    if (!double.IsNaN(m_parameters.EndLevel))
                    {
                        nmEndLevel.Value = m_parameters.EndLevel;
                        chbEndLevel.Checked = true;
                    }
                    else
                    {
                        nmEndLevel.Value = null;
                    }
                }
            }

            DialogHelpCode = FogHelpCodes.CreatePipeDialog;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // Only a confirmed close writes back; a cancel leaves the parameters untouched.
            if (DialogResult == DialogResult.OK && m_parameters != null)
            {
                m_parameters.CreateConnectionPoints = chkCreateConnectionPoints.Checked;
                // Combo index 0 maps to type 1, the reverse of the -1 in the constructor.
                m_parameters.Type = (short)(cmbPipeType.SelectedIndex + 1);
                m_lastUsedSewerType = m_parameters.Type;

                // An empty or non-positive diameter becomes NaN and does not update the remembered
                // diameter; a valid 300 is stored as 0.3.
                if (numDiameter.Value != null && numDiameter.DoubleValue > 0)
                {
                    double diameter = numDiameter.DoubleValue;
                    m_lastUsedDiameter = diameter;
                    m_parameters.Diameter = diameter * 0.001; // Conversion to meter
                }
                else
                {
                    m_parameters.Diameter = double.NaN;
                }

                // NaN marks a level as not given: both levels are NaN when the levels group is
                // off, and each is NaN when its own field is empty.
                if (chcLevels.Checked)
                {
                    m_parameters.StartLevel = nmStartLevel.Value != null ? nmStartLevel.DoubleValue : double.NaN;
                    m_parameters.EndLevel = nmEndLevel.Value != null ? nmEndLevel.DoubleValue : double.NaN;
                }
                else
                {
                    m_parameters.StartLevel = double.NaN;
                    m_parameters.EndLevel = double.NaN;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // If another handler has already cancelled the close, no warning is shown.
            if (e.Cancel) { return; }

            if (e.CloseReason == CloseReason.UserClosing && chcLevels.Checked)
            {
                if (DialogResult == DialogResult.OK)
                {
                    // Warns when an entered level lies below the stored bottom of its manhole, for
                    // example a start of 9.5 against a from-manhole bottom of 10; answering No
                    // cancels the close and keeps the dialog open.
                    if ((m_fromManholeBottomLevel != null && m_fromManholeBottomLevel.Value > nmStartLevel.DoubleValue)
                     || (m_toManholeBottomLevel != null && m_toManholeBottomLevel.Value > nmEndLevel.DoubleValue))
                    {
                        if (DialogResult.No == CommonUtils.ShowMessage(this, Resources.WARNING_LEVEL_IS_LOWER_THAN_MANHOLE_LEVEL_SAVE_QUESTION, Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void bttCreate_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so OnFormClosing sees OK and can still veto the
            // close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Adds back the bit of each checked box, so the mask matches the check boxes when the
        /// levels group is switched on.
        /// </summary>
        private void chcLevels_CheckedChanged(object sender, EventArgs e)
        {
            grpLevels.Enabled = chcLevels.Checked;

            if (chbStartLevel.Checked)
            {
                m_lock |= 1;
            }

            if (chbEndLevel.Checked)
            {
                m_lock |= 2;
            }

            if (chbSlope.Checked)
            {
                m_lock |= 4;
            }
        }

        /// <summary>
        /// False while a level handler writes nmSlope, so nmSlope_TextChanged does not turn that
        /// computed slope back into a level.
        /// </summary>
        private bool m_spySlope = true;
        private void nmStartLevel_TextChanged(object sender, EventArgs e)
        {
            m_spySlope = false;

            // With both levels fixed, slope in percent = 100 · drop / horizontal run, where run =
            // sqrt(L² − drop²) because m_length is the sloped length. For example, L 5, start 10
            // and end 7 give drop 3, run 4 and slope 75.
            if (m_lock == 0x3)
            {
                var diff = nmStartLevel.DoubleValue - nmEndLevel.DoubleValue;
                nmSlope.Value = 100 * diff / Math.Sqrt(m_length * m_length - diff * diff);
            }
            else if (m_lock == 0x5)
            {
                // With start and slope fixed, drop = s·L/sqrt(s²+1), where s is the slope as a
                // fraction. For example, slope 75 and L 5 give s 0.75 and drop 0.75·5/1.25 = 3, so
                // a start of 10 gives an end of 7.
                var slope = nmSlope.DoubleValue / 100;
                // Writing nmEndLevel may raise its TextChanged, but with lock 5 that handler
                // matches no case, so the update does not bounce back.
                nmEndLevel.Value = nmStartLevel.DoubleValue - slope * m_length / Math.Sqrt(slope * slope + 1);
            }
            m_spySlope = true;
        }

        private void nmEndLevel_TextChanged(object sender, EventArgs e)
        {
            m_spySlope = false;
            if (m_lock == 0x3)
            {
                var diff = nmStartLevel.DoubleValue - nmEndLevel.DoubleValue;
                nmSlope.Value = 100 * diff / Math.Sqrt(m_length * m_length - diff * diff);
            }
            else if (m_lock == 0x6)
            {
                var slope = nmSlope.DoubleValue / 100;
                nmStartLevel.Value = nmEndLevel.DoubleValue + slope * m_length / Math.Sqrt(slope * slope + 1);
            }
            m_spySlope = true;
        }

        private void nmSlope_TextChanged(object sender, EventArgs e)
        {
            // Reacts only to slope edits not made by the level handlers, recomputing whichever
            // level is not locked.
            if (m_spySlope)
            {
                var slope = nmSlope.DoubleValue / 100;
                if (m_lock == 0x6)
                {
                    nmStartLevel.Value = nmEndLevel.DoubleValue + slope * m_length / Math.Sqrt(slope * slope + 1);
                }
                else if (m_lock == 0x5)
                {
                    nmEndLevel.Value = nmStartLevel.DoubleValue - slope * m_length / Math.Sqrt(slope * slope + 1);
                }
            }
        }

        private void chbStartLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (chbStartLevel.Checked)
            {
                // Locking start again recomputes at once through nmStartLevel_TextChanged;
                // unchecking it frees start, leaving end and slope locked (6).
                m_lock |= 1;
                nmStartLevel_TextChanged(nmStartLevel, EventArgs.Empty);
            }
            else
            {
                m_lock = 0x6;
            }
            nmStartLevel.Editable = chbStartLevel.Checked;
            // SetupControl then checks and disables boxes to match the new mask; its Checked
            // changes can raise these handlers again, which reapply the same bits.
            SetupControl();
        }

        private void chbEndLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (chbEndLevel.Checked)
            {
                // Same pattern for the end level; unchecking it leaves start and slope locked (5).
                m_lock |= 2;
                nmEndLevel_TextChanged(nmEndLevel, EventArgs.Empty);
            }
            else
            {
                m_lock = 0x5;
            }
            nmEndLevel.Editable = chbEndLevel.Checked;
            SetupControl();
        }

        private void chbSlope_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSlope.Checked)
            {
                // Same pattern for the slope; unchecking it leaves both levels locked (3).
                m_lock |= 4;
                nmSlope_TextChanged(nmSlope, EventArgs.Empty);
            }
            else
            {
                m_lock = 0x3;
            }
            nmSlope.Editable = chbSlope.Checked;
            SetupControl();
        }

        /// <summary>
        /// Makes the check boxes mirror m_lock: the box of each set bit is checked and the others
        /// are unchecked. When two bits are set, the remaining box is disabled, so a value can only
        /// be freed by unchecking one of the locked pair.
        /// </summary>
        private void SetupControl()
        {
            switch (m_lock)
            {
                case 0x0:
                    chbStartLevel.Checked = chbEndLevel.Checked = chbSlope.Checked = false;
                    chbStartLevel.Enabled = chbEndLevel.Enabled = chbSlope.Enabled = true;
                    break;
                case 0x1:
                    chbStartLevel.Enabled = chbStartLevel.Checked = true;
                    chbEndLevel.Checked = chbSlope.Checked = false;
                    chbEndLevel.Enabled = chbSlope.Enabled = true;
                    break;
                case 0x2:
                    chbEndLevel.Enabled = chbEndLevel.Checked = true;
                    chbStartLevel.Checked = chbSlope.Checked = false;
                    chbStartLevel.Enabled = chbSlope.Enabled = true;
                    break;
                case 0x3:
                    chbStartLevel.Checked = chbEndLevel.Checked = true;
                    chbStartLevel.Enabled = chbEndLevel.Enabled = true;
                    chbSlope.Enabled = chbSlope.Checked = false;
                    break;
                case 0x4:
                    chbSlope.Enabled = chbSlope.Checked = true;
                    chbStartLevel.Checked = chbEndLevel.Checked = false;
                    chbStartLevel.Enabled = chbEndLevel.Enabled = true;
                    break;
                case 0x5:
                    chbStartLevel.Enabled = chbStartLevel.Checked = chbSlope.Checked = chbSlope.Enabled = true;
                    chbEndLevel.Enabled = chbEndLevel.Checked = false;
                    break;
                case 0x6:
                    chbEndLevel.Enabled = chbEndLevel.Checked = chbSlope.Checked = chbSlope.Enabled = true;
                    chbStartLevel.Enabled = chbStartLevel.Checked = false;
                    break;
            }
        }

        private void FOGHystemExtranCreateNetworkPipeDialog_Load(object sender, EventArgs e)
        {
            // Applies the constructor's mask of 3 to the boxes, which disables the slope box.
            SetupControl();
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The start and end boxes are checked before their CheckedChanged handlers are attached,
        /// so no handler runs here; the three pipe types come from resources in index order 0 to 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGHystemExtranCreateNetworkPipeDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPipeType = new System.Windows.Forms.ComboBox();
            this.chcLevels = new System.Windows.Forms.CheckBox();
            this.grpLevels = new System.Windows.Forms.GroupBox();
            this.chbSlope = new System.Windows.Forms.CheckBox();
            this.chbEndLevel = new System.Windows.Forms.CheckBox();
            this.chbStartLevel = new System.Windows.Forms.CheckBox();
            this.nmLength = new FOG.Common.FogNumericControl(this.components);
            this.nmStartLevel = new FOG.Common.FogNumericControl(this.components);
            this.nmEndLevel = new FOG.Common.FogNumericControl(this.components);
            this.nmSlope = new FOG.Common.FogNumericControl(this.components);
            this.lbllength = new System.Windows.Forms.Label();
            this.lblEndLevel = new System.Windows.Forms.Label();
            this.lblStartLevel = new System.Windows.Forms.Label();
            this.lblSlope = new System.Windows.Forms.Label();
            this.bttCancel = new System.Windows.Forms.Button();
            this.bttCreate = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.numDiameter = new FOG.Common.FogNumericControl(this.components);
            this.lbDiameter = new System.Windows.Forms.Label();
            this.chkCreateConnectionPoints = new System.Windows.Forms.CheckBox();
            this.grpLevels.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbPipeType
            // 
            this.cmbPipeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPipeType.FormattingEnabled = true;
            this.cmbPipeType.Items.AddRange(new object[] {
            resources.GetString("cmbPipeType.Items"),
            resources.GetString("cmbPipeType.Items1"),
            resources.GetString("cmbPipeType.Items2")});
            resources.ApplyResources(this.cmbPipeType, "cmbPipeType");
            this.cmbPipeType.Name = "cmbPipeType";
            // 
            // chcLevels
            // 
            resources.ApplyResources(this.chcLevels, "chcLevels");
            this.chcLevels.Name = "chcLevels";
            this.chcLevels.UseVisualStyleBackColor = true;
            this.chcLevels.CheckedChanged += new System.EventHandler(this.chcLevels_CheckedChanged);
            // 
            // grpLevels
            // 
            this.grpLevels.Controls.Add(this.chbSlope);
            this.grpLevels.Controls.Add(this.chbEndLevel);
            this.grpLevels.Controls.Add(this.chbStartLevel);
            this.grpLevels.Controls.Add(this.nmLength);
            this.grpLevels.Controls.Add(this.nmStartLevel);
            this.grpLevels.Controls.Add(this.nmEndLevel);
            this.grpLevels.Controls.Add(this.nmSlope);
            this.grpLevels.Controls.Add(this.lbllength);
            this.grpLevels.Controls.Add(this.lblEndLevel);
            this.grpLevels.Controls.Add(this.lblStartLevel);
            this.grpLevels.Controls.Add(this.lblSlope);
            resources.ApplyResources(this.grpLevels, "grpLevels");
            this.grpLevels.Name = "grpLevels";
            this.grpLevels.TabStop = false;
            // 
            // chbSlope
            // 
            resources.ApplyResources(this.chbSlope, "chbSlope");
            this.chbSlope.Name = "chbSlope";
            this.chbSlope.UseVisualStyleBackColor = true;
            this.chbSlope.CheckedChanged += new System.EventHandler(this.chbSlope_CheckedChanged);
            // 
            // chbEndLevel
            // 
            resources.ApplyResources(this.chbEndLevel, "chbEndLevel");
            this.chbEndLevel.Checked = true;
            this.chbEndLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbEndLevel.Name = "chbEndLevel";
            this.chbEndLevel.UseVisualStyleBackColor = true;
            this.chbEndLevel.CheckedChanged += new System.EventHandler(this.chbEndLevel_CheckedChanged);
            // 
            // chbStartLevel
            // 
            resources.ApplyResources(this.chbStartLevel, "chbStartLevel");
            this.chbStartLevel.Checked = true;
            this.chbStartLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbStartLevel.Name = "chbStartLevel";
            this.chbStartLevel.UseVisualStyleBackColor = true;
            this.chbStartLevel.CheckedChanged += new System.EventHandler(this.chbStartLevel_CheckedChanged);
            // 
            // nmLength
            // 
            resources.ApplyResources(this.nmLength, "nmLength");
            this.nmLength.Max = ((object)(1000000D));
            this.nmLength.Min = ((object)(-1000000D));
            this.nmLength.Name = "nmLength";
            this.nmLength.Precision = -1;
            this.nmLength.ReadOnly = true;
            this.nmLength.Value = null;
            // 
            // nmStartLevel
            // 
            resources.ApplyResources(this.nmStartLevel, "nmStartLevel");
            this.nmStartLevel.Max = ((object)(1000000D));
            this.nmStartLevel.Min = ((object)(-1000000D));
            this.nmStartLevel.Name = "nmStartLevel";
            this.nmStartLevel.Precision = -1;
            this.nmStartLevel.Value = null;
            this.nmStartLevel.TextChanged += new System.EventHandler(this.nmStartLevel_TextChanged);
            // 
            // nmEndLevel
            // 
            resources.ApplyResources(this.nmEndLevel, "nmEndLevel");
            this.nmEndLevel.Max = ((object)(1000000D));
            this.nmEndLevel.Min = ((object)(-1000000D));
            this.nmEndLevel.Name = "nmEndLevel";
            this.nmEndLevel.Precision = -1;
            this.nmEndLevel.Value = null;
            this.nmEndLevel.TextChanged += new System.EventHandler(this.nmEndLevel_TextChanged);
            // 
            // nmSlope
            // 
            resources.ApplyResources(this.nmSlope, "nmSlope");
            this.nmSlope.Max = ((object)(1000000D));
            this.nmSlope.Min = ((object)(-1000000D));
            this.nmSlope.Name = "nmSlope";
            this.nmSlope.Precision = -1;
            this.nmSlope.ReadOnly = true;
            this.nmSlope.Value = null;
            this.nmSlope.TextChanged += new System.EventHandler(this.nmSlope_TextChanged);
            // 
            // lbllength
            // 
            resources.ApplyResources(this.lbllength, "lbllength");
            this.lbllength.Name = "lbllength";
            // 
            // lblEndLevel
            // 
            resources.ApplyResources(this.lblEndLevel, "lblEndLevel");
            this.lblEndLevel.Name = "lblEndLevel";
            // 
            // lblStartLevel
            // 
            resources.ApplyResources(this.lblStartLevel, "lblStartLevel");
            this.lblStartLevel.Name = "lblStartLevel";
            // 
            // lblSlope
            // 
            resources.ApplyResources(this.lblSlope, "lblSlope");
            this.lblSlope.Name = "lblSlope";
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            this.bttCancel.Click += new System.EventHandler(this.bttCancel_Click);
            // 
            // bttCreate
            // 
            resources.ApplyResources(this.bttCreate, "bttCreate");
            this.bttCreate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttCreate.Name = "bttCreate";
            this.bttCreate.UseVisualStyleBackColor = true;
            this.bttCreate.Click += new System.EventHandler(this.bttCreate_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // numDiameter
            // 
            resources.ApplyResources(this.numDiameter, "numDiameter");
            this.numDiameter.Max = ((object)(1000000D));
            this.numDiameter.Min = ((object)(-1000000D));
            this.numDiameter.Name = "numDiameter";
            this.numDiameter.Precision = 0;
            this.numDiameter.Value = null;
            // 
            // lbDiameter
            // 
            resources.ApplyResources(this.lbDiameter, "lbDiameter");
            this.lbDiameter.Name = "lbDiameter";
            // 
            // chkCreateConnectionPoints
            // 
            resources.ApplyResources(this.chkCreateConnectionPoints, "chkCreateConnectionPoints");
            this.chkCreateConnectionPoints.Checked = true;
            this.chkCreateConnectionPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateConnectionPoints.Name = "chkCreateConnectionPoints";
            this.chkCreateConnectionPoints.UseVisualStyleBackColor = true;
            // 
            // FOGHystemExtranCreateNetworkPipeDialog
            // 
            this.AcceptButton = this.bttCreate;
            this.CancelButton = this.bttCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkCreateConnectionPoints);
            this.Controls.Add(this.lbDiameter);
            this.Controls.Add(this.numDiameter);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbPipeType);
            this.Controls.Add(this.chcLevels);
            this.Controls.Add(this.grpLevels);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.bttCreate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FOGHystemExtranCreateNetworkPipeDialog";
            this.Load += new System.EventHandler(this.FOGHystemExtranCreateNetworkPipeDialog_Load);
            this.grpLevels.ResumeLayout(false);
            this.grpLevels.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private ComboBox cmbPipeType;
        private CheckBox chcLevels;
        private GroupBox grpLevels;
        private Button bttCancel;
        private Button bttCreate;
        /// <summary>
        /// Read-only display of the path's total length.
        /// </summary>
        private FogNumericControl nmLength;
        private FogNumericControl nmStartLevel;
        private FogNumericControl nmEndLevel;
        private FogNumericControl nmSlope;
        private Label lbllength;
        private Label lblEndLevel;
        private Label lblStartLevel;
        private Label lblSlope;
        private CheckBox chbSlope;
        private CheckBox chbEndLevel;
        private CheckBox chbStartLevel;
        private Button btnHelp;
        private FogNumericControl numDiameter;
        private Label lbDiameter;
        private CheckBox chkCreateConnectionPoints;
        /// <summary>
        /// Container created in InitializeComponent and passed to each FogNumericControl; Dispose
        /// disposes it.
        /// </summary>
        private IContainer components;
    }
}
