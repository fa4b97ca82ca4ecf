/*
 * Edits the list of 2D simulation items in a parameter set and starts a 2D simulation for the
 * selected item. The constructor binds each editor control to one item property through a read
 * lambda (item to control) and a write lambda (control to item). The nested mediator reacts to
 * item and property changes by rebuilding the model and rain series lists and running
 * ValidateControl. UpdateExtranParameterSetValues copies the chosen Extran item's Hystem set,
 * group and start and end times into cached fields. ValidateControl, the simulation button and the
 * transfer buttons read those fields, so the cache must be refreshed before they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Project.HystemExtran7.FOG2DTools.Simulation;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.Simulation;
using FOG.Project.ExportImport;
using Google.Protobuf;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D
{
    public class He7Simulation2DControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        /// <summary>
        /// Created in the constructor before any binding is set up; it owns the list mediator and
        /// the item control mediator assigned right after it.
        /// </summary>
        private readonly He7Simulation2DControlMediator m_mediator;
        /// <summary>
        /// Cached from the selected Extran item; null when no Extran set is chosen or the item has
        /// no Hystem set.
        /// </summary>
        private string m_hystemParameterSet;
        private string m_extranGroup;
        /// <summary>
        /// DateTime.MinValue stands for "unknown" here and in m_extranEndTime, both when nothing is
        /// selected and when the Extran item has no time.
        /// </summary>
        private DateTime m_extranStartTime;
        private DateTime m_extranEndTime;
        private readonly ErrorProvider m_errorProvider;

        private IContainer components;
        private Panel pnlListToolbar;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private ListBox lbItems;
        private ImageList imageList;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox txtResultDirectory;
        private Label labelExtranParameterSet;
        private DateTimePicker dtSimulationStart;
        private FOGTextControl textBoxName;
        private Label label4;
        private Button buttonSimulation;
        private Label label5;
        private FogIdEnumerationComboBox cmbExtranParameterSet;
        private CheckBox chkStart2DLater;
        private Button btnTakeStartFromExtran;
        private Panel panelStart2DSimulationLater;
        private Label label6;
        private FOGTextControl txtHystemParameterSet;
        private Label label8;
        private Label label7;
        private DateTimePicker dtExtranSimulationEnd;
        private DateTimePicker dtExtranSimulationStart;
        private GroupBox groupBoxExtran;
        private ToolTip toolTip;
        private Fog2DItemSelectionContol cmbModelName;
        private Label label1;
        private DateTimePicker dtOutputTimestep;
        private CheckBox chkOutputTimestepsActive;
        private Label lblOutputInterval;
        private Button btnCopy;
        private TextBox txtComment;
        private Label label9;
        private Fog2DItemSelectionContol cmbRainSeriesName;
        private CheckBox chkOutputVelocities;
        private CheckBox chkTimestepOutputVelocities;
        private Panel pnlTimestepOutputVelocities;
        private GroupBox gbTimestepOutput;
        private FogNumericControl numMinimumWaterlevel;
        private TabControl tabControl1;
        private TabPage tpSimulation;
        private TabPage tpResults;
        private Button btnTransferFromSimulation;
        private DateTimePicker dtReportEnd;
        private DateTimePicker dtReportStart;
        private CheckBox chkRelativeElevationAtOutlets;

        /// <summary>
        /// The lambdas below capture the structure argument, while the other methods use the
        /// Structure property.
        /// </summary>
        public He7Simulation2DControl(IFogStructure structure)
        {
            InitializeComponent();
            m_errorProvider = new ErrorProvider();
            m_mediator = new He7Simulation2DControlMediator(this);
            // The list mediator wires the add, delete, rename and copy buttons to lbItems; new
            // names are requested with the INPUT_NEW_ITEM_NAME prompt.
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Simulation2D>
                                          {
                                              AddButton = btnAdd,
                                              DeleteButton = btnDelete,
                                              RenameButton = btnRename,
                                              CopyButton = btnCopy,
                                              ItemsList = lbItems,
                                              NameManipulationStrategy =
                                                  new SimpleItemNameManipulationStrategy<IHe7Simulation2D>()
                                                      {
                                                          NewNameDialogText =
                                                              Properties.Resources.INPUT_NEW_ITEM_NAME
                                                      }
                                          };

      var itemMediator = new FogDataItemControlMediator<IHe7Simulation2D>();
      m_mediator.ItemControlsMediator = itemMediator;
      itemMediator.BindTextBoxToProperty(textBoxName,
        (box, item) => box.Text = item.Name,
        (box, item) => item.Name = box.Text);
      itemMediator.BindKeyValueComboboxToProperty(cmbModelName,
          (combo, item) =>
          {
            // When the stored model name is not in the list yet and is not empty, the combo is
            // rebuilt with that name as an extra entry so the stored value can be shown; an empty
            // name leaves the combo unchanged.
            if (cmbModelName.Contains(item.Model2DName))
            {
              combo.SelectItemByValue(item.Model2DName);
            }
            else
            {
              if (!string.IsNullOrEmpty(item.Model2DName))
              {
                cmbModelName.Initialize(structure.Project, item.Model2DName);
              }
            }
          },
          (combo, item) => item.Model2DName = (string)combo.GetSelectedValue());

      itemMediator.BindKeyValueComboboxToProperty(cmbRainSeriesName,
          (combo, item) =>
          {
            // Same handling as the model combo: an unknown, non-empty rain series name is added to
            // the list by reinitializing the combo.
            if (cmbRainSeriesName.Contains(item.RainSeriesName))
            {
              combo.SelectItemByValue(item.RainSeriesName);
            }
            else
            {
              if (!string.IsNullOrEmpty(item.RainSeriesName))
              {
                cmbRainSeriesName.Initialize(structure.Project, item.RainSeriesName);
              }
            }
          },
          (combo, item) => item.RainSeriesName = (string)combo.GetSelectedValue());

      itemMediator.BindTextBoxToProperty(txtResultDirectory,
        (box, item) => box.Text = item.Result2DDirectory,
        (box, item) => item.Result2DDirectory = box.Text);

      itemMediator.BindTextBoxToProperty(txtComment,
        (box, item) => box.Text = item.Comment,
        (box, item) => item.Comment = box.Text);

      // The control's value is cast to a nullable double, so an empty numeric field stores null,
      // which ValidateRange then rejects.
      itemMediator.BindNumericControlToProperty(numMinimumWaterlevel,
        (numctr, item) => numctr.Value = item.MinimumWaterlevel,
        (numctr, item) => item.MinimumWaterlevel = (double?)numctr.Value);

      // Both directions call DisplayExtranInformation, so the cached Extran fields and the
      // read-only Extran display are refreshed whenever an item is shown or a different Extran set
      // is picked.
      itemMediator.BindKeyValueComboboxToProperty(cmbExtranParameterSet,
                                                  (combo, item) =>
                                                      {
                                                          combo.SelectItemByValue(item.ExtranParameterSet);
                                                          DisplayExtranInformation();
                                                      },
                                                  (combo, item) =>
                                                      {
                                                          item.ExtranParameterSet = (string)combo.GetSelectedValue();
                                                          DisplayExtranInformation();
                                                      });
      // An item without a start time shows DateTimeNowMinutePrecision; the value is written back
      // to the item only when the picker reports a change.
      itemMediator.BindDateTimeControlToProperty(dtSimulationStart,
                                                 (picker, item) =>
                                                     picker.Value = item.SimulationStart ?? DateTimeNowMinutePrecision,
                                                 (picker, item) =>
                                                     item.SimulationStart = picker.Value);

      // Nullable flags are shown as unchecked when null; writing back always stores a definite
      // true or false.
      itemMediator.BindCheckBoxToProperty(chkStart2DLater,
                                          (checkBox, item) => checkBox.Checked = item.Start2DLater.GetValueOrDefault(),
                                          (checkBox, item) => item.Start2DLater = checkBox.Checked);
      itemMediator.BindCheckBoxToProperty(chkOutputTimestepsActive,
                                          (checkBox, item) =>
                                          checkBox.Checked = item.OutputTimestepsActive.GetValueOrDefault(),
                                          (checkBox, item) =>
                                          item.OutputTimestepsActive = checkBox.Checked);

      // Both directions refresh the velocity timestep panel, so it follows this checkbox at once.
      itemMediator.BindCheckBoxToProperty(chkOutputVelocities,
                                          (checkBox, item) =>
                                              {
                                                  checkBox.Checked = item.OutputVelocity.GetValueOrDefault();
                                                  UpdateVelocityTimestepCheckbox(item);
                                              },
                                          (checkBox, item) =>
                                              {
                                                  item.OutputVelocity = checkBox.Checked;
                                                  UpdateVelocityTimestepCheckbox(item);
                                              });
      itemMediator.BindCheckBoxToProperty(chkTimestepOutputVelocities,
                                          (checkBox, item) =>
                                          checkBox.Checked = item.OutputVelocityTimesteps.GetValueOrDefault(),
                                          (checkBox, item) =>
                                          item.OutputVelocityTimesteps = checkBox.Checked);
      itemMediator.BindCheckBoxToProperty(chkRelativeElevationAtOutlets,
                                          (checkBox, item) =>
                                          checkBox.Checked = item.RelativeElevationAtOutlets.GetValueOrDefault(),
                                          (checkBox, item) =>
                                          item.RelativeElevationAtOutlets = checkBox.Checked);

      // The output step is a TimeSpan shown as a time of day: 00:05:00 becomes today 00:05 and
      // reads back as TimeOfDay 00:05:00. Only the part below one day survives the round trip.
      itemMediator.BindDateTimeControlToProperty(dtOutputTimestep,
          (picker, item) => picker.Value = DateTime.Today.Add(item.OutputTimestep),
          (picker, item) => item.OutputTimestep = picker.Value.TimeOfDay);

      itemMediator.BindDateTimeControlToProperty(dtReportStart,
          (picker, item) => picker.Value = item.ReportStart ?? DateTimeNowMinutePrecision,
          (picker, item) => item.ReportStart = picker.Value);
      itemMediator.BindDateTimeControlToProperty(dtReportEnd,
          (picker, item) => picker.Value = item.ReportEnd ?? DateTimeNowMinutePrecision,
          (picker, item) => item.ReportEnd = picker.Value);
      
      m_hystemParameterSet = null;
            m_extranGroup = null;
            // new DateTime(0) has zero ticks and equals DateTime.MinValue, the same "unknown"
            // marker UpdateExtranParameterSetValues uses.
            m_extranStartTime= new DateTime(0);
            m_extranEndTime= new DateTime(0);
        }

        protected override void SelectDefaultItem()
        {
            // DefaultItemId is passed on again here because it may be set after OnLoad has copied
            // it.
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        private void InitializeComboboxes()
        {
            // Loads the ids of the parameter set named "ExtranParameterSets", the same element
            // name UpdateExtranParameterSetValues searches for.
            InitializeParameterSetIdsDropDown(cmbExtranParameterSet, "ExtranParameterSets");
        }

        private IFogUniqueIdRowProviderDataset<IHe7Simulation2D> Dataset
        {
            // Assumes ParameterSet is an IHe7Simulation2DParameterSet; any other set type makes
            // the cast throw.
            get { return ((IHe7Simulation2DParameterSet)ParameterSet).Dataset; }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Order matters: the Extran id list is filled before the mediator binds its first
                // item into that combo, and Dataset and MaxIdLength are set before Initialize. The
                // model and rain lists come after Initialize because they read the current item.
                base.OnLoad(e);

                InitializeComboboxes();

                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();
                InitializeModelNameAndRainSeriesCombobox();

                ValidateControl();
            }
            catch (Exception ex)
            {
                // Any failure while loading is shown as a message instead of escaping from OnLoad.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        public override void OnActivated()
        {
            base.OnActivated();
            // Every activation reloads the id and name lists, then reapplies the velocity panel
            // state and validation for the current item.
            InitializeComboboxes();
            InitializeModelNameAndRainSeriesCombobox();
            UpdateVelocityTimestepCheckbox(m_mediator.CurrentItem);
            ValidateControl();
        }

        private void InitializeModelNameAndRainSeriesCombobox()
        {
          // Passes the item's stored names as extra entries so they stay visible even if the
          // project lists do not contain them; null is passed when no item is selected.
          string modelDefinitionItem = null;
          if (m_mediator.CurrentItem != null)
          {
            modelDefinitionItem = m_mediator.CurrentItem.Model2DName;
          }
          cmbModelName.Initialize(Structure.Project, modelDefinitionItem);

          string rainSeriesItem = null;
          if (m_mediator.CurrentItem != null)
          {
            rainSeriesItem = m_mediator.CurrentItem.RainSeriesName;
          }
          cmbRainSeriesName.Initialize(Structure.Project, rainSeriesItem);
        }

        private void UpdateExtranParameterSetValues()
        {
            // Reads the combo's text, not the bound item, so the cache follows what is shown;
            // "<null>" is the combo's configured NullValue.
            string id = cmbExtranParameterSet.Text;
            if (string.IsNullOrEmpty(id) || id == "<null>")
            {
                m_hystemParameterSet = null;
                m_extranGroup = null;
                m_extranStartTime = DateTime.MinValue;
                m_extranEndTime = DateTime.MinValue;
                return;
            }

            // Uses the first parameter set with that element name. If none exists, or the id is
            // not found, the method returns and the cached fields keep their previous values.
            IHe7ExtranParameterSet parameterSet = (IHe7ExtranParameterSet)Structure.ParameterSetManager.ParameterSets.FirstOrDefault(p => p.ElementName == "ExtranParameterSets");

            if (parameterSet == null)
            {
                return;
            }

            IHe7Extran extran = parameterSet.Dataset.Items.GetById(id);
            if (extran == null)
            {
                return;
            }
            // A non-empty group id later makes ValidateControl refuse the simulation.
            m_hystemParameterSet = extran.HystemParameterSetId;
            m_extranGroup = extran.GroupId;

            // A missing start or end is cached as DateTime.MinValue.
            if (extran.SimulationStart.HasValue)
            {
                m_extranStartTime = extran.SimulationStart.Value;
            }
            else
            {
                m_extranStartTime = DateTime.MinValue;
            }
            if (extran.SimulationEnd.HasValue)
            {
                m_extranEndTime = extran.SimulationEnd.Value;
            }
            else
            {
                m_extranEndTime = DateTime.MinValue;
            }
        }

        private void ButtonSimulationClick(object sender, EventArgs e)
        {
            try
            {
                // Starting requires the item's row to be saved; any pending edit raises a
                // validation warning instead.
                if (m_mediator.CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
                {
                    throw new FogValidationException(Properties.Resources.SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET);
                }
                // Refreshes the cache so the delay and the start and end passed on match the
                // Extran set chosen now.
                UpdateExtranParameterSetValues();

                double simulationDelay = 0;
                if (chkStart2DLater.Checked)
                {
                    DateTime start = dtSimulationStart.Value;
                    // A delayed start earlier than the Extran start returns quietly without
                    // starting anything or showing a message.
                    if (start < m_extranStartTime)
                    {
                        return;
                    }
                    // The delay is measured in seconds from the Extran start; for example, an
                    // Extran start at 08:00 and a 2D start at 09:30 give 5400.
                    simulationDelay = (start - m_extranStartTime).TotalSeconds;
                }

                // The cached Extran start and end are passed even when the delay is zero.
                var simulation = new Simulation2DManager(Structure);
                simulation.StartSimulation(m_mediator.CurrentItem, m_extranStartTime, m_extranEndTime, simulationDelay);
            }
            catch (FogValidationException fve)
            {
                CommonUtils.ShowWarningMessage(this, fve.Message);
            }
            catch (FogSimulationException fse)
            {
              CommonUtils.ShowWarningMessage(this, fse.Message);
            }
            catch (OperationAbortedException oae)
            {
              CommonUtils.ShowInfoMessage(this, oae.Message);
            }
            catch (FogExportImportException eie)
            {
              CommonUtils.ShowErrorMessage(this, eie.Message);
            }
            catch (Exception ex)
            {
              CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void DisplayExtranInformation()
        {
            UpdateExtranParameterSetValues();
            // An Extran set without a Hystem set shows the MISSING text on yellow; otherwise the
            // id is shown on yellow-green.
            if (string.IsNullOrEmpty(m_hystemParameterSet))
            {
                txtHystemParameterSet.Text = Properties.Resources.MISSING;
                txtHystemParameterSet.BackColor = Color.Yellow;
            }
            else
            {
                txtHystemParameterSet.Text = m_hystemParameterSet;
                txtHystemParameterSet.BackColor = Color.YellowGreen;
            }
            // DateTimePicker rejects values below MinDate, so an unknown start or end
            // (DateTime.MinValue) is shown as the picker's MinDate.
            dtExtranSimulationStart.Value = dtExtranSimulationStart.MinDate <= m_extranStartTime
                                                ? m_extranStartTime
                                                : dtExtranSimulationStart.MinDate;
            dtExtranSimulationEnd.Value = dtExtranSimulationEnd.MinDate <= m_extranEndTime
                                              ? m_extranEndTime
                                              : dtExtranSimulationEnd.MinDate;
        }

        private void ValidateControl()
        {
            // Every run clears all earlier error marks first, so only the problems found in this
            // run remain visible.
            m_errorProvider.Clear();
            IHe7Simulation2D simulationItem = m_mediator.CurrentItem;
            if (simulationItem == null)
            {
                buttonSimulation.Enabled = false;
                return;
            }

            // Starts from true; each failed check sets it to false, and later checks never set it
            // back to true.
            bool enableSimulationButton = true;
            // The model is a directory named after the model with ".model" added, inside the
            // project's 2D workspace; a null name gives just ".model".
            string workspace = Path.Combine(Structure.Project.GetWorkspace2D(), simulationItem.Model2DName + ".model");
            bool modelDirectoryExists = FileSystemContext.Default.DirectoryExists(workspace);
            if (!modelDirectoryExists)
            {
              enableSimulationButton = false;
              m_errorProvider.SetError(cmbModelName, string.Format(Properties.Resources.MODEL_DIRECTORY_DOES_NOT_EXIST, workspace));
            }

            // Check to have an existing rain series file with the same guid as the model
            if (!string.IsNullOrEmpty(simulationItem.RainSeriesName))
            {
              // The rain series file is named after the series with ".2dr" added, in the same
              // workspace.
              string rainFileName = Path.Combine(Structure.Project.GetWorkspace2D(), simulationItem.RainSeriesName + ".2dr");
              if (!FileSystemContext.Default.FileExists(rainFileName))
              {
                enableSimulationButton = false;
                m_errorProvider.SetError(cmbRainSeriesName, string.Format(Properties.Resources.RAIN_SERIES_FILE_DOES_NOT_EXIST, rainFileName));
              }
              else
              {
                // The GUID comparison runs only when the model directory exists, because guid.txt
                // is read from inside it.
                if (modelDirectoryExists)
                {
                  string guid = null;
                  string guidFile = Path.Combine(workspace, "guid.txt");
                  // If guid.txt is missing, guid stays null; a protobuf string field is never
                  // null, so the comparison below then fails.
                  if (FileSystemContext.Default.FileExists(guidFile)) guid = File.ReadAllText(guidFile);
                  // FileShare.ReadWrite lets the file be read while another handle has it open for
                  // writing.
                  using(var input = File.Open(rainFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                  {
                    var decodedStream = new CodedInputStream(input);
                    // Parses the whole file as a RainSeries2d protobuf message; a parse failure is
                    // not caught in this method.
                    var rain2d = RainSeries2d.Parser.ParseFrom(decodedStream);
                    if (rain2d.ModelGuid != guid)
                    {
                      enableSimulationButton = false;
                      m_errorProvider.SetError(cmbRainSeriesName, Resources.RAIN_SERIES_DOES_NOT_CORRESPOND_TO_MODEL);
                    }
                  }
                }
              }
            }

            // Only the item's stored Extran id is checked here; the Hystem and group checks that
            // follow use the cached values.
            if (string.IsNullOrEmpty(simulationItem.ExtranParameterSet))
            {
              enableSimulationButton = false;
              m_errorProvider.SetError(cmbExtranParameterSet, Properties.Resources.EXTRAN_PARAMETER_SET_NOT_PROVIDED);
            }

            // Depends on m_hystemParameterSet having been refreshed, which the Extran combo
            // binding does through DisplayExtranInformation.
            if (string.IsNullOrEmpty(m_hystemParameterSet))
                {
                    enableSimulationButton = false;
                m_errorProvider.SetError(cmbExtranParameterSet, Properties.Resources.EXTRAN_PARAMETER_SET_DOES_NOT_REF_HYSTEM);
                }

            if (!string.IsNullOrEmpty(m_extranGroup))
                {
                    enableSimulationButton = false;
                m_errorProvider.SetError(cmbExtranParameterSet, Properties.Resources.EXTRAN_2D_GROUP_SIMULATION_IS_NOT_SUPPORTED);
                }

            // The minimum water level must lie between 0.1 and 25.0 inclusive: 0.05 fails, 25.0
            // passes, and null fails.
            enableSimulationButton &= ValidateRange(numMinimumWaterlevel, simulationItem.MinimumWaterlevel, 0.1, 25.0);
            
            if (string.IsNullOrEmpty(simulationItem.Result2DDirectory))
                {
                    enableSimulationButton = false;
                m_errorProvider.SetError(txtResultDirectory, Properties.Resources.RESULT_NAME_MUST_BE_SPECIFIED);
                }

            // Any characters rejected for 2D names are listed in the message, separated by commas.
            char[] notAllowed = FileNameChecker.NotAllowed2dNameCharacters(simulationItem.Result2DDirectory);
            if (notAllowed.Length > 0)
                {
                    enableSimulationButton = false;
                m_errorProvider.SetError(txtResultDirectory, Properties.Resources.NAME_CONTAINS_INVALID_CHARACTERS + " " + String.Join(", ", notAllowed ));
                }

            // SimulationStart is nullable, and lifted comparisons with null are false, so a
            // delayed start with no time set is not flagged here. When the Extran times are
            // unknown, the end is MinValue and any set start is later, so the check fails.
            if (simulationItem.Start2DLater == true && ((simulationItem.SimulationStart > m_extranEndTime) || (simulationItem.SimulationStart < m_extranStartTime)))
                {
                    m_errorProvider.SetError(dtSimulationStart, Properties.Resources.INVALID_2D_DELAYED_START_TIME);
                    enableSimulationButton = false;
                }

            // The one-second minimum applies when either kind of timestep output is on; a picker
            // at 00:00:00 fails.
            if ((simulationItem.OutputTimestepsActive == true) || (simulationItem.OutputVelocityTimesteps == true))
                {
                if (simulationItem.OutputTimestep.TotalSeconds < 1)
                    {
                    m_errorProvider.SetError(dtOutputTimestep, Properties.Resources.OUTPUT_TIMESTEP_MUST_BE_AT_LEAST_ONE_SEC);
                    enableSimulationButton = false;
                }
            }

            // The report window must overlap the cached Extran period and must not be reversed; an
            // unset bound skips the checks that use it.
            if (simulationItem.ReportStart != null && simulationItem.ReportStart > m_extranEndTime)
            {
                m_errorProvider.SetError(dtReportStart, Properties.Resources.BEGIN_REPORT_AFTER_SIMULATION_PERIOD);
                enableSimulationButton = false;
            }
            if (simulationItem.ReportEnd != null && simulationItem.ReportEnd < m_extranStartTime)
            {
                m_errorProvider.SetError(dtReportEnd, Properties.Resources.END_REPORT_BEFORE_SIMULATION_PERIOD);
                enableSimulationButton = false;
            }
            if (simulationItem.ReportStart != null && simulationItem.ReportEnd != null &&
                simulationItem.ReportEnd < simulationItem.ReportStart)
            {
                m_errorProvider.SetError(dtReportEnd, Properties.Resources.END_REPORT_BEFORE_BEGIN_REPORT);
                enableSimulationButton = false;
            }

            // The delayed start controls depend only on whether an Extran id is stored (null, not
            // empty) and on the Start2DLater flag, not on the validation result.
            buttonSimulation.Enabled = enableSimulationButton;
            chkStart2DLater.Enabled = m_mediator.CurrentItem.ExtranParameterSet != null;
            panelStart2DSimulationLater.Enabled = m_mediator.CurrentItem.ExtranParameterSet != null && m_mediator.CurrentItem.Start2DLater == true;
        }

        /// <summary>
        /// Marks the control and returns false when the value is null or outside the inclusive
        /// range [min, max]; it never clears an existing mark.
        /// </summary>
        private bool ValidateRange(Control control, double? value, double min, double max)
        {
            bool result = true;
            if (value == null || value < min || value > max)
            {
                result = false;
                m_errorProvider.SetError(control, string.Format(Properties.Resources.VALUE_MUST_BE_IN_THE_RANGE, min, max));
            }
            return result;
        }

        private void btnTakeStartFromExtran_Click(object sender, EventArgs e)
        {
          try
          {
            // Copies the cached Extran start into the delayed start picker, then reports the
            // change to the item mediator, as the report transfer does below.
            UpdateExtranParameterSetValues();
            dtSimulationStart.Value = m_extranStartTime;
            m_mediator.ItemControlsMediator.OnControlUpdated(dtSimulationStart);
          }
          catch (Exception ex)
          {
            CommonUtils.ShowUnknownErrorMessage(this, ex);
          }
        }

        public FogHelpCodes HelpCode
        {
            get { return FogHelpCodes.ParametersExtran2DSimulation; }
        }

        #region Implementation of IFogControl

        /// <summary>
        /// Set from outside after construction; the methods that use it need it set before the
        /// control loads.
        /// </summary>
        public IFogStructure Structure { get; set; }

        #endregion

        private void InitializeModelDefinitionCombobox(string additionalItem)
        {
            cmbModelName.Initialize(Structure.Project, additionalItem);
        }

        private void InitializeRainSeriesCombobox(string additionalItem)
        {
            cmbRainSeriesName.Initialize(Structure.Project, additionalItem);
        }

        /// <summary>
        /// The velocity timestep panel is enabled only when OutputVelocity is true; null counts as
        /// false, and a null item leaves the panel as it is.
        /// </summary>
        private void UpdateVelocityTimestepCheckbox(IHe7Simulation2D simulation2d)
      {
        if (simulation2d == null)
        {
          return;
        }

        var enableVelocityTimesteps = simulation2d.OutputVelocity ?? false;
        pnlTimestepOutputVelocities.Enabled = enableVelocityTimesteps;
      }

        #region Nested type: He7Simulation2DControlMediator

        /// <summary>
        /// Extends the list mediator so that item selection and edits on the list refresh the
        /// combos and rerun the parent's validation.
        /// </summary>
        private class He7Simulation2DControlMediator : FogParametersListToControlMediator<IHe7Simulation2D>
        {
            private readonly He7Simulation2DControl m_parent;

            public He7Simulation2DControlMediator(He7Simulation2DControl parent)
            {
                m_parent = parent;
            }

          /// <summary>
          /// After the base handling, both combos are rebuilt with the item's names. If a combo
          /// then selects a different non-empty value, that value is written into the item.
          /// Validation runs even when no item is selected, which disables the simulation button.
          /// </summary>
          protected override void OnItemChanged(object sender, EventArgs e)
          {
            base.OnItemChanged(sender, e);
            if (CurrentItem != null)
            {
              string currentModelDefinition = CurrentItem.Model2DName;
              m_parent.InitializeModelDefinitionCombobox(string.IsNullOrEmpty(currentModelDefinition) ? null : currentModelDefinition);
              string modelDefinitionNow = (string)m_parent.cmbModelName.GetSelectedValue();
              if (!string.IsNullOrEmpty(modelDefinitionNow) && modelDefinitionNow != currentModelDefinition)
              {
                CurrentItem.Model2DName = modelDefinitionNow;
              }
              
              string currentRainSeriesName = CurrentItem.RainSeriesName;
              m_parent.InitializeRainSeriesCombobox(string.IsNullOrEmpty(currentRainSeriesName) ? null : currentRainSeriesName);
              string rainSeriesNameNow = (string)m_parent.cmbRainSeriesName.GetSelectedValue();
              if (!string.IsNullOrEmpty(rainSeriesNameNow) && rainSeriesNameNow != currentRainSeriesName)
              {
                CurrentItem.RainSeriesName = rainSeriesNameNow;

              }
            }
            m_parent.ValidateControl();
          }

          /// <summary>
          /// Every property edit, through any bound control, reruns the full validation.
          /// </summary>
          protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.ValidateControl();
            }
        }

      /// <summary>
      /// Sets the report window from the simulation period: the start is the later of the Extran
      /// start and the delayed 2D start (the latter only when the box is checked), and the end is
      /// the Extran end.
      /// </summary>
      private void btnTransferFromSimulation_Click(object sender, EventArgs e)
      {
        try
        {
          if (m_mediator.CurrentItem == null)
          {
            return;
          }

          UpdateExtranParameterSetValues();
          var reportStart = m_extranStartTime;
          // Example: Extran start 08:00 and a checked delayed start at 09:30 give a report start
          // of 09:30; with the box unchecked it stays 08:00.
          if (chkStart2DLater.Checked && DateTime.Compare(dtSimulationStart.Value, reportStart) > 0)
          {
            reportStart = dtSimulationStart.Value;
          }
          dtReportStart.Value = reportStart;
          m_mediator.ItemControlsMediator.OnControlUpdated(dtReportStart);
          dtReportEnd.Value = m_extranEndTime;
          m_mediator.ItemControlsMediator.OnControlUpdated(dtReportEnd);
        }
        catch (Exception ex)
        {
          CommonUtils.ShowUnknownErrorMessage(this, ex);
        }
      }

      #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the other controls are handled by
            // the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; texts, positions and tooltips come from the resources, and the
        /// Extran, model and rain combos use "&lt;null&gt;" as their empty entry text, which
        /// UpdateExtranParameterSetValues checks for.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Label label3;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(He7Simulation2DControl));
            pnlListToolbar = new Panel();
            btnCopy = new Button();
            imageList = new ImageList(components);
            btnRename = new Button();
            btnDelete = new Button();
            btnAdd = new Button();
            lbItems = new ListBox();
            groupBox1 = new GroupBox();
            tabControl1 = new TabControl();
            tpSimulation = new TabPage();
            chkRelativeElevationAtOutlets = new CheckBox();
            label1 = new Label();
            numMinimumWaterlevel = new FogNumericControl(components);
            txtResultDirectory = new TextBox();
            label2 = new Label();
            groupBoxExtran = new GroupBox();
            dtExtranSimulationEnd = new DateTimePicker();
            dtExtranSimulationStart = new DateTimePicker();
            label8 = new Label();
            label7 = new Label();
            label6 = new Label();
            txtHystemParameterSet = new FOGTextControl(components);
            cmbExtranParameterSet = new FogIdEnumerationComboBox();
            labelExtranParameterSet = new Label();
            cmbModelName = new Fog2DItemSelectionContol();
            cmbRainSeriesName = new Fog2DItemSelectionContol();
            label9 = new Label();
            panelStart2DSimulationLater = new Panel();
            btnTakeStartFromExtran = new Button();
            dtSimulationStart = new DateTimePicker();
            chkStart2DLater = new CheckBox();
            tpResults = new TabPage();
            btnTransferFromSimulation = new Button();
            dtReportEnd = new DateTimePicker();
            dtReportStart = new DateTimePicker();
            chkOutputVelocities = new CheckBox();
            gbTimestepOutput = new GroupBox();
            lblOutputInterval = new Label();
            pnlTimestepOutputVelocities = new Panel();
            chkTimestepOutputVelocities = new CheckBox();
            dtOutputTimestep = new DateTimePicker();
            chkOutputTimestepsActive = new CheckBox();
            txtComment = new TextBox();
            label5 = new Label();
            textBoxName = new FOGTextControl(components);
            label4 = new Label();
            buttonSimulation = new Button();
            toolTip = new ToolTip(components);
            label3 = new Label();
            Label label10 = new Label();
            Label lblReportEnd = new Label();
            Label lblReportStart = new Label();
            pnlListToolbar.SuspendLayout();
            groupBox1.SuspendLayout();
            tabControl1.SuspendLayout();
            tpSimulation.SuspendLayout();
            groupBoxExtran.SuspendLayout();
            panelStart2DSimulationLater.SuspendLayout();
            tpResults.SuspendLayout();
            gbTimestepOutput.SuspendLayout();
            pnlTimestepOutputVelocities.SuspendLayout();
            SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            toolTip.SetToolTip(label10, resources.GetString("label10.ToolTip"));
            // 
            // lblReportEnd
            // 
            resources.ApplyResources(lblReportEnd, "lblReportEnd");
            lblReportEnd.Name = "lblReportEnd";
            toolTip.SetToolTip(lblReportEnd, resources.GetString("lblReportEnd.ToolTip"));
            // 
            // lblReportStart
            // 
            resources.ApplyResources(lblReportStart, "lblReportStart");
            lblReportStart.Name = "lblReportStart";
            toolTip.SetToolTip(lblReportStart, resources.GetString("lblReportStart.ToolTip"));
            // 
            // pnlListToolbar
            // 
            resources.ApplyResources(pnlListToolbar, "pnlListToolbar");
            pnlListToolbar.Controls.Add(btnCopy);
            pnlListToolbar.Controls.Add(btnRename);
            pnlListToolbar.Controls.Add(btnDelete);
            pnlListToolbar.Controls.Add(btnAdd);
            pnlListToolbar.Name = "pnlListToolbar";
            toolTip.SetToolTip(pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
            // 
            // btnCopy
            // 
            resources.ApplyResources(btnCopy, "btnCopy");
            btnCopy.ImageList = imageList;
            btnCopy.Name = "btnCopy";
            toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
            btnCopy.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.FromArgb(212, 208, 200);
            imageList.Images.SetKeyName(0, "add.bmp");
            imageList.Images.SetKeyName(1, "delete.bmp");
            imageList.Images.SetKeyName(2, "movedown.bmp");
            imageList.Images.SetKeyName(3, "moveup.bmp");
            imageList.Images.SetKeyName(4, "select.bmp");
            imageList.Images.SetKeyName(5, "unselect.bmp");
            imageList.Images.SetKeyName(6, "Rename.bmp");
            imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            imageList.Images.SetKeyName(9, "copy.png");
            // 
            // btnRename
            // 
            resources.ApplyResources(btnRename, "btnRename");
            btnRename.ImageList = imageList;
            btnRename.Name = "btnRename";
            toolTip.SetToolTip(btnRename, resources.GetString("btnRename.ToolTip"));
            btnRename.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.ImageList = imageList;
            btnDelete.Name = "btnDelete";
            toolTip.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
            btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.ImageList = imageList;
            btnAdd.Name = "btnAdd";
            toolTip.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
            btnAdd.UseVisualStyleBackColor = true;
            // 
            // lbItems
            // 
            resources.ApplyResources(lbItems, "lbItems");
            lbItems.FormattingEnabled = true;
            lbItems.Name = "lbItems";
            lbItems.SelectionMode = SelectionMode.MultiExtended;
            lbItems.Sorted = true;
            toolTip.SetToolTip(lbItems, resources.GetString("lbItems.ToolTip"));
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(tabControl1);
            groupBox1.Controls.Add(txtComment);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(textBoxName);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(buttonSimulation);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            toolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tpSimulation);
            tabControl1.Controls.Add(tpResults);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            toolTip.SetToolTip(tabControl1, resources.GetString("tabControl1.ToolTip"));
            // 
            // tpSimulation
            // 
            resources.ApplyResources(tpSimulation, "tpSimulation");
            tpSimulation.Controls.Add(chkRelativeElevationAtOutlets);
            tpSimulation.Controls.Add(label1);
            tpSimulation.Controls.Add(numMinimumWaterlevel);
            tpSimulation.Controls.Add(txtResultDirectory);
            tpSimulation.Controls.Add(label3);
            tpSimulation.Controls.Add(label10);
            tpSimulation.Controls.Add(label2);
            tpSimulation.Controls.Add(groupBoxExtran);
            tpSimulation.Controls.Add(cmbModelName);
            tpSimulation.Controls.Add(cmbRainSeriesName);
            tpSimulation.Controls.Add(label9);
            tpSimulation.Controls.Add(panelStart2DSimulationLater);
            tpSimulation.Controls.Add(chkStart2DLater);
            tpSimulation.Name = "tpSimulation";
            toolTip.SetToolTip(tpSimulation, resources.GetString("tpSimulation.ToolTip"));
            tpSimulation.UseVisualStyleBackColor = true;
            // 
            // chkRelativeElevationAtOutlets
            // 
            resources.ApplyResources(chkRelativeElevationAtOutlets, "chkRelativeElevationAtOutlets");
            chkRelativeElevationAtOutlets.Name = "chkRelativeElevationAtOutlets";
            toolTip.SetToolTip(chkRelativeElevationAtOutlets, resources.GetString("chkRelativeElevationAtOutlets.ToolTip"));
            chkRelativeElevationAtOutlets.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
            // 
            // numMinimumWaterlevel
            // 
            resources.ApplyResources(numMinimumWaterlevel, "numMinimumWaterlevel");
            numMinimumWaterlevel.Max = 1000000D;
            numMinimumWaterlevel.Min = -1000000D;
            numMinimumWaterlevel.Name = "numMinimumWaterlevel";
            numMinimumWaterlevel.Precision = 1;
            toolTip.SetToolTip(numMinimumWaterlevel, resources.GetString("numMinimumWaterlevel.ToolTip"));
            numMinimumWaterlevel.Value = null;
            // 
            // txtResultDirectory
            // 
            resources.ApplyResources(txtResultDirectory, "txtResultDirectory");
            txtResultDirectory.Name = "txtResultDirectory";
            toolTip.SetToolTip(txtResultDirectory, resources.GetString("txtResultDirectory.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
            // 
            // groupBoxExtran
            // 
            resources.ApplyResources(groupBoxExtran, "groupBoxExtran");
            groupBoxExtran.Controls.Add(dtExtranSimulationEnd);
            groupBoxExtran.Controls.Add(dtExtranSimulationStart);
            groupBoxExtran.Controls.Add(label8);
            groupBoxExtran.Controls.Add(label7);
            groupBoxExtran.Controls.Add(label6);
            groupBoxExtran.Controls.Add(txtHystemParameterSet);
            groupBoxExtran.Controls.Add(cmbExtranParameterSet);
            groupBoxExtran.Controls.Add(labelExtranParameterSet);
            groupBoxExtran.Name = "groupBoxExtran";
            groupBoxExtran.TabStop = false;
            toolTip.SetToolTip(groupBoxExtran, resources.GetString("groupBoxExtran.ToolTip"));
            // 
            // dtExtranSimulationEnd
            // 
            resources.ApplyResources(dtExtranSimulationEnd, "dtExtranSimulationEnd");
            dtExtranSimulationEnd.Format = DateTimePickerFormat.Custom;
            dtExtranSimulationEnd.Name = "dtExtranSimulationEnd";
            toolTip.SetToolTip(dtExtranSimulationEnd, resources.GetString("dtExtranSimulationEnd.ToolTip"));
            // 
            // dtExtranSimulationStart
            // 
            resources.ApplyResources(dtExtranSimulationStart, "dtExtranSimulationStart");
            dtExtranSimulationStart.Format = DateTimePickerFormat.Custom;
            dtExtranSimulationStart.Name = "dtExtranSimulationStart";
            toolTip.SetToolTip(dtExtranSimulationStart, resources.GetString("dtExtranSimulationStart.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            toolTip.SetToolTip(label8, resources.GetString("label8.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            toolTip.SetToolTip(label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            toolTip.SetToolTip(label6, resources.GetString("label6.ToolTip"));
            // 
            // txtHystemParameterSet
            // 
            resources.ApplyResources(txtHystemParameterSet, "txtHystemParameterSet");
            txtHystemParameterSet.Editable = false;
            txtHystemParameterSet.Name = "txtHystemParameterSet";
            txtHystemParameterSet.ReadOnly = true;
            toolTip.SetToolTip(txtHystemParameterSet, resources.GetString("txtHystemParameterSet.ToolTip"));
            txtHystemParameterSet.Value = "";
            // 
            // cmbExtranParameterSet
            // 
            resources.ApplyResources(cmbExtranParameterSet, "cmbExtranParameterSet");
            cmbExtranParameterSet.CanNullValue = true;
            cmbExtranParameterSet.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbExtranParameterSet.FormattingEnabled = true;
            cmbExtranParameterSet.Ids = null;
            cmbExtranParameterSet.Name = "cmbExtranParameterSet";
            cmbExtranParameterSet.NullValue = "<null>";
            toolTip.SetToolTip(cmbExtranParameterSet, resources.GetString("cmbExtranParameterSet.ToolTip"));
            // 
            // labelExtranParameterSet
            // 
            resources.ApplyResources(labelExtranParameterSet, "labelExtranParameterSet");
            labelExtranParameterSet.Name = "labelExtranParameterSet";
            toolTip.SetToolTip(labelExtranParameterSet, resources.GetString("labelExtranParameterSet.ToolTip"));
            // 
            // cmbModelName
            // 
            resources.ApplyResources(cmbModelName, "cmbModelName");
            cmbModelName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbModelName.FormattingEnabled = true;
            cmbModelName.Ids = null;
            cmbModelName.Name = "cmbModelName";
            cmbModelName.NullValue = "<null>";
            toolTip.SetToolTip(cmbModelName, resources.GetString("cmbModelName.ToolTip"));
            cmbModelName.Type = ItemType.ModelItem;
            // 
            // cmbRainSeriesName
            // 
            resources.ApplyResources(cmbRainSeriesName, "cmbRainSeriesName");
            cmbRainSeriesName.CanNullValue = true;
            cmbRainSeriesName.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRainSeriesName.FormattingEnabled = true;
            cmbRainSeriesName.Ids = null;
            cmbRainSeriesName.Name = "cmbRainSeriesName";
            cmbRainSeriesName.NullValue = "<null>";
            toolTip.SetToolTip(cmbRainSeriesName, resources.GetString("cmbRainSeriesName.ToolTip"));
            cmbRainSeriesName.Type = ItemType.RainSeriesItem;
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            toolTip.SetToolTip(label9, resources.GetString("label9.ToolTip"));
            // 
            // panelStart2DSimulationLater
            // 
            resources.ApplyResources(panelStart2DSimulationLater, "panelStart2DSimulationLater");
            panelStart2DSimulationLater.Controls.Add(btnTakeStartFromExtran);
            panelStart2DSimulationLater.Controls.Add(dtSimulationStart);
            panelStart2DSimulationLater.Name = "panelStart2DSimulationLater";
            toolTip.SetToolTip(panelStart2DSimulationLater, resources.GetString("panelStart2DSimulationLater.ToolTip"));
            // 
            // btnTakeStartFromExtran
            // 
            resources.ApplyResources(btnTakeStartFromExtran, "btnTakeStartFromExtran");
            btnTakeStartFromExtran.Name = "btnTakeStartFromExtran";
            toolTip.SetToolTip(btnTakeStartFromExtran, resources.GetString("btnTakeStartFromExtran.ToolTip"));
            btnTakeStartFromExtran.UseVisualStyleBackColor = true;
            btnTakeStartFromExtran.Click += btnTakeStartFromExtran_Click;
            // 
            // dtSimulationStart
            // 
            resources.ApplyResources(dtSimulationStart, "dtSimulationStart");
            dtSimulationStart.Format = DateTimePickerFormat.Custom;
            dtSimulationStart.Name = "dtSimulationStart";
            toolTip.SetToolTip(dtSimulationStart, resources.GetString("dtSimulationStart.ToolTip"));
            // 
            // chkStart2DLater
            // 
            resources.ApplyResources(chkStart2DLater, "chkStart2DLater");
            chkStart2DLater.Name = "chkStart2DLater";
            toolTip.SetToolTip(chkStart2DLater, resources.GetString("chkStart2DLater.ToolTip"));
            chkStart2DLater.UseVisualStyleBackColor = true;
            // 
            // tpResults
            // 
            resources.ApplyResources(tpResults, "tpResults");
            tpResults.Controls.Add(btnTransferFromSimulation);
            tpResults.Controls.Add(dtReportEnd);
            tpResults.Controls.Add(lblReportEnd);
            tpResults.Controls.Add(dtReportStart);
            tpResults.Controls.Add(lblReportStart);
            tpResults.Controls.Add(chkOutputVelocities);
            tpResults.Controls.Add(gbTimestepOutput);
            tpResults.Name = "tpResults";
            toolTip.SetToolTip(tpResults, resources.GetString("tpResults.ToolTip"));
            tpResults.UseVisualStyleBackColor = true;
            // 
            // btnTransferFromSimulation
            // 
            resources.ApplyResources(btnTransferFromSimulation, "btnTransferFromSimulation");
            btnTransferFromSimulation.Name = "btnTransferFromSimulation";
            toolTip.SetToolTip(btnTransferFromSimulation, resources.GetString("btnTransferFromSimulation.ToolTip"));
            btnTransferFromSimulation.UseVisualStyleBackColor = true;
            btnTransferFromSimulation.Click += btnTransferFromSimulation_Click;
            // 
            // dtReportEnd
            // 
            resources.ApplyResources(dtReportEnd, "dtReportEnd");
            dtReportEnd.Format = DateTimePickerFormat.Custom;
            dtReportEnd.Name = "dtReportEnd";
            toolTip.SetToolTip(dtReportEnd, resources.GetString("dtReportEnd.ToolTip"));
            // 
            // dtReportStart
            // 
            resources.ApplyResources(dtReportStart, "dtReportStart");
            dtReportStart.Format = DateTimePickerFormat.Custom;
            dtReportStart.Name = "dtReportStart";
            toolTip.SetToolTip(dtReportStart, resources.GetString("dtReportStart.ToolTip"));
            // 
            // chkOutputVelocities
            // 
            resources.ApplyResources(chkOutputVelocities, "chkOutputVelocities");
            chkOutputVelocities.Name = "chkOutputVelocities";
            toolTip.SetToolTip(chkOutputVelocities, resources.GetString("chkOutputVelocities.ToolTip"));
            chkOutputVelocities.UseVisualStyleBackColor = true;
            // 
            // gbTimestepOutput
            // 
            resources.ApplyResources(gbTimestepOutput, "gbTimestepOutput");
            gbTimestepOutput.Controls.Add(lblOutputInterval);
            gbTimestepOutput.Controls.Add(pnlTimestepOutputVelocities);
            gbTimestepOutput.Controls.Add(dtOutputTimestep);
            gbTimestepOutput.Controls.Add(chkOutputTimestepsActive);
            gbTimestepOutput.Name = "gbTimestepOutput";
            gbTimestepOutput.TabStop = false;
            toolTip.SetToolTip(gbTimestepOutput, resources.GetString("gbTimestepOutput.ToolTip"));
            // 
            // lblOutputInterval
            // 
            resources.ApplyResources(lblOutputInterval, "lblOutputInterval");
            lblOutputInterval.Name = "lblOutputInterval";
            toolTip.SetToolTip(lblOutputInterval, resources.GetString("lblOutputInterval.ToolTip"));
            // 
            // pnlTimestepOutputVelocities
            // 
            resources.ApplyResources(pnlTimestepOutputVelocities, "pnlTimestepOutputVelocities");
            pnlTimestepOutputVelocities.Controls.Add(chkTimestepOutputVelocities);
            pnlTimestepOutputVelocities.Name = "pnlTimestepOutputVelocities";
            toolTip.SetToolTip(pnlTimestepOutputVelocities, resources.GetString("pnlTimestepOutputVelocities.ToolTip"));
            // 
            // chkTimestepOutputVelocities
            // 
            resources.ApplyResources(chkTimestepOutputVelocities, "chkTimestepOutputVelocities");
            chkTimestepOutputVelocities.Name = "chkTimestepOutputVelocities";
            toolTip.SetToolTip(chkTimestepOutputVelocities, resources.GetString("chkTimestepOutputVelocities.ToolTip"));
            chkTimestepOutputVelocities.UseVisualStyleBackColor = true;
            // 
            // dtOutputTimestep
            // 
            resources.ApplyResources(dtOutputTimestep, "dtOutputTimestep");
            dtOutputTimestep.Format = DateTimePickerFormat.Custom;
            dtOutputTimestep.Name = "dtOutputTimestep";
            dtOutputTimestep.ShowUpDown = true;
            toolTip.SetToolTip(dtOutputTimestep, resources.GetString("dtOutputTimestep.ToolTip"));
            // 
            // chkOutputTimestepsActive
            // 
            resources.ApplyResources(chkOutputTimestepsActive, "chkOutputTimestepsActive");
            chkOutputTimestepsActive.Name = "chkOutputTimestepsActive";
            toolTip.SetToolTip(chkOutputTimestepsActive, resources.GetString("chkOutputTimestepsActive.ToolTip"));
            chkOutputTimestepsActive.UseVisualStyleBackColor = true;
            // 
            // txtComment
            // 
            txtComment.AcceptsReturn = true;
            resources.ApplyResources(txtComment, "txtComment");
            txtComment.Name = "txtComment";
            toolTip.SetToolTip(txtComment, resources.GetString("txtComment.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            toolTip.SetToolTip(label5, resources.GetString("label5.ToolTip"));
            // 
            // textBoxName
            // 
            resources.ApplyResources(textBoxName, "textBoxName");
            textBoxName.Editable = false;
            textBoxName.Name = "textBoxName";
            textBoxName.ReadOnly = true;
            toolTip.SetToolTip(textBoxName, resources.GetString("textBoxName.ToolTip"));
            textBoxName.Value = "";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            toolTip.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            // 
            // buttonSimulation
            // 
            resources.ApplyResources(buttonSimulation, "buttonSimulation");
            buttonSimulation.Name = "buttonSimulation";
            toolTip.SetToolTip(buttonSimulation, resources.GetString("buttonSimulation.ToolTip"));
            buttonSimulation.UseVisualStyleBackColor = true;
            buttonSimulation.Click += ButtonSimulationClick;
            // 
            // He7Simulation2DControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Controls.Add(pnlListToolbar);
            Controls.Add(lbItems);
            Name = "He7Simulation2DControl";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            pnlListToolbar.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tpSimulation.ResumeLayout(false);
            tpSimulation.PerformLayout();
            groupBoxExtran.ResumeLayout(false);
            groupBoxExtran.PerformLayout();
            panelStart2DSimulationLater.ResumeLayout(false);
            tpResults.ResumeLayout(false);
            tpResults.PerformLayout();
            gbTimestepOutput.ResumeLayout(false);
            gbTimestepOutput.PerformLayout();
            pnlTimestepOutputVelocities.ResumeLayout(false);
            pnlTimestepOutputVelocities.PerformLayout();
            ResumeLayout(false);
        }
    }
}
