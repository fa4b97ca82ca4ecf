/*
 * A WinForms editor for a list of rain series: the left list picks an item, the group box edits
 * its fields, and a grid with a chart edits its time/rain points. Two nested mediators share this
 * control's state. The list mediator binds each field to the selected IHe7RainSerie and, on every
 * selection change, refreshes enable states, the chart and the table, and fills in missing start
 * and end times. The time mediator creates, inserts and pastes points whose times follow from
 * RainStart and the chosen interval in minutes. Points can also be imported from files into an
 * empty series, optionally creating the named rain gauge first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects.TabularCommon.Commands;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using PelraRo;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries
{
	internal class He7RainSeriesControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
	{
		/// <summary>
		/// Grid and chart mediator; it reads CurrentInterval and RainStart to give new points their
		/// times.
		/// </summary>
		private readonly He7RainSeriesControl.He7RainSeriesTimeControlsMediator m_timeSeriesMediator;
		/// <summary>
		/// List-to-fields mediator; its CurrentItem is the series that every handler here works on.
		/// </summary>
		private readonly He7RainSeriesControl.He7RainSeriesListToControlMediator m_mediator;
		/// <summary>
		/// Interval choices in minutes, since point times advance by AddMinutes of the chosen
		/// value, from 1 up to 1440 (one day). The first entry, 1, is also the fallback when
		/// nothing is selected.
		/// </summary>
		private readonly int[] m_availableIntervals = new int[]{1, 2, 3, 5, 10, 15, 20, 30, 60, 180, 240, 360, 720, 1440};
		
		public He7RainSeriesControl()
		{
			InitializeComponent();
			// These lines run after InitializeComponent, so the minimums of 0 replace the designer
			// ranges of -100000 and int.MinValue, and negative durations and recurrence intervals
			// are refused.
			numDurationPeriod.Min = 0;
			numRecurrenceInterval.Min = 0;
			
			// The mediator keeps a reference back to this control so its item events can refresh
			// the enable states, the chart and the table.
			He7RainSeriesListToControlMediator mediator = new He7RainSeriesListToControlMediator(this);
			mediator.ListMediator = new DatasetItemListMediator<IHe7RainSerie>
			                        	{
			                        		AddButton = btnAdd,
			                        		DeleteButton = btnDelete,
			                        		RenameButton = btnRename,
											CopyButton = btnCopy,
			                        		ItemsList = lbItems,
											NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7RainSerie>
																			{
																				NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
																			}
			                        	};
			m_mediator = mediator;
			m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;
			
			
			// Each Bind call takes a reader that copies the item value into the control and a
			// writer that copies the edited value back.
			FogDataItemControlMediator<IHe7RainSerie> itemControlMediator = new FogDataItemControlMediator<IHe7RainSerie>();
			m_mediator.ItemControlsMediator = itemControlMediator;
			
			itemControlMediator.BindTextBoxToProperty(txtRainSerieId, (textbox, item) => { textbox.Text = item.Name; }, (textbox, item) => { item.Name = textbox.Text; });
			itemControlMediator.BindTextBoxToProperty(txtComment, (textbox, item) => { textbox.Text = item.Comment; }, (textbox, item) => { item.Comment = textbox.Text; });
			itemControlMediator.BindTextBoxToProperty(txtStation, (textbox, item) => { textbox.Text = item.Station; }, (textbox, item) => { item.Station = textbox.Text; });
			itemControlMediator.BindCheckBoxToProperty(chbModelRain, (numericControl, item) => { numericControl.Checked = item.ModelRain.GetValueOrDefault(); }, (numericControl, item) => { item.ModelRain = numericControl.Checked; });
			
			// The writer is empty. A changed interval reaches the item through
			// cmbIntervalWidth_SelectedIndexChanged instead, which ignores a cleared selection.
			itemControlMediator.BindKeyValueComboboxToProperty(cmbIntervalWidth, (control, item) => { control.SelectItemByValue(item.RainInterval); }, (control, item) => { });
			itemControlMediator.BindKeyValueComboboxToProperty(cmbRaingaugeId, (control, item) => { control.SelectItemByValue(item.RaingaugeId); }, (control, item) => { item.RaingaugeId = control.GetSelectedValue() as String; });
			
			// A missing start shows as DateTimeNowMinutePrecision. The writer subtracts the
			// seconds field, so 10:05:37 is stored as 10:05:00.
			itemControlMediator.BindDateTimeControlToProperty(dtRainStart, (control, item) => { control.Value = item.RainStart ?? DateTimeNowMinutePrecision; }, (control, item) => { item.RainStart = control.Value.AddSeconds(-control.Value.Second); });
			// RainEnd is display-only here: the writer is empty, and
			// ValidateTimeSerieControlsEnabledStatus keeps this picker disabled.
			itemControlMediator.BindDateTimeControlToProperty(dtRainEnd, (control, item) => { control.Value = item.RainEnd ?? DateTimeNowMinutePrecision; }, (control, item) => { });
			
			itemControlMediator.BindTextBoxToProperty(txtDataBasis, (textbox, item) => { textbox.Text = item.DataBasis; }, (textbox, item) => { item.DataBasis = textbox.Text; });
			itemControlMediator.BindTextBoxToProperty(txtMethod, (textbox, item) => { textbox.Text = item.Method; }, (textbox, item) => { item.Method = textbox.Text; });
			// The control value is cast to the item's nullable types, int? for duration and
			// double? for recurrence, so a null control value clears the property.
			itemControlMediator.BindNumericControlToProperty(numDurationPeriod, (control, item) => { control.Value = item.DurationPeriod; }, (control, item) => { item.DurationPeriod = (int?)control.Value; });
			itemControlMediator.BindNumericControlToProperty(numRecurrenceInterval, (control, item) => { control.Value = item.RecurrenceInterval; }, (control, item) => { item.RecurrenceInterval = (double?)control.Value; });
			

			m_timeSeriesMediator = new He7RainSeriesTimeControlsMediator(this);
			// Attaches the mediator to the grid and chart; it is initialized later, in OnLoad.
			m_timeSeriesMediator.BindToControls(dgvValues, chrtRegendaten);
		}
		
		/// <summary>
		/// Rain series of the current parameter set. The cast requires ParameterSet to be an
		/// IHe7RainSerieParameterSet.
		/// </summary>
		private IFogUniqueIdRowProviderDataset<IHe7RainSerie> Dataset
		{
			get { return ((IHe7RainSerieParameterSet)ParameterSet).Dataset; }
		}

		protected override void SelectDefaultItem()
		{
			// The mediator selects by its own DefaultItemId, so the current value is copied over
			// before selecting.
			m_mediator.DefaultItemId = DefaultItemId;
			m_mediator.SelectDefaultItem();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			// The time mediator and both dropdowns are set up before the list mediator gets its
			// dataset and is initialized. This way the interval and rain gauge lists already hold
			// the values the item bindings select from.
			try
			{
				base.OnLoad(e);
				m_timeSeriesMediator.Initialize();
				InitializeParameterSetIdsComboboxes();
				AjustRainIntervalDropDown();
				m_mediator.DefaultItemId = DefaultItemId;
				m_mediator.Dataset = Dataset;
				m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
				m_mediator.Initialize();
			}
			catch(Exception ex)
			{
				// A failure shows a generic error; the finally block still sets the enable states.
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
			finally
			{
				ValidateTimeSerieControlsEnabledStatus();
			}
		}

		private void AjustRainIntervalDropDown()
		{
			// Rebuilds the interval list from m_availableIntervals. The display text uses the
			// invariant culture, so it reads the same in every locale.
			cmbIntervalWidth.Items.Clear();
			foreach(int availableInterval in m_availableIntervals)
			{
				cmbIntervalWidth.AddNamedItem(availableInterval.ToString(CultureInfo.InvariantCulture), availableInterval);
			}
		}

		private IHe7RainSerie CurrentRainSerie
		{
			get { return m_mediator.CurrentItem; }
		}
		
		private void UpdateChartAndTableData()
		{
			m_timeSeriesMediator.SelectedTimeSerie = CurrentRainSerie;
			m_timeSeriesMediator.SelectedFormat = ((IHe7RainSerieParameterSet)ParameterSet).DatasetFormat;
			// With no selected series, the chart and table group boxes are disabled.
			grbChart.Enabled = grbTable.Enabled = CurrentRainSerie != null;
			m_timeSeriesMediator.UpdateSelectedItem();
		}

		private int? CurrentInterval
		{
			// Null when nothing is selected; otherwise the stored int value, for example 15.
			get { return cmbIntervalWidth.SelectedIndex < 0 ? (int?)null : (int?)cmbIntervalWidth.GetSelectedValue(); }
		}

		private void ValidateTimeSerieControlsEnabledStatus()
		{
			// New point times are derived from RainStart and the interval (see CreateNewValue).
			// Both can therefore be changed only while the selected series holds no points, and
			// they lock once the first point exists.
			dtRainStart.Enabled = cmbIntervalWidth.Enabled = CurrentRainSerie != null && CurrentRainSerie.TableValues.PointCount == 0;

			dtRainEnd.Enabled = false;
		}
		
		void btnDeleteSelectedRow_Click(object sender, EventArgs e)
		{
			try
			{
				// Each point edit re-checks the lock, since deleting the last point unlocks start
				// and interval again.
				m_timeSeriesMediator.DeleteSelectedCoordinates();
				ValidateTimeSerieControlsEnabledStatus();
			}
			catch(Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		void btnAddRow_Click(object sender, EventArgs e)
		{
			try
			{
				// Adding the first point locks start and interval.
				m_timeSeriesMediator.AddNewVertex();
				ValidateTimeSerieControlsEnabledStatus();
			}
			catch(Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}

		void btnInsertRow_Click(object sender, EventArgs e)
		{
			try
			{
				// An InvalidInsertTablePointPositionException from the mediator (first row, or no
				// free time slot) is shown as a warning rather than an unknown error.
				m_timeSeriesMediator.InsertNewVertexBelow();
				ValidateTimeSerieControlsEnabledStatus();
			}
			catch(InvalidInsertTablePointPositionException ex)
			{
				CommonUtils.ShowWarningMessage(this, ex.Message);
			}
			catch(Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(this, ex);
			}
		}
		
		void btnImportRows_Click(object sender, EventArgs e)
		{
			try
			{
				// there is points
				if(m_mediator.CurrentItem.TableValues.PointCount > 0)
				{
					// Import only fills an empty series. Existing points are left untouched and
					// the user is told why.
					CommonUtils.ShowErrorMessage(this, Resources.ERROR_RAIN_SERIES_ALREADY_CONTAINS_VALUES);
					return;
				}
				
				// get HE-1.2.4 rain series data
				RegenreiheDO data;
				bool updateRaingauge = false;
				// A cancelled dialog or a failed import returns false; the messages were already
				// shown inside, so this handler just stops.
				if(!MakeHeNativeRainSeriesImport(out data, m_mediator.CurrentItem.RainInterval, ref updateRaingauge))
				{
					return ;
				}
				
				if(updateRaingauge)
				{
					IHe7Raingauge newGaugeItem;
					// With the gauge option set, the gauge named in the imported data is added to
					// the Raingauge parameter set when no item of that name exists. The dropdown
					// is then rebuilt so the assigned value can be selected.
					IFogUniqueIdRowProviderDataset<IHe7Raingauge> raingaugesDataset = ((IHe7RaingaugeParameterSet)ParameterSet.Parent["Raingauge"]).Dataset;
					if(!raingaugesDataset.Exists(data.Regenschreiber))
					{
						newGaugeItem = raingaugesDataset.CreateNewItem();
						newGaugeItem.Name = data.Regenschreiber;
						raingaugesDataset.Items.Add(newGaugeItem);
					}
					
					InitializeParameterSetIdsDropDown(cmbRaingaugeId, "Raingauge");
					cmbRaingaugeId.Refresh();
				}
				
				// The assigner writes the imported data into the current series using Structure,
				// so Structure has to be set before importing.
				FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.He7RainSeriesAssigner rainSeriesAssigner = new He7RainSeriesAssigner(Structure);
				rainSeriesAssigner.Assign(data, m_mediator.CurrentItem, false, updateRaingauge);
				
				// update current control dependent values (chart, table etc.)
				ValidateTimeSerieControlsEnabledStatus();
				// Enable states are refreshed first, then the chart and table, since the series
				// now holds points and its start and interval are locked.
				UpdateChartAndTableData();
				
			}
			catch(Exception ex)
			{
				// Unlike the other handlers, any failure here shows only the exception message.
				CommonUtils.ShowErrorMessage(this,ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when the dialog was confirmed, the import threw nothing and it
		/// returned an empty error string. rainSeries stays null when the dialog is cancelled.
		/// </summary>
		private bool MakeHeNativeRainSeriesImport(out RegenreiheDO rainSeries, int intervalStep, ref bool updateRaingauge)
		{
			rainSeries = null;
			FrmRegenImport frmDialog = new FrmRegenImport();
			if(frmDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					string ret = "";
 					using(new WaitCursorHelper().Start(false))
					{					
						ExtranIOManager manager = new ExtranIOManager();
						manager.CreateExtranSystem();
						// The fresh entity starts with an empty precipitation list and the
						// interval of the current series, so the imported values use that step.
						rainSeries = manager.ExtranSystem.CreateEntity<RegenreiheDO>();
						rainSeries.Niederschlag = new System.Collections.Generic.List<EvdaniaKeyValuePair<DateTime, double?>>();
						rainSeries.Intervallbreite = intervalStep;
						updateRaingauge = frmDialog.UpdateRegenschreiber;
						// Filter index 1 uses the Regendateien import. Every other index uses
						// RegendateienUVF, which also receives the dialog's Summenlinie setting.
						if(frmDialog.FilterIndex == 1)
						{
							ret = manager.Import.Regendateien(frmDialog.FileNames, rainSeries, frmDialog.UpdateRegenschreiber);
						}
						else
						{
							ret = manager.Import.RegendateienUVF(rainSeries, frmDialog.FileNames, frmDialog.UpdateRegenschreiber, frmDialog.Summenlinie);
						}
					}
					// A non-empty return string is the import's error text.
					if(ret.Length > 0)
					{
						CommonUtils.ShowErrorMessage(this, ret);
						return false;
					}
				}
				catch(Exception ex)
				{
					CommonUtils.ShowErrorMessage(this, ex.Message);
					return false;
				}
				
				return true;
			}
			return false;
		}
		
		public override void OnActivated()
		{
			base.OnActivated();
			// Rebuilds the rain gauge list on each activation so it matches the current Raingauge
			// parameter set.
			InitializeParameterSetIdsComboboxes();
		}
		
		
		private void InitializeParameterSetIdsComboboxes()
		{
			InitializeParameterSetIdsDropDown(cmbRaingaugeId, "Raingauge");
		}

		void cmbIntervalWidth_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while no interval is selected or no series is current. Because of this, the
			// Items.Clear in AjustRainIntervalDropDown cannot reset RainInterval.
			if(CurrentInterval.HasValue && CurrentRainSerie != null)
			{
				CurrentRainSerie.RainInterval = CurrentInterval.Value;
			}
		}

		#region IFogParameterControlHelpCode implementation
		/// <summary>
		/// Get help code depending on current control state.
		/// </summary>
		public FogHelpCodes HelpCode
		{
			// Always the same help code, whatever the control state.
			get { return FogHelpCodes.ParameterRegenreihen; }
		}

		#endregion

		#region IFogStructureAware implementation
		/// <summary>
		/// Set from outside; read when He7RainSeriesAssigner is created during import.
		/// </summary>
		public IFogStructure Structure { get; set;}
		#endregion
		
		#region Designer
		private IContainer components;
		private ToolTip toolTip;
		private Panel pnlListToolbar;
		private Button btnRename;
		private Button btnDelete;
		private Button btnAdd;
		private ListBox lbItems;
		private GroupBox gbParameters;
		private TextBox txtComment;
		private FOGTextControl txtRainSerieId;
		private TextBox txtStation;
		private CheckBox chbModelRain;
		private FogIdEnumerationComboBox cmbRaingaugeId;
		private DateTimePicker dtRainEnd;
		private DateTimePicker dtRainStart;
		private GroupBox grbTable;
		private GroupBox grbChart;
		private DataGridView dgvValues;
		private Panel pnlPointToolbar;
		private Button btnDeleteSelectedRow;
		private Button btnAddRow;
		private Button btnInsertRow;
		private Button btnImportRows;
		private FOGKeyValueCombobox cmbIntervalWidth;
		private ImageList imageList;
		private Button btnCopy;
		private C1Chart chrtRegendaten;
		private DataGridViewTextBoxColumn colTime;
		private DataGridViewTextBoxColumn colValue;
		private TextBox txtMethod;
		private TextBox txtDataBasis;
		private FogNumericControl numRecurrenceInterval;
		private FogNumericControl numDurationPeriod;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The item list allows extended multi-selection and sorts by text. The
		/// grid allows no user-added or user-deleted rows and selects single cells. The series id
		/// box is read-only.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label lblComment;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7RainSeriesControl));
			System.Windows.Forms.Label lblName;
			System.Windows.Forms.Label lblStation;
			System.Windows.Forms.Label lblRainGauge;
			System.Windows.Forms.Label lblRainStart;
			System.Windows.Forms.Label lblRainEnd;
			System.Windows.Forms.Label lblIntervalWidth;
			System.Windows.Forms.Label lblIntervalWidthUnits;
			System.Windows.Forms.Label label1;
			System.Windows.Forms.Label label2;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.Label label7;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnRename = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnImportRows = new System.Windows.Forms.Button();
			this.btnInsertRow = new System.Windows.Forms.Button();
			this.btnDeleteSelectedRow = new System.Windows.Forms.Button();
			this.btnAddRow = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.pnlListToolbar = new System.Windows.Forms.Panel();
			this.lbItems = new System.Windows.Forms.ListBox();
			this.gbParameters = new System.Windows.Forms.GroupBox();
			this.numRecurrenceInterval = new FOG.Common.FogNumericControl(this.components);
			this.numDurationPeriod = new FOG.Common.FogNumericControl(this.components);
			this.txtMethod = new System.Windows.Forms.TextBox();
			this.txtDataBasis = new System.Windows.Forms.TextBox();
			this.grbTable = new System.Windows.Forms.GroupBox();
			this.cmbIntervalWidth = new FOG.Common.FOGKeyValueCombobox();
			this.pnlPointToolbar = new System.Windows.Forms.Panel();
			this.dgvValues = new System.Windows.Forms.DataGridView();
			this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.grbChart = new System.Windows.Forms.GroupBox();
			this.chrtRegendaten = new C1.Win.C1Chart.C1Chart();
			this.dtRainEnd = new System.Windows.Forms.DateTimePicker();
			this.dtRainStart = new System.Windows.Forms.DateTimePicker();
			this.cmbRaingaugeId = new FOG.Common.Controls.FogIdEnumerationComboBox();
			this.chbModelRain = new System.Windows.Forms.CheckBox();
			this.txtStation = new System.Windows.Forms.TextBox();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.txtRainSerieId = new FOG.Common.FOGTextControl(this.components);
			lblComment = new System.Windows.Forms.Label();
			lblName = new System.Windows.Forms.Label();
			lblStation = new System.Windows.Forms.Label();
			lblRainGauge = new System.Windows.Forms.Label();
			lblRainStart = new System.Windows.Forms.Label();
			lblRainEnd = new System.Windows.Forms.Label();
			lblIntervalWidth = new System.Windows.Forms.Label();
			lblIntervalWidthUnits = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			this.pnlListToolbar.SuspendLayout();
			this.gbParameters.SuspendLayout();
			this.grbTable.SuspendLayout();
			this.pnlPointToolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
			this.grbChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).BeginInit();
			this.SuspendLayout();
			// 
			// lblComment
			// 
			resources.ApplyResources(lblComment, "lblComment");
			lblComment.Name = "lblComment";
			// 
			// lblName
			// 
			resources.ApplyResources(lblName, "lblName");
			lblName.Name = "lblName";
			// 
			// lblStation
			// 
			resources.ApplyResources(lblStation, "lblStation");
			lblStation.Name = "lblStation";
			// 
			// lblRainGauge
			// 
			resources.ApplyResources(lblRainGauge, "lblRainGauge");
			lblRainGauge.Name = "lblRainGauge";
			// 
			// lblRainStart
			// 
			resources.ApplyResources(lblRainStart, "lblRainStart");
			lblRainStart.Name = "lblRainStart";
			// 
			// lblRainEnd
			// 
			resources.ApplyResources(lblRainEnd, "lblRainEnd");
			lblRainEnd.Name = "lblRainEnd";
			// 
			// lblIntervalWidth
			// 
			resources.ApplyResources(lblIntervalWidth, "lblIntervalWidth");
			lblIntervalWidth.Name = "lblIntervalWidth";
			// 
			// lblIntervalWidthUnits
			// 
			resources.ApplyResources(lblIntervalWidthUnits, "lblIntervalWidthUnits");
			lblIntervalWidthUnits.Name = "lblIntervalWidthUnits";
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(label4, "label4");
			label4.Name = "label4";
			// 
			// label5
			// 
			resources.ApplyResources(label5, "label5");
			label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(label6, "label6");
			label6.Name = "label6";
			// 
			// label7
			// 
			resources.ApplyResources(label7, "label7");
			label7.Name = "label7";
			// 
			// btnRename
			// 
			resources.ApplyResources(this.btnRename, "btnRename");
			this.btnRename.ImageList = this.imageList;
			this.btnRename.Name = "btnRename";
			this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
			this.btnRename.UseVisualStyleBackColor = true;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.imageList.Images.SetKeyName(0, "add.bmp");
			this.imageList.Images.SetKeyName(1, "delete.bmp");
			this.imageList.Images.SetKeyName(2, "movedown.bmp");
			this.imageList.Images.SetKeyName(3, "moveup.bmp");
			this.imageList.Images.SetKeyName(4, "select.bmp");
			this.imageList.Images.SetKeyName(5, "unselect.bmp");
			this.imageList.Images.SetKeyName(6, "Rename.bmp");
			this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
			this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
			this.imageList.Images.SetKeyName(9, "insert_below.bmp");
			this.imageList.Images.SetKeyName(10, "OpenProjectCommand.bmp");
			this.imageList.Images.SetKeyName(11, "copy.png");
			// 
			// btnDelete
			// 
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.ImageList = this.imageList;
			this.btnDelete.Name = "btnDelete";
			this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
			this.btnDelete.UseVisualStyleBackColor = true;
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.ImageList = this.imageList;
			this.btnAdd.Name = "btnAdd";
			this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
			this.btnAdd.UseVisualStyleBackColor = true;
			// 
			// btnImportRows
			// 
			resources.ApplyResources(this.btnImportRows, "btnImportRows");
			this.btnImportRows.ImageList = this.imageList;
			this.btnImportRows.Name = "btnImportRows";
			this.toolTip.SetToolTip(this.btnImportRows, resources.GetString("btnImportRows.ToolTip"));
			this.btnImportRows.UseVisualStyleBackColor = true;
			this.btnImportRows.Click += new System.EventHandler(this.btnImportRows_Click);
			// 
			// btnInsertRow
			// 
			resources.ApplyResources(this.btnInsertRow, "btnInsertRow");
			this.btnInsertRow.ImageList = this.imageList;
			this.btnInsertRow.Name = "btnInsertRow";
			this.toolTip.SetToolTip(this.btnInsertRow, resources.GetString("btnInsertRow.ToolTip"));
			this.btnInsertRow.UseVisualStyleBackColor = true;
			this.btnInsertRow.Click += new System.EventHandler(this.btnInsertRow_Click);
			// 
			// btnDeleteSelectedRow
			// 
			resources.ApplyResources(this.btnDeleteSelectedRow, "btnDeleteSelectedRow");
			this.btnDeleteSelectedRow.ImageList = this.imageList;
			this.btnDeleteSelectedRow.Name = "btnDeleteSelectedRow";
			this.toolTip.SetToolTip(this.btnDeleteSelectedRow, resources.GetString("btnDeleteSelectedRow.ToolTip"));
			this.btnDeleteSelectedRow.UseVisualStyleBackColor = true;
			this.btnDeleteSelectedRow.Click += new System.EventHandler(this.btnDeleteSelectedRow_Click);
			// 
			// btnAddRow
			// 
			resources.ApplyResources(this.btnAddRow, "btnAddRow");
			this.btnAddRow.ImageList = this.imageList;
			this.btnAddRow.Name = "btnAddRow";
			this.toolTip.SetToolTip(this.btnAddRow, resources.GetString("btnAddRow.ToolTip"));
			this.btnAddRow.UseVisualStyleBackColor = true;
			this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
			// 
			// btnCopy
			// 
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.ImageList = this.imageList;
			this.btnCopy.Name = "btnCopy";
			this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
			this.btnCopy.UseVisualStyleBackColor = true;
			// 
			// pnlListToolbar
			// 
			resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
			this.pnlListToolbar.Controls.Add(this.btnCopy);
			this.pnlListToolbar.Controls.Add(this.btnRename);
			this.pnlListToolbar.Controls.Add(this.btnDelete);
			this.pnlListToolbar.Controls.Add(this.btnAdd);
			this.pnlListToolbar.Name = "pnlListToolbar";
			// 
			// lbItems
			// 
			resources.ApplyResources(this.lbItems, "lbItems");
			this.lbItems.FormattingEnabled = true;
			this.lbItems.Name = "lbItems";
			this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbItems.Sorted = true;
			// 
			// gbParameters
			// 
			resources.ApplyResources(this.gbParameters, "gbParameters");
			this.gbParameters.Controls.Add(label7);
			this.gbParameters.Controls.Add(label5);
			this.gbParameters.Controls.Add(label6);
			this.gbParameters.Controls.Add(this.numRecurrenceInterval);
			this.gbParameters.Controls.Add(label4);
			this.gbParameters.Controls.Add(label3);
			this.gbParameters.Controls.Add(this.numDurationPeriod);
			this.gbParameters.Controls.Add(label2);
			this.gbParameters.Controls.Add(this.txtMethod);
			this.gbParameters.Controls.Add(label1);
			this.gbParameters.Controls.Add(this.txtDataBasis);
			this.gbParameters.Controls.Add(this.grbTable);
			this.gbParameters.Controls.Add(this.grbChart);
			this.gbParameters.Controls.Add(this.dtRainEnd);
			this.gbParameters.Controls.Add(this.dtRainStart);
			this.gbParameters.Controls.Add(lblRainEnd);
			this.gbParameters.Controls.Add(lblRainStart);
			this.gbParameters.Controls.Add(this.cmbRaingaugeId);
			this.gbParameters.Controls.Add(lblRainGauge);
			this.gbParameters.Controls.Add(this.chbModelRain);
			this.gbParameters.Controls.Add(lblStation);
			this.gbParameters.Controls.Add(this.txtStation);
			this.gbParameters.Controls.Add(this.txtComment);
			this.gbParameters.Controls.Add(lblComment);
			this.gbParameters.Controls.Add(this.txtRainSerieId);
			this.gbParameters.Controls.Add(lblName);
			this.gbParameters.Name = "gbParameters";
			this.gbParameters.TabStop = false;
			// 
			// numRecurrenceInterval
			// 
			resources.ApplyResources(this.numRecurrenceInterval, "numRecurrenceInterval");
			this.numRecurrenceInterval.Max = 100000D;
			this.numRecurrenceInterval.Min = -100000D;
			this.numRecurrenceInterval.Name = "numRecurrenceInterval";
			this.numRecurrenceInterval.Precision = -1;
			this.numRecurrenceInterval.Value = null;
			// 
			// numDurationPeriod
			// 
			this.numDurationPeriod.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
			resources.ApplyResources(this.numDurationPeriod, "numDurationPeriod");
			this.numDurationPeriod.Max = int.MaxValue;
			this.numDurationPeriod.Min = int.MinValue;
			this.numDurationPeriod.Name = "numDurationPeriod";
			this.numDurationPeriod.Precision = -1;
			this.numDurationPeriod.Value = null;
			// 
			// txtMethod
			// 
			resources.ApplyResources(this.txtMethod, "txtMethod");
			this.txtMethod.Name = "txtMethod";
			// 
			// txtDataBasis
			// 
			resources.ApplyResources(this.txtDataBasis, "txtDataBasis");
			this.txtDataBasis.Name = "txtDataBasis";
			// 
			// grbTable
			// 
			resources.ApplyResources(this.grbTable, "grbTable");
			this.grbTable.Controls.Add(this.cmbIntervalWidth);
			this.grbTable.Controls.Add(this.pnlPointToolbar);
			this.grbTable.Controls.Add(this.dgvValues);
			this.grbTable.Controls.Add(lblIntervalWidthUnits);
			this.grbTable.Controls.Add(lblIntervalWidth);
			this.grbTable.Name = "grbTable";
			this.grbTable.TabStop = false;
			// 
			// cmbIntervalWidth
			// 
			this.cmbIntervalWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIntervalWidth.FormattingEnabled = true;
			resources.ApplyResources(this.cmbIntervalWidth, "cmbIntervalWidth");
			this.cmbIntervalWidth.Name = "cmbIntervalWidth";
			this.cmbIntervalWidth.SelectedIndexChanged += new System.EventHandler(this.cmbIntervalWidth_SelectedIndexChanged);
			// 
			// pnlPointToolbar
			// 
			resources.ApplyResources(this.pnlPointToolbar, "pnlPointToolbar");
			this.pnlPointToolbar.Controls.Add(this.btnImportRows);
			this.pnlPointToolbar.Controls.Add(this.btnInsertRow);
			this.pnlPointToolbar.Controls.Add(this.btnDeleteSelectedRow);
			this.pnlPointToolbar.Controls.Add(this.btnAddRow);
			this.pnlPointToolbar.Name = "pnlPointToolbar";
			// 
			// dgvValues
			// 
			this.dgvValues.AllowUserToAddRows = false;
			this.dgvValues.AllowUserToDeleteRows = false;
			this.dgvValues.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightCyan;
			this.dgvValues.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			resources.ApplyResources(this.dgvValues, "dgvValues");
			this.dgvValues.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colTime,
			this.colValue});
			this.dgvValues.MultiSelect = false;
			this.dgvValues.Name = "dgvValues";
			this.dgvValues.RowHeadersVisible = false;
			this.dgvValues.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.LavenderBlush;
			this.dgvValues.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			// 
			// colTime
			// 
			this.colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colTime.DefaultCellStyle = dataGridViewCellStyle4;
			this.colTime.FillWeight = 131.9797F;
			resources.ApplyResources(this.colTime, "colTime");
			this.colTime.Name = "colTime";
			this.colTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// colValue
			// 
			this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.colValue.DefaultCellStyle = dataGridViewCellStyle5;
			this.colValue.FillWeight = 68.02031F;
			resources.ApplyResources(this.colValue, "colValue");
			this.colValue.Name = "colValue";
			this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// grbChart
			// 
			resources.ApplyResources(this.grbChart, "grbChart");
			this.grbChart.Controls.Add(this.chrtRegendaten);
			this.grbChart.Name = "grbChart";
			this.grbChart.TabStop = false;
			// 
			// chrtRegendaten
			// 
			resources.ApplyResources(this.chrtRegendaten, "chrtRegendaten");
			this.chrtRegendaten.Name = "chrtRegendaten";
			this.chrtRegendaten.PropBag = resources.GetString("chrtRegendaten.PropBag");
			// 
			// dtRainEnd
			// 
			resources.ApplyResources(this.dtRainEnd, "dtRainEnd");
			this.dtRainEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtRainEnd.Name = "dtRainEnd";
			// 
			// dtRainStart
			// 
			resources.ApplyResources(this.dtRainStart, "dtRainStart");
			this.dtRainStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtRainStart.Name = "dtRainStart";
			// 
			// cmbRaingaugeId
			// 
			this.cmbRaingaugeId.CanNullValue = true;
			this.cmbRaingaugeId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRaingaugeId.FormattingEnabled = true;
			this.cmbRaingaugeId.Ids = null;
			resources.ApplyResources(this.cmbRaingaugeId, "cmbRaingaugeId");
			this.cmbRaingaugeId.Name = "cmbRaingaugeId";
			this.cmbRaingaugeId.NullValue = "<null>";
			// 
			// chbModelRain
			// 
			resources.ApplyResources(this.chbModelRain, "chbModelRain");
			this.chbModelRain.Name = "chbModelRain";
			this.chbModelRain.UseVisualStyleBackColor = true;
			// 
			// txtStation
			// 
			resources.ApplyResources(this.txtStation, "txtStation");
			this.txtStation.Name = "txtStation";
			// 
			// txtComment
			// 
			this.txtComment.AcceptsReturn = true;
			resources.ApplyResources(this.txtComment, "txtComment");
			this.txtComment.Name = "txtComment";
			// 
			// txtRainSerieId
			// 
			resources.ApplyResources(this.txtRainSerieId, "txtRainSerieId");
			this.txtRainSerieId.Editable = false;
			this.txtRainSerieId.Name = "txtRainSerieId";
			this.txtRainSerieId.ReadOnly = true;
			this.txtRainSerieId.Value = "";
			// 
			// He7RainSeriesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlListToolbar);
			this.Controls.Add(this.lbItems);
			this.Controls.Add(this.gbParameters);
			this.Name = "He7RainSeriesControl";
			this.pnlListToolbar.ResumeLayout(false);
			this.gbParameters.ResumeLayout(false);
			this.gbParameters.PerformLayout();
			this.grbTable.ResumeLayout(false);
			this.grbTable.PerformLayout();
			this.pnlPointToolbar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
			this.grbChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region nested type helpers
		/// <summary>
		/// Adds rain-specific steps to the generic list mediator: after each selection change and
		/// each property edit, it updates the parent's controls.
		/// </summary>
		private class He7RainSeriesListToControlMediator : FogParametersListToControlMediator<IHe7RainSerie>
		{
			private readonly He7RainSeriesControl m_parent;
			
			public He7RainSeriesListToControlMediator(He7RainSeriesControl parent)
			{
				m_parent = parent;
			}

			protected override void OnItemChanged(object sender, EventArgs e)
			{
				// Base handling runs first, then enable states, chart and table, and only then are
				// missing start and end values filled in.
				base.OnItemChanged(sender, e);
				m_parent.ValidateTimeSerieControlsEnabledStatus();
				m_parent.UpdateChartAndTableData();
				if(CurrentItem != null)
				{
					// set defaults for empty values
					DateTime? start = CurrentItem.RainStart;
					DateTime? end = CurrentItem.RainEnd;
					// A null or DateTime.MinValue start or end is replaced by
					// DateTimeNowMinutePrecision and written back. This gives a new series
					// concrete times for CreateNewValue to start from.
					if(start == null || start == DateTime.MinValue) start = m_parent.DateTimeNowMinutePrecision;
					if(end == null || end == DateTime.MinValue) end = m_parent.DateTimeNowMinutePrecision;
					CurrentItem.RainStart = start;
					CurrentItem.RainEnd = end;
				}
			}
			
			protected override void OnItemPropertyChanged(object sender, EventArgs e)
			{
				base.OnItemPropertyChanged(sender, e);
				// Any property edit may change whether start and interval stay editable.
				m_parent.ValidateTimeSerieControlsEnabledStatus();
			}
		}

		/// <summary>
		/// Adds the rain series rules to the grid/chart mediator: how new point times are chosen,
		/// where inserts fit, and how pasted rows are placed.
		/// </summary>
		private class He7RainSeriesTimeControlsMediator : He7TimeValueGridWithChartMediator
		{
			private He7RainSeriesControl m_parent;
			
			public He7RainSeriesTimeControlsMediator(He7RainSeriesControl parent)
			{
				m_parent = parent;
			}

			protected override void UpdateTableButtonsEnabledState(int totalRowCount, int firstSelectedRow)
			{
				// Delete needs a selected row (index above -1); add, insert and import are always
				// enabled.
				m_parent.btnDeleteSelectedRow.Enabled = firstSelectedRow > -1;
				m_parent.btnAddRow.Enabled = true;
				m_parent.btnInsertRow.Enabled = true;
				m_parent.btnImportRows.Enabled = true;
			}
			
			protected override IFogSpecialTablePoint CreateNewValue()
			{
				IHe7RainSerieTabularPoint result = (IHe7RainSerieTabularPoint)base.CreateNewValue();
				IHe7RainSerie selectedRainSerie = (IHe7RainSerie)SelectedTimeSerie;

				// The first point is placed at RainStart (the default DateTime when unset), and
				// each later one a full interval after the last point. Example: last point 10:00,
				// interval 15 → 10:15.
				result.Time = SelectedTimeSerie.TableValues.PointCount == 0
					? selectedRainSerie.RainStart.GetValueOrDefault()
					: ((IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[SelectedTimeSerie.TableValues.PointCount - 1]).Time.AddMinutes(TimeSerieInterval);
				return result;
			}
			
			protected override IFogSpecialTablePoint CreateNewValueToInsert(int position)
			{
				// A position at or beyond the end is treated as an append.
				if(position >= SelectedTimeSerie.TableValues.PointCount)
				{
					return CreateNewValue();
				}
				
				// The base point is created before position 0 is checked. Inserting at row 0
				// throws, since there is no earlier point to step from.
				IHe7RainSerieTabularPoint result = (IHe7RainSerieTabularPoint)base.CreateNewValueToInsert(position);
				
				// 1. get real position
				if(position == 0)
				{
					throw new InvalidInsertTablePointPositionException(Resources.CANT_INSERT_POINT_ON_FIRST_POSITION);
				}
				
				// 2. create needed point
				IHe7RainSerieTabularPoint prevTime = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[position - 1];
				IHe7RainSerieTabularPoint nextTime = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[position];
				
				// There is no free slot when the neighbours are at most one interval apart, after
				// rounding the gap to whole minutes. Example: interval 5, prev 10:00, next 10:05 →
				// rejected; next 10:15 → the new point gets 10:05.
				if (TimeSerieInterval >= Math.Round(nextTime.Time.Subtract(prevTime.Time).TotalMinutes, 0))
				{
					throw  new InvalidInsertTablePointPositionException(Resources.NO_PLACE_TO_INSERT_POINT_INTO);
				}

				// The new point lies exactly one interval after its predecessor, not midway
				// between the neighbours.
				result.Time = prevTime.Time.AddMinutes(TimeSerieInterval);

				return result;
			}
			
			
			private int TimeSerieInterval
			{
				// Falls back to 1 minute when no interval is selected.
				get { return m_parent.CurrentInterval ?? m_parent.m_availableIntervals[0]; }
			}
			
			protected override void AppendValuesFromClipboardFromPosition(string[] stringRows, int firstNewPosition)
			{
				if(SelectedTimeSerie == null)
				{
					return;
				}
				
				// Pasting is accepted only at or after the end of the series; a position inside it
				// throws.
				if(firstNewPosition < SelectedTimeSerie.TableValues.PointCount)
				{
					throw new InvalidInsertTablePointPositionException(Resources.NO_PLACE_TO_INSERT_POINT_INTO);
				}
				
				IHe7RainSerieTabularPoint[] newTablePoints = ParsePoints(stringRows);

				// Nothing is added when no row parsed.
				if (newTablePoints.Length != 0)
				{
					AppendOrInsertNewPoints(firstNewPosition, newTablePoints);
				}
			}

			private void AppendOrInsertNewPoints(int firstNewPosition, IHe7RainSerieTabularPoint[] newTablePoints)
			{
				int focusPosition;
				// Points are inserted when the paste starts after row 0 and before the end;
				// otherwise they are appended. The returned row gets the focus.
				if (firstNewPosition != 0 && firstNewPosition < SelectedTimeSerie.TableValues.PointCount)
				{
					focusPosition = InsertNewPoints(firstNewPosition, newTablePoints);
				}
				else 
				{
					focusPosition = AppendNewPoints(newTablePoints);
				}
				GridStrategy.FocusOnRow(focusPosition);
			}

			/// <summary>
			/// Add new table values to selected time serie from given position.
			/// Currently trim changes if out of valid range.
			/// </summary>
			private int InsertNewPoints(int firstPosition, IHe7RainSerieTabularPoint[] newTablePoints)
			{
				IHe7RainSerieTabularPoint prevTime = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[firstPosition - 1];
				IHe7RainSerieTabularPoint nextPoint = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[firstPosition];
				// Only the first and last pasted times are checked against the neighbours. Example
				// with prev 10:00 and next 11:00: pasted 10:10–10:50 goes in whole; 10:10–11:20 is
				// cut to the points before 11:00; a first point at 11:00 or later sends everything
				// to AppendNewPoints.
				if(newTablePoints[0].Time > prevTime.Time && newTablePoints[newTablePoints.Length - 1].Time < nextPoint.Time)
				{
					DoCommand(new FogInsertTablePointsCommand(firstPosition, newTablePoints, SelectedTimeSerie));
					return firstPosition;
				}
				// trim changes
				else if(newTablePoints[0].Time < nextPoint.Time)
				{
					newTablePoints = newTablePoints.Where(point => point.Time < nextPoint.Time).ToArray();
					DoCommand(new FogInsertTablePointsCommand(firstPosition, newTablePoints, SelectedTimeSerie));
					return firstPosition;
				}
				return AppendNewPoints(newTablePoints);
			}
			
			private int AppendNewPoints(IHe7RainSerieTabularPoint[] newTablePoints)
			{
				// Index of the current last point, or -1 when the series is empty. newCount + 1 is
				// the first appended row, returned for focus.
				int newCount = SelectedTimeSerie.TableValues.PointCount - 1;
				IHe7RainSerieTabularPoint lastPointDecorator = newCount >= 0 ? (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues[newCount] : null;
				// The anchor is the last point's time, or RainStart for an empty series.
				DateTime firstTime = lastPointDecorator == null ? ((IHe7RainSerie)SelectedTimeSerie).RainStart.GetValueOrDefault() : lastPointDecorator.Time;
				
				// Only the first pasted time is compared. If it is after the anchor, every point
				// keeps its parsed time.
				if (newTablePoints[0].Time > firstTime)
				{
					DoCommand(new FogAddTablePointsCommand(newTablePoints, SelectedTimeSerie));
					return newCount + 1;
				}
				
				// Otherwise the times are rebuilt from the anchor and only the rain values are
				// kept. Example: anchor 10:00, interval 5, three rows → 10:05, 10:10, 10:15.
				IHe7RainSerieTabularPoint[] pointsToAdd = new IHe7RainSerieTabularPoint[newTablePoints.Length];
				DateTime timeTotal = firstTime;
				for (int i = 0; i < newTablePoints.Length; i++)
				{
					timeTotal = timeTotal.AddMinutes(TimeSerieInterval);
					IHe7RainSerieTabularPoint newPoint = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues.CreateNewValue();
					newPoint.Time = timeTotal;
					newPoint.Rain = newTablePoints[i].Rain;
					pointsToAdd[i] = newPoint;
				}

				DoCommand(new FogAddTablePointsCommand(pointsToAdd, SelectedTimeSerie));
				return newCount + 1;
			}

			private IHe7RainSerieTabularPoint[] ParsePoints(System.Collections.Generic.IEnumerable<string> stringRows)
			{
				var result = new System.Collections.Generic.List<IHe7RainSerieTabularPoint>();
				foreach (string row in stringRows)
				{
					IHe7RainSerieTabularPoint point = (IHe7RainSerieTabularPoint)SelectedTimeSerie.TableValues.CreateNewValue();

					// Rows the selected format cannot parse are dropped silently, so the result
					// may be shorter than the input or empty.
					if (SelectedFormat.TryUpdateRowWithParsedValues(SelectedTimeSerie, point, row))
					{
						result.Add(point);
					}
				}

				return result.ToArray();
			}
			
			protected override void ReplaceWithValuesFromClipboard(string[] stringRows, int firstNewPosition, int lastPosition)
			{
				if (SelectedTimeSerie == null)
				{
					return;
				}
				
				// Same rule as for appending: the replacement must start at or after the end of
				// the series.
				if(firstNewPosition < SelectedTimeSerie.TableValues.PointCount)
				{
					throw new InvalidInsertTablePointPositionException(Resources.NO_PLACE_TO_INSERT_POINT_INTO);
				}

				IHe7RainSerieTabularPoint[] newTablePoints = ParsePoints(stringRows);

				// Removal is skipped only when the paste starts at row 0 without reaching the last
				// row. Otherwise rows firstNewPosition through lastPosition, capped at PointCount,
				// are removed through DoCommand before the new ones are added.
				if(!(firstNewPosition == 0 && lastPosition != SelectedTimeSerie.TableValues.PointCount - 1))
				{
					lastPosition = Math.Min(lastPosition, SelectedTimeSerie.TableValues.PointCount);
					int removeCount = lastPosition - firstNewPosition + 1;
					DoCommand(new FogRemoveTablePointsCommand(firstNewPosition, removeCount, SelectedTimeSerie));
				}

				if (newTablePoints.Length != 0)
				{
					AppendOrInsertNewPoints(firstNewPosition, newTablePoints);
				}
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
				// The back reference is dropped after base disposal, so the mediator no longer
				// holds the control.
				m_parent = null;
			}
		}
		#endregion
	}
}
