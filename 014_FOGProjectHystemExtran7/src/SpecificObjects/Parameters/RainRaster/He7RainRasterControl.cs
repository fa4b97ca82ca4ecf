/*
 * Edits rain raster parameter items in a Windows Forms panel: a list of items with add, delete,
 * rename and copy buttons, and detail fields bound through a mediator to the selected item. A
 * nested mediator subclass reruns ValidateControl after every item or property change, so the
 * directory box always shows the current item's state. A nested map receiver turns a clicked map
 * point into X/Y shifts. OnLoad hands the dataset, default item id, maximum id length and
 * application context to the mediator and receiver and only then initializes them.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using NodaTime;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster
{
	internal class He7RainRasterControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
	{
		/// <summary>
		/// Created in the constructor as the nested subclass, so item changes reach
		/// ValidateControl; its CurrentItem is the item every binding reads and writes.
		/// </summary>
		private readonly FogParametersListToControlMediator<IHe7RainRaster> m_mediator;
		/// <summary>
		/// Not readonly because Dispose sets it to null after disposing it.
		/// </summary>
		private MapCoordinateReciever m_coordinateReciever;
		/// <summary>
		/// Created before InitializeComponent and kept for the control's lifetime; ValidateControl
		/// clears and sets its errors on the directory box only.
		/// </summary>
		private readonly ErrorProvider m_errorProvider;

		public He7RainRasterControl()
		{
			m_errorProvider = new ErrorProvider();
			InitializeComponent();

			// Receives this control so its change overrides can call ValidateControl.
			var mediator = new He7RainRasterControlMediator( this );
			mediator.ListMediator = new DatasetItemListMediator<IHe7RainRaster>
				{
					AddButton = btnAdd,
					DeleteButton = btnDelete,
					RenameButton = btnRename,
					CopyButton = btnCopy,
					ItemsList = lbItems,
					NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7RainRaster>
						{
							NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
						}
				};

			m_mediator = mediator;
			m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;

			var controlMediator = new FogDataItemControlMediator<IHe7RainRaster>();
			m_mediator.ItemControlsMediator = controlMediator;

			// Each binding takes a reader that copies the item's value into the control and a
			// writer that copies it back; a null writer makes the field display-only, as for
			// coordinate system, location, X, Y, columns, rows, cell size, begin and end.
			controlMediator.BindTextBoxToProperty( txtRainRasterName, 
				( textbox, item ) => textbox.Text = item.Name, 
				( textbox, item ) => item.Name = textbox.Text );
			controlMediator.BindTextBoxToProperty( txbComment, 
				( textbox, item ) => textbox.Text = item.Comment, 
				( textbox, item ) => item.Comment = textbox.Text );
			// The combo holds the repo type as a short domain value and converts it back to the
			// nullable enum on write.
			controlMediator.BindDomainComboboxToProperty( domainControlRepoType,
				( control, item ) => control.SelectedDomainValue = (short?)item.RepoType,
				( control, item ) => item.RepoType = control.SelectedDomainValue.ToNullableEnum<He7RainRasterRepoType>() );
			controlMediator.BindTextBoxToProperty( txtRainRasterDirectory,
				( textbox, item ) => textbox.Text = item.Directory,
				( textbox, item ) => item.Directory = textbox.Text );
			controlMediator.BindTextBoxToProperty( txtRegenRasterCoordinateSystem,
				( textbox, item ) => textbox.Text = item.CoordinateSystem,
				null );
			controlMediator.BindTextBoxToProperty( txtRainRasterLocation,
 				( textbox, item ) => textbox.Text = item.Location,
 				null );
			controlMediator.BindNumericControlToProperty( nmRainRasterXPosition,
				( numericControl, item ) => numericControl.Value = item.X,
				null );
			controlMediator.BindNumericControlToProperty( nmRainRasterYPosition,
				( numericControl, item ) => numericControl.Value = item.Y,
				null );
			controlMediator.BindNumericControlToProperty( nmRainRasterXShift,
				( numericControl, item ) => numericControl.Value = item.XShift,
				( numericControl, item ) => item.XShift = (double?)numericControl.Value );
			controlMediator.BindNumericControlToProperty( nmRainRasterYShift,
				( numericControl, item ) => numericControl.Value = item.YShift,
				( numericControl, item ) => item.YShift = (double?)numericControl.Value );
			// The UTC offset is edited as text and parsed back with TimeSpanFromString on write.
			controlMediator.BindTextBoxToProperty( txtOffsetToUTC,
				( textbox, item ) => textbox.Text = item.OffsetToUTC.TimeSpanToString(),
				( textbox, item ) => item.OffsetToUTC = textbox.Text.TimeSpanFromString() );
			controlMediator.BindNumericControlToProperty( nmRainRasterColumns,
				( numericControl, item ) => numericControl.Value = item.Columns,
				null );
			controlMediator.BindNumericControlToProperty( nmRainRasterRows,
				( numericControl, item ) => numericControl.Value = item.Rows,
				null );
			controlMediator.BindNumericControlToProperty( nmRainRasterCellSize,
				( numericControl, item ) => numericControl.Value = item.CellSize,
				null );
			// DateTimePicker.Value cannot be null, so a missing Begin or End shows the current
			// time to the minute instead.
			controlMediator.BindDateTimeControlToProperty( dtRainRasterBegin,
				( picker, item ) => picker.Value = item.Begin ?? DateTimeNowMinutePrecision,
				null );
			controlMediator.BindDateTimeControlToProperty( dtRainRasterEnd,
				( picker, item ) => picker.Value = item.End ?? DateTimeNowMinutePrecision,
				null );

			m_coordinateReciever = new MapCoordinateReciever( this ) { ToolButton = chbSelectOnMap };

			// Writes every text change straight into the current item, alongside the binding's
			// writer; with no item selected the change is dropped.
			txtRainRasterDirectory.TextChanged += ( a, b ) =>
			{
				if ( m_mediator?.CurrentItem != null )
				{
					m_mediator.CurrentItem.Directory = txtRainRasterDirectory.Text;
				}
			};
		}

		/// <summary>
		/// Copies DefaultItemId again before selecting, since it may have changed after OnLoad.
		/// </summary>
		protected override void SelectDefaultItem()
		{
			m_mediator.DefaultItemId = DefaultItemId;
			m_mediator.SelectDefaultItem();
		}

		/// <summary>
		/// Throws InvalidCastException if ParameterSet is not a rain raster parameter set.
		/// </summary>
		private IFogUniqueIdRowProviderDataset<IHe7RainRaster> Dataset =>
			( (IHe7RainRasterParameterSet)ParameterSet ).Dataset;

		protected override void OnLoad( EventArgs e )
		{
			try
			{
				base.OnLoad( e );
				// The repo type choices come from the domain of the dataset field named RepoType
				// and are assigned before the mediator is initialized.
				domainControlRepoType.Domain = Dataset.Element.Fields.FindESRIField( nameof( IHe7RainRaster.RepoType ) ).Domain;
				m_mediator.DefaultItemId = DefaultItemId;
				m_mediator.Dataset = Dataset;
				m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
				m_mediator.Initialize();
				// The receiver needs the application context from the dataset's structure before
				// its own Initialize call.
				m_coordinateReciever.Context = new FOG.Common.ApplicationContext( Dataset.Element.Structure.Application );
				m_coordinateReciever.Initialize();
			}
			catch ( Exception ex )
			{
				// Any setup failure is shown to the user and swallowed, leaving the control partly
				// initialized.
				CommonUtils.ShowUnknownErrorMessage( this, ex );
			}
		}

		protected override void Dispose( bool disposing )
		{
			// The receiver is disposed on both the disposing and finalizer paths; setting it to
			// null keeps a second Dispose call from reaching it again.
			m_coordinateReciever?.Dispose();
			m_coordinateReciever = null;
			if ( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		public FogHelpCodes HelpCode => FogHelpCodes.ParameterRegenraster;
		/// <summary>
		/// Reads 0 when there is no mediator or no item is selected; the null-conditionals
		/// cover both cases.
		/// </summary>
		public double X => m_mediator?.CurrentItem?.X ?? 0d;
		public double Y => m_mediator?.CurrentItem?.Y ?? 0d;

		/// <summary>
		/// Checks run in order: no selected item leaves no error; an empty or missing directory
		/// sets an error and stops; otherwise a repository is built and asked for its info.
		/// </summary>
		private void ValidateControl()
		{
			// Clearing first means any error shown belongs to the current item only.
			m_errorProvider.Clear();
			var item = m_mediator.CurrentItem;
			if ( item == null )
			{
				return;
			}

			var directory = item.Directory;
			if ( string.IsNullOrEmpty( directory ) || !FileSystemContext.Default.DirectoryExists( directory ) )
			{
				m_errorProvider.SetError( txtRainRasterDirectory, Common.Properties.Resources.DIRECTORY_DOES_NOT_EXIST );
				return;
			}

			// A null RepoType becomes the enum's zero value before the numeric cast to
			// ERegenrasterRepoType.
			var type = (ERegenrasterRepoType)item.RepoType.GetValueOrDefault();
			try
			{
				// Requires Structure to be set and its project to be a FogHystemExtran7Project.
				var timeZone = ( (FogHystemExtran7Project)Structure.Project ).TimeZone;
				var repo = RegenrasterRepositoryFactory.Instance.CreateRepository( directory, type, item.OffsetToUTC, timeZone );
				if ( !repo.GetRepositoryInfo() )
				{
					m_errorProvider.SetError( txtRainRasterDirectory,
						string.Format( Resources.FAILED_TO_GET_RAIN_RASTER_REPOSITORY_INFO, directory ) );
				}
			}
			catch ( System.IO.InvalidDataException ex )
			{
				// Data format errors show their message on the directory box; any other exception
				// leaves no mark.
				m_errorProvider.SetError( txtRainRasterDirectory, ex.Message );
			}
			catch ( Exception )
			{
				// ignore
			}
		}

		/// <summary>
		/// Suppressing every key stops typing into the pickers; they have no writer binding, so
		/// edits could not be saved anyway.
		/// </summary>
		private void dtRainRasterBegin_KeyDown( object sender, KeyEventArgs e ) => e.SuppressKeyPress = true;
		private void dtRainRasterEnd_KeyDown( object sender, KeyEventArgs e ) => e.SuppressKeyPress = true;

		private class He7RainRasterControlMediator : FogParametersListToControlMediator<IHe7RainRaster>
		{
			private readonly He7RainRasterControl m_parent;

			public He7RainRasterControlMediator( He7RainRasterControl parent )
			{
				m_parent = parent;
			}

			protected override void OnItemChanged( object sender, EventArgs e )
			{
				base.OnItemChanged( sender, e );
				m_parent.ValidateControl();
			}

			protected override void OnItemPropertyChanged( object sender, EventArgs e )
			{
				base.OnItemPropertyChanged( sender, e );
				m_parent.ValidateControl();
			}
		}

		/// <summary>
		/// Reacts to map clicks while the ToolButton check box is active.
		/// </summary>
		private class MapCoordinateReciever : FogMapCoordinateReciever
		{
			private readonly He7RainRasterControl m_owner;

			public MapCoordinateReciever( He7RainRasterControl owner )
			{
				m_owner = owner;
			}

			protected override void ProcessMapPoint( IPoint point )
			{
				// Projects a copy of the clicked point into the dataset's spatial reference, so
				// the shift is in the raster's own units.
				var currentPointCoordinates = GeometryUtils.Project( point.CreateCopy(), ( (IFogRowProviderDataset)m_owner.Dataset ).Element.ESRISpatialReference );
				// Shift is clicked point minus raster origin: a click at X 3500250 with origin X
				// 3500000 gives XShift 250. With no item selected, X reads 0 and the shift equals
				// the clicked coordinate.
				m_owner.nmRainRasterXShift.Value = currentPointCoordinates.X - m_owner.X;
				m_owner.nmRainRasterYShift.Value = currentPointCoordinates.Y - m_owner.Y;
				// The shifts are also written to the item directly, so the item is updated even if
				// the numeric controls' writers do not fire.
				var raingauge = m_owner.m_mediator.CurrentItem;
				if ( raingauge != null )
				{
					raingauge.XShift = currentPointCoordinates.X - m_owner.X;
					raingauge.YShift = currentPointCoordinates.Y - m_owner.Y;
				}
			}
		}

		/// <summary>
		/// Set by the host through IFogStructureAware; ValidateControl reads the project's time
		/// zone from it.
		/// </summary>
		public IFogStructure Structure { get; set; }

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lbItems;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Panel pnlListToolbar;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.GroupBox grbRaingaugeParameters;
		private System.Windows.Forms.TextBox txbComment;
		private FOG.Common.FOGTextControl txtRainRasterName;
		private System.Windows.Forms.GroupBox grbRainRastedData;
		private FOG.Common.FOGTextControl txtRainRasterLocation;
		private FOG.Common.FOGTextControl txtRegenRasterCoordinateSystem;
		private FOG.Common.FogNumericControl nmRainRasterCellSize;
		private FOG.Common.FogNumericControl nmRainRasterRows;
		private FOG.Common.FogNumericControl nmRainRasterColumns;
		private FOG.Common.FogNumericControl nmRainRasterYPosition;
		private FOG.Common.FogNumericControl nmRainRasterXPosition;
		private System.Windows.Forms.DateTimePicker dtRainRasterEnd;
		private System.Windows.Forms.DateTimePicker dtRainRasterBegin;
		private FOG.Common.Controls.FolderPathControl txtRainRasterDirectory;
		private FOG.Common.FogNumericControl nmRainRasterYShift;
		private FOG.Common.FogNumericControl nmRainRasterXShift;
		private System.Windows.Forms.CheckBox chbSelectOnMap;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox grbInfo;
		private FOG.Common.FOGDomainControl domainControlRepoType;
		private System.Windows.Forms.TextBox txtOffsetToUTC;
		private System.Windows.Forms.Label lblOffsetToUTCUnits;
		private System.Windows.Forms.Label lblOffetToUTC;

		/// <summary>
		/// Numeric fields for position, rows, columns and cell size are read-only, matching their
		/// display-only bindings; only the shifts accept input.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label lblComment;
			System.Windows.Forms.Label lblName;
			System.Windows.Forms.Label lblRainRasterDirectory;
			System.Windows.Forms.Label lblRainRasterCoordinateSystem;
			System.Windows.Forms.Label lblRainRasterLocation;
			System.Windows.Forms.Label lblRainRasterX;
			System.Windows.Forms.Label lblRainRasterY;
			System.Windows.Forms.Label lblRainRasterColumns;
			System.Windows.Forms.Label lblRainRasterRows;
			System.Windows.Forms.Label lblRainRasterCellSize;
			System.Windows.Forms.Label lblRainRasterBegin;
			System.Windows.Forms.Label lblRainRasterEnd;
			System.Windows.Forms.Label lblRainRasterYShift;
			System.Windows.Forms.Label lblRainRasterXShift;
			System.Windows.Forms.Label label1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( He7RainRasterControl ) );
			this.lbItems = new System.Windows.Forms.ListBox();
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.pnlListToolbar = new System.Windows.Forms.Panel();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.grbRaingaugeParameters = new System.Windows.Forms.GroupBox();
			this.domainControlRepoType = new FOG.Common.FOGDomainControl( this.components );
			this.txtRainRasterDirectory = new FOG.Common.Controls.FolderPathControl();
			this.grbRainRastedData = new System.Windows.Forms.GroupBox();
			this.txtOffsetToUTC = new System.Windows.Forms.TextBox();
			this.lblOffsetToUTCUnits = new System.Windows.Forms.Label();
			this.lblOffetToUTC = new System.Windows.Forms.Label();
			this.nmRainRasterCellSize = new FOG.Common.FogNumericControl( this.components );
			this.nmRainRasterColumns = new FOG.Common.FogNumericControl( this.components );
			this.nmRainRasterYPosition = new FOG.Common.FogNumericControl( this.components );
			this.grbInfo = new System.Windows.Forms.GroupBox();
			this.dtRainRasterEnd = new System.Windows.Forms.DateTimePicker();
			this.dtRainRasterBegin = new System.Windows.Forms.DateTimePicker();
			this.chbSelectOnMap = new System.Windows.Forms.CheckBox();
			this.nmRainRasterRows = new FOG.Common.FogNumericControl( this.components );
			this.nmRainRasterXPosition = new FOG.Common.FogNumericControl( this.components );
			this.nmRainRasterYShift = new FOG.Common.FogNumericControl( this.components );
			this.nmRainRasterXShift = new FOG.Common.FogNumericControl( this.components );
			this.txtRainRasterLocation = new FOG.Common.FOGTextControl( this.components );
			this.txtRegenRasterCoordinateSystem = new FOG.Common.FOGTextControl( this.components );
			this.txbComment = new System.Windows.Forms.TextBox();
			this.txtRainRasterName = new FOG.Common.FOGTextControl( this.components );
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			lblComment = new System.Windows.Forms.Label();
			lblName = new System.Windows.Forms.Label();
			lblRainRasterDirectory = new System.Windows.Forms.Label();
			lblRainRasterCoordinateSystem = new System.Windows.Forms.Label();
			lblRainRasterLocation = new System.Windows.Forms.Label();
			lblRainRasterX = new System.Windows.Forms.Label();
			lblRainRasterY = new System.Windows.Forms.Label();
			lblRainRasterColumns = new System.Windows.Forms.Label();
			lblRainRasterRows = new System.Windows.Forms.Label();
			lblRainRasterCellSize = new System.Windows.Forms.Label();
			lblRainRasterBegin = new System.Windows.Forms.Label();
			lblRainRasterEnd = new System.Windows.Forms.Label();
			lblRainRasterYShift = new System.Windows.Forms.Label();
			lblRainRasterXShift = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			this.pnlListToolbar.SuspendLayout();
			this.grbRaingaugeParameters.SuspendLayout();
			this.grbRainRastedData.SuspendLayout();
			this.grbInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblComment
			// 
			resources.ApplyResources( lblComment, "lblComment" );
			lblComment.Name = "lblComment";
			// 
			// lblName
			// 
			resources.ApplyResources( lblName, "lblName" );
			lblName.Name = "lblName";
			// 
			// lblRainRasterDirectory
			// 
			resources.ApplyResources( lblRainRasterDirectory, "lblRainRasterDirectory" );
			lblRainRasterDirectory.Name = "lblRainRasterDirectory";
			// 
			// lblRainRasterCoordinateSystem
			// 
			resources.ApplyResources( lblRainRasterCoordinateSystem, "lblRainRasterCoordinateSystem" );
			lblRainRasterCoordinateSystem.Name = "lblRainRasterCoordinateSystem";
			// 
			// lblRainRasterLocation
			// 
			resources.ApplyResources( lblRainRasterLocation, "lblRainRasterLocation" );
			lblRainRasterLocation.Name = "lblRainRasterLocation";
			// 
			// lblRainRasterX
			// 
			resources.ApplyResources( lblRainRasterX, "lblRainRasterX" );
			lblRainRasterX.Name = "lblRainRasterX";
			// 
			// lblRainRasterY
			// 
			resources.ApplyResources( lblRainRasterY, "lblRainRasterY" );
			lblRainRasterY.Name = "lblRainRasterY";
			// 
			// lblRainRasterColumns
			// 
			resources.ApplyResources( lblRainRasterColumns, "lblRainRasterColumns" );
			lblRainRasterColumns.Name = "lblRainRasterColumns";
			// 
			// lblRainRasterRows
			// 
			resources.ApplyResources( lblRainRasterRows, "lblRainRasterRows" );
			lblRainRasterRows.Name = "lblRainRasterRows";
			// 
			// lblRainRasterCellSize
			// 
			resources.ApplyResources( lblRainRasterCellSize, "lblRainRasterCellSize" );
			lblRainRasterCellSize.Name = "lblRainRasterCellSize";
			// 
			// lblRainRasterBegin
			// 
			resources.ApplyResources( lblRainRasterBegin, "lblRainRasterBegin" );
			lblRainRasterBegin.Name = "lblRainRasterBegin";
			// 
			// lblRainRasterEnd
			// 
			resources.ApplyResources( lblRainRasterEnd, "lblRainRasterEnd" );
			lblRainRasterEnd.Name = "lblRainRasterEnd";
			// 
			// lblRainRasterYShift
			// 
			resources.ApplyResources( lblRainRasterYShift, "lblRainRasterYShift" );
			lblRainRasterYShift.Name = "lblRainRasterYShift";
			// 
			// lblRainRasterXShift
			// 
			resources.ApplyResources( lblRainRasterXShift, "lblRainRasterXShift" );
			lblRainRasterXShift.Name = "lblRainRasterXShift";
			// 
			// label1
			// 
			resources.ApplyResources( label1, "label1" );
			label1.Name = "label1";
			// 
			// lbItems
			// 
			resources.ApplyResources( this.lbItems, "lbItems" );
			this.lbItems.FormattingEnabled = true;
			this.lbItems.Name = "lbItems";
			this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbItems.Sorted = true;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList.ImageStream" ) ) );
			this.imageList.TransparentColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 212 ) ) ) ), ( (int)( ( (byte)( 208 ) ) ) ), ( (int)( ( (byte)( 200 ) ) ) ) );
			this.imageList.Images.SetKeyName( 0, "add.bmp" );
			this.imageList.Images.SetKeyName( 1, "delete.bmp" );
			this.imageList.Images.SetKeyName( 2, "movedown.bmp" );
			this.imageList.Images.SetKeyName( 3, "moveup.bmp" );
			this.imageList.Images.SetKeyName( 4, "select.bmp" );
			this.imageList.Images.SetKeyName( 5, "unselect.bmp" );
			this.imageList.Images.SetKeyName( 6, "Rename.bmp" );
			this.imageList.Images.SetKeyName( 7, "FindOnMap.bmp" );
			this.imageList.Images.SetKeyName( 8, "SelectOnMap.bmp" );
			this.imageList.Images.SetKeyName( 9, "copy.png" );
			// 
			// pnlListToolbar
			// 
			this.pnlListToolbar.Controls.Add( this.btnCopy );
			this.pnlListToolbar.Controls.Add( this.btnRename );
			this.pnlListToolbar.Controls.Add( this.btnDelete );
			this.pnlListToolbar.Controls.Add( this.btnAdd );
			resources.ApplyResources( this.pnlListToolbar, "pnlListToolbar" );
			this.pnlListToolbar.Name = "pnlListToolbar";
			// 
			// btnCopy
			// 
			resources.ApplyResources( this.btnCopy, "btnCopy" );
			this.btnCopy.ImageList = this.imageList;
			this.btnCopy.Name = "btnCopy";
			this.toolTip.SetToolTip( this.btnCopy, resources.GetString( "btnCopy.ToolTip" ) );
			this.btnCopy.UseVisualStyleBackColor = true;
			// 
			// btnRename
			// 
			resources.ApplyResources( this.btnRename, "btnRename" );
			this.btnRename.ImageList = this.imageList;
			this.btnRename.Name = "btnRename";
			this.toolTip.SetToolTip( this.btnRename, resources.GetString( "btnRename.ToolTip" ) );
			this.btnRename.UseVisualStyleBackColor = true;
			// 
			// btnDelete
			// 
			resources.ApplyResources( this.btnDelete, "btnDelete" );
			this.btnDelete.ImageList = this.imageList;
			this.btnDelete.Name = "btnDelete";
			this.toolTip.SetToolTip( this.btnDelete, resources.GetString( "btnDelete.ToolTip" ) );
			this.btnDelete.UseVisualStyleBackColor = true;
			// 
			// btnAdd
			// 
			resources.ApplyResources( this.btnAdd, "btnAdd" );
			this.btnAdd.ImageList = this.imageList;
			this.btnAdd.Name = "btnAdd";
			this.toolTip.SetToolTip( this.btnAdd, resources.GetString( "btnAdd.ToolTip" ) );
			this.btnAdd.UseVisualStyleBackColor = true;
			// 
			// grbRaingaugeParameters
			// 
			resources.ApplyResources( this.grbRaingaugeParameters, "grbRaingaugeParameters" );
			this.grbRaingaugeParameters.Controls.Add( label1 );
			this.grbRaingaugeParameters.Controls.Add( this.domainControlRepoType );
			this.grbRaingaugeParameters.Controls.Add( this.txtRainRasterDirectory );
			this.grbRaingaugeParameters.Controls.Add( this.grbRainRastedData );
			this.grbRaingaugeParameters.Controls.Add( lblRainRasterLocation );
			this.grbRaingaugeParameters.Controls.Add( this.txtRainRasterLocation );
			this.grbRaingaugeParameters.Controls.Add( lblRainRasterCoordinateSystem );
			this.grbRaingaugeParameters.Controls.Add( this.txtRegenRasterCoordinateSystem );
			this.grbRaingaugeParameters.Controls.Add( lblRainRasterDirectory );
			this.grbRaingaugeParameters.Controls.Add( this.txbComment );
			this.grbRaingaugeParameters.Controls.Add( lblComment );
			this.grbRaingaugeParameters.Controls.Add( this.txtRainRasterName );
			this.grbRaingaugeParameters.Controls.Add( lblName );
			this.grbRaingaugeParameters.Name = "grbRaingaugeParameters";
			this.grbRaingaugeParameters.TabStop = false;
			// 
			// domainControlRepoType
			// 
			this.domainControlRepoType.CanNullValue = false;
			this.domainControlRepoType.Domain = null;
			this.domainControlRepoType.DomainNamesFilter = null;
			this.domainControlRepoType.DomainValuesFilter = null;
			this.domainControlRepoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.domainControlRepoType.FormattingEnabled = true;
			resources.ApplyResources( this.domainControlRepoType, "domainControlRepoType" );
			this.domainControlRepoType.MaxViewNames = 8;
			this.domainControlRepoType.Name = "domainControlRepoType";
			this.domainControlRepoType.SelectedDomainIndex = -1;
			this.domainControlRepoType.SelectedDomainName = null;
			this.domainControlRepoType.SelectedDomainValue = null;
			// 
			// txtRainRasterDirectory
			// 
			this.txtRainRasterDirectory.Description = null;
			resources.ApplyResources( this.txtRainRasterDirectory, "txtRainRasterDirectory" );
			this.txtRainRasterDirectory.Name = "txtRainRasterDirectory";
			this.txtRainRasterDirectory.ShowNewFolderButton = false;
			this.txtRainRasterDirectory.UseLabelAsPathStorage = false;
			// 
			// grbRainRastedData
			// 
			resources.ApplyResources( this.grbRainRastedData, "grbRainRastedData" );
			this.grbRainRastedData.Controls.Add( this.txtOffsetToUTC );
			this.grbRainRastedData.Controls.Add( this.lblOffsetToUTCUnits );
			this.grbRainRastedData.Controls.Add( this.lblOffetToUTC );
			this.grbRainRastedData.Controls.Add( lblRainRasterColumns );
			this.grbRainRastedData.Controls.Add( lblRainRasterY );
			this.grbRainRastedData.Controls.Add( lblRainRasterEnd );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterCellSize );
			this.grbRainRastedData.Controls.Add( lblRainRasterBegin );
			this.grbRainRastedData.Controls.Add( lblRainRasterX );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterColumns );
			this.grbRainRastedData.Controls.Add( lblRainRasterCellSize );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterYPosition );
			this.grbRainRastedData.Controls.Add( lblRainRasterRows );
			this.grbRainRastedData.Controls.Add( this.grbInfo );
			this.grbRainRastedData.Controls.Add( this.chbSelectOnMap );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterRows );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterXPosition );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterYShift );
			this.grbRainRastedData.Controls.Add( this.nmRainRasterXShift );
			this.grbRainRastedData.Controls.Add( lblRainRasterYShift );
			this.grbRainRastedData.Controls.Add( lblRainRasterXShift );
			this.grbRainRastedData.Name = "grbRainRastedData";
			this.grbRainRastedData.TabStop = false;
			// 
			// txtOffsetToUTC
			// 
			resources.ApplyResources( this.txtOffsetToUTC, "txtOffsetToUTC" );
			this.txtOffsetToUTC.Name = "txtOffsetToUTC";
			// 
			// lblOffsetToUTCUnits
			// 
			resources.ApplyResources( this.lblOffsetToUTCUnits, "lblOffsetToUTCUnits" );
			this.lblOffsetToUTCUnits.Name = "lblOffsetToUTCUnits";
			// 
			// lblOffetToUTC
			// 
			resources.ApplyResources( this.lblOffetToUTC, "lblOffetToUTC" );
			this.lblOffetToUTC.Name = "lblOffetToUTC";
			// 
			// nmRainRasterCellSize
			// 
			resources.ApplyResources( this.nmRainRasterCellSize, "nmRainRasterCellSize" );
			this.nmRainRasterCellSize.Max = 1000000D;
			this.nmRainRasterCellSize.Min = -1000000D;
			this.nmRainRasterCellSize.Name = "nmRainRasterCellSize";
			this.nmRainRasterCellSize.Precision = 4;
			this.nmRainRasterCellSize.ReadOnly = true;
			this.nmRainRasterCellSize.Value = null;
			// 
			// nmRainRasterColumns
			// 
			this.nmRainRasterColumns.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
			resources.ApplyResources( this.nmRainRasterColumns, "nmRainRasterColumns" );
			this.nmRainRasterColumns.Max = 2147483647;
			this.nmRainRasterColumns.Min = -2147483648;
			this.nmRainRasterColumns.Name = "nmRainRasterColumns";
			this.nmRainRasterColumns.Precision = -1;
			this.nmRainRasterColumns.ReadOnly = true;
			this.nmRainRasterColumns.Value = null;
			// 
			// nmRainRasterYPosition
			// 
			resources.ApplyResources( this.nmRainRasterYPosition, "nmRainRasterYPosition" );
			this.nmRainRasterYPosition.Max = 1000000000D;
			this.nmRainRasterYPosition.Min = -1000000000D;
			this.nmRainRasterYPosition.Name = "nmRainRasterYPosition";
			this.nmRainRasterYPosition.Precision = 4;
			this.nmRainRasterYPosition.ReadOnly = true;
			this.nmRainRasterYPosition.Value = null;
			// 
			// grbInfo
			// 
			this.grbInfo.Controls.Add( this.dtRainRasterEnd );
			this.grbInfo.Controls.Add( this.dtRainRasterBegin );
			resources.ApplyResources( this.grbInfo, "grbInfo" );
			this.grbInfo.Name = "grbInfo";
			this.grbInfo.TabStop = false;
			// 
			// dtRainRasterEnd
			// 
			resources.ApplyResources( this.dtRainRasterEnd, "dtRainRasterEnd" );
			this.dtRainRasterEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtRainRasterEnd.Name = "dtRainRasterEnd";
			this.dtRainRasterEnd.KeyDown += new System.Windows.Forms.KeyEventHandler( this.dtRainRasterEnd_KeyDown );
			// 
			// dtRainRasterBegin
			// 
			resources.ApplyResources( this.dtRainRasterBegin, "dtRainRasterBegin" );
			this.dtRainRasterBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtRainRasterBegin.Name = "dtRainRasterBegin";
			this.dtRainRasterBegin.KeyDown += new System.Windows.Forms.KeyEventHandler( this.dtRainRasterBegin_KeyDown );
			// 
			// chbSelectOnMap
			// 
			resources.ApplyResources( this.chbSelectOnMap, "chbSelectOnMap" );
			this.chbSelectOnMap.ImageList = this.imageList;
			this.chbSelectOnMap.Name = "chbSelectOnMap";
			this.chbSelectOnMap.UseVisualStyleBackColor = true;
			// 
			// nmRainRasterRows
			// 
			this.nmRainRasterRows.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
			resources.ApplyResources( this.nmRainRasterRows, "nmRainRasterRows" );
			this.nmRainRasterRows.Max = 2147483647;
			this.nmRainRasterRows.Min = -2147483648;
			this.nmRainRasterRows.Name = "nmRainRasterRows";
			this.nmRainRasterRows.Precision = -1;
			this.nmRainRasterRows.ReadOnly = true;
			this.nmRainRasterRows.Value = null;
			// 
			// nmRainRasterXPosition
			// 
			resources.ApplyResources( this.nmRainRasterXPosition, "nmRainRasterXPosition" );
			this.nmRainRasterXPosition.Max = 1000000000D;
			this.nmRainRasterXPosition.Min = -1000000000D;
			this.nmRainRasterXPosition.Name = "nmRainRasterXPosition";
			this.nmRainRasterXPosition.Precision = 4;
			this.nmRainRasterXPosition.ReadOnly = true;
			this.nmRainRasterXPosition.Value = null;
			// 
			// nmRainRasterYShift
			// 
			resources.ApplyResources( this.nmRainRasterYShift, "nmRainRasterYShift" );
			this.nmRainRasterYShift.Max = 1000000000D;
			this.nmRainRasterYShift.Min = -1000000000D;
			this.nmRainRasterYShift.Name = "nmRainRasterYShift";
			this.nmRainRasterYShift.Precision = 4;
			this.nmRainRasterYShift.Value = null;
			// 
			// nmRainRasterXShift
			// 
			resources.ApplyResources( this.nmRainRasterXShift, "nmRainRasterXShift" );
			this.nmRainRasterXShift.Max = 1000000000D;
			this.nmRainRasterXShift.Min = -1000000000D;
			this.nmRainRasterXShift.Name = "nmRainRasterXShift";
			this.nmRainRasterXShift.Precision = 4;
			this.nmRainRasterXShift.Value = null;
			// 
			// txtRainRasterLocation
			// 
			this.txtRainRasterLocation.Editable = false;
			resources.ApplyResources( this.txtRainRasterLocation, "txtRainRasterLocation" );
			this.txtRainRasterLocation.Name = "txtRainRasterLocation";
			this.txtRainRasterLocation.ReadOnly = true;
			this.txtRainRasterLocation.Value = "";
			// 
			// txtRegenRasterCoordinateSystem
			// 
			this.txtRegenRasterCoordinateSystem.Editable = false;
			resources.ApplyResources( this.txtRegenRasterCoordinateSystem, "txtRegenRasterCoordinateSystem" );
			this.txtRegenRasterCoordinateSystem.Name = "txtRegenRasterCoordinateSystem";
			this.txtRegenRasterCoordinateSystem.ReadOnly = true;
			this.txtRegenRasterCoordinateSystem.Value = "";
			// 
			// txbComment
			// 
			this.txbComment.AcceptsReturn = true;
			resources.ApplyResources( this.txbComment, "txbComment" );
			this.txbComment.Name = "txbComment";
			// 
			// txtRainRasterName
			// 
			resources.ApplyResources( this.txtRainRasterName, "txtRainRasterName" );
			this.txtRainRasterName.Editable = false;
			this.txtRainRasterName.Name = "txtRainRasterName";
			this.txtRainRasterName.ReadOnly = true;
			this.txtRainRasterName.Value = "";
			// 
			// $this
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.grbRaingaugeParameters );
			this.Controls.Add( this.pnlListToolbar );
			this.Controls.Add( this.lbItems );
			this.Name = "He7RainRasterControl";
			this.pnlListToolbar.ResumeLayout( false );
			this.grbRaingaugeParameters.ResumeLayout( false );
			this.grbRaingaugeParameters.PerformLayout();
			this.grbRainRastedData.ResumeLayout( false );
			this.grbRainRastedData.PerformLayout();
			this.grbInfo.ResumeLayout( false );
			this.ResumeLayout( false );
		}
	}
}
