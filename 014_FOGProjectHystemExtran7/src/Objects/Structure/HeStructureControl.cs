/*
 * A WinForms editor for one structure object, built on FogObjectControl. It binds the object's
 * fields to controls through data control strategies and keeps three grids of related items: node
 * items, edge items and previous structures. It can add or remove those items from the current map
 * selection, select or flash them on the map, rebuild the object's geometry as a rectangle around
 * them, and recalculate the catchment values. Setup runs in a fixed order. The constructor
 * registers the strategies, calls Init and builds the grid strategies and the map receiver.
 * AfterInit sets coordinate bounds and starts the receiver. OnLoad binds the grids to the datasets
 * and creates the map context that the selection, flash and geometry handlers use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureEdgeItem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureNodeItem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructurePreviousStructureItem;
using FOG.Project.Network.Selection;
using FOG.Project.Objects;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    public class HeStructureControl : FogObjectControl
    {
        /// <summary>
        /// Handles a point picked on the map. It stores the point's coordinates in the edited
        /// object's X and Y fields, projected into the spatial reference that the object uses.
        /// </summary>
        private class MapCoordinateReciever : FogMapCoordinateReciever
        {
            private readonly IFogObject m_object;

            public MapCoordinateReciever(IFogObject @object)
            {
                m_object = @object;
            }

            protected override void ProcessMapPoint(IPoint point)
            {
                if (m_object != null)
                {
                    // Uses the object's own geometry reference when there is one. With no
                    // geometry, or a geometry without a reference, it falls back to the reference
                    // of the "Bauwerk" feature class.
                    ISpatialReference targetReference = m_object.Geometry?.SpatialReference
                        ?? ((IGeoDataset)m_object.Structure["Bauwerk"].ESRIFeatureClass).SpatialReference;
                    // The projection is applied to a copy of the picked point, not to the point
                    // the base class passed in.
                    IPoint projectedPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(point), targetReference);
                    m_object.SetValueNoValidation("X", projectedPoint.X);
                    m_object.SetValueNoValidation("Y", projectedPoint.Y);
                }
            }
        }

        /// <summary>
        /// Created in AfterInit from Structure.Application and passed to the coordinate receiver
        /// before that receiver is initialized.
        /// </summary>
        private FOG.Common.ApplicationContext m_context;

        /// <summary>
        /// Fills cmbGroupCatchment. Built in the constructor and re-run through
        /// FillCatchmentGroups.
        /// </summary>
        private He7GroupFilterStrategy m_groupFilterStrategy;

        /// <summary>
        /// The grid strategies are created in InitGridViewStrategies. OnLoad then gives them their
        /// dataset and structure name, so they are not usable before OnLoad has run.
        /// </summary>
        private StructureNodeItemGridStrategy m_nodeItemGridStrategy;

        private StructureEdgeItemGridStrategy m_edgeItemGridStrategy;

        private StructurePreviousStructureItemGridStrategy m_previousStructureItemGridStrategy;

        /// <summary>
        /// Set only in OnLoad. The selection, flash and geometry handlers read DefaultMapContext
        /// from it.
        /// </summary>
        private FOG.Common.ApplicationContext m_appContext;

        /// <summary>
        /// These three accessors return null when the edited object is not a HeStructureObject.
        /// Every handler that uses them dereferences the result directly.
        /// </summary>
        private HeStructureNodeItemDataset NodeItemDataset => (m_object as HeStructureObject)?.NodeItemDataset;
        private HeStructureEdgeItemDataset EdgeItemDataset => (m_object as HeStructureObject)?.EdgeItemDataset;
        private HeStructurePreviousStructureItemDataset PreviousStructureItemDataset => (m_object as HeStructureObject)?.PreviousStructureItemDataset;

        private TextBox txtRemark;
        private MapCoordinateReciever m_coordinateReceiver;
        private System.ComponentModel.IContainer components;
        private Button btnFind;
        private FOGTextControl txtName;
        private Label lblCatchmentID;
        private TabControl tabControl;
        private TabPage tpCommon;
        private TabPage tpEventBalancing;
        private CheckBox chbSelectOnMap;
        private Label labelYCoordinate;
        private Label labelXCoord;
        private FogNumericControl numYCoordinate;
        private FogNumericControl numXCoordinate;
        private ImageList imageList;
        private FOGTableFieldControl cmbStreet;
        private CheckBox chkStructureWithOverflow;
        private FOGDomainControl cmbTypeOfStructure;
        private FogNumericControl nmSeparationDuration;
        private FogNumericControl nmEndFlowValue;
        private FogNumericControl nmBeginFlowValue;
        private CheckBox chbEventIndividual;
        private CheckBox chbEventBalance;
        private TabPage tpCatchment;
        private He7GroupFilterControl cmbGroupCatchment;
        private Label label3;
        private Label label8;
        private Label label9;
        private FogNumericControl numConcentrationDryWeatherRunoff;
        private Label label6;
        private Label label7;
        private FogNumericControl numTravelTimeCatchmentArea;
        private Label label4;
        private Label label5;
        private FogNumericControl numVolumeSewerSystem;
        private Label label2;
        private Label label1;
        private FogNumericControl numVolumeStructure;
        private TabPage tpManholeElements;
        private DataGridView dgvNodeItems;
        private Button btnDeleteSelectedNodes;
        private TabPage tpTransportElements;
        private DataGridView dgvEdgeItems;
        private Button btnDeleteSelectedEdges;
        private TabPage tpPreviousStructures;
        private DataGridView dgvPreviousStructures;
        private Button btnRemoveSelectedPreviousStructures;
        private GroupBox gbSelection;
        private Button btnSelect;
        private Button btnRemoveSelected;
        private Button btnAddFromSelection;
        private Button btnFlash;
        private DataGridViewTextBoxColumn ColNodeName;
        private DataGridViewTextBoxColumn ColNodePlanningState;
        private DataGridViewTextBoxColumn ColNodeType;
        private DataGridViewCheckBoxColumn ColNodeBalance;
        private DataGridViewTextBoxColumn ColNodeInfo;
        private DataGridViewTextBoxColumn ColEdgeName;
        private DataGridViewTextBoxColumn ColEdgePlanningState;
        private DataGridViewTextBoxColumn ColEdgeType;
        private DataGridViewComboBoxColumn ColEdgeCategory;
        private DataGridViewCheckBoxColumn ColEdgeBalance;
        private DataGridViewTextBoxColumn ColPreviousStructureName;
        private DataGridViewTextBoxColumn ColPreviousStructureTravelTime;
        private Panel panelEventBalance;
        private Panel panelIndividualSettings;
        private Button btnUpdateGeometry;
        private Button btnCalculateCatchment;
        private Label label16;
        private GroupBox gbRainwaterArea;
        private Label label14;
        private FogNumericControl numFlaecheRWUnbefestigt;
        private Label label15;
        private Label label12;
        private FogNumericControl numFlaecheRWBefestigt;
        private Label label13;
        private Label label11;
        private FogNumericControl numFlaecheRw;
        private Label label10;
        private FogNumericControl numTWEinzugsgebiet;
        private Label label17;
        private Label label18;
        private FogNumericControl numQtSiedlungstyp;
        private Label label19;
        private Label label20;
        private FogNumericControl numQtEinzeleinleiter;
        private Label label21;
        private Label label22;
        private FogNumericControl numQtGesamt;
        private Label label23;
        private FogNumericControl numEinwohnerzahl;
        private Label label25;

        public HeStructureControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order of these steps matters. All strategies are registered before Init(fogObject),
        /// so Init can push the object's values into them. The grid strategies are created after
        /// Init and filled later in OnLoad.
        /// </summary>
        public HeStructureControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
        {
            ControlHelpCode = FogHelpCodes.HeStructure;
            // Lowers these four catchment inputs to a minimum of 0, replacing the designer's
            // minimum of -1000000000.
            numVolumeStructure.Min = 0d;
            numVolumeSewerSystem.Min = 0d;
            numTravelTimeCatchmentArea.Min = 0d;
            numConcentrationDryWeatherRunoff.Min = 0d;

            InitializeControlBindingToElement(objectGroupFactory, groupName);

            AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtName));
            AddControlStrategy(new FogFindControlStrategy("Name", "Bauwerk", btnFind));
            AddControlStrategy(new FogDataControlStrategy("Kommentar", FogObjectPropertyType.String, txtRemark));
            AddControlStrategy(new FogDataControlStrategy("X", FogObjectPropertyType.Double, numXCoordinate));
            AddControlStrategy(new FogDataControlStrategy("Y", FogObjectPropertyType.Double, numYCoordinate));
            // The street combo takes its choices from the "Streets" lookup source, not from a
            // domain.
            AddControlStrategy(new FogDataControlStrategy("Strasse", FogObjectPropertyType.Field, cmbStreet) { Lookup = new FogControlLookupSource("Streets") });
            AddControlStrategy(new FogDataControlStrategy("Entlastungsbauwerk", FogObjectPropertyType.Boolean, chkStructureWithOverflow));
            AddControlStrategy(new FogDataControlStrategy("ArtDWAA166", FogObjectPropertyType.Domain, cmbTypeOfStructure));
            AddControlStrategy(new FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, chbEventBalance));
            AddControlStrategy(new FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, chbEventIndividual));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, nmBeginFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, nmEndFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, nmSeparationDuration));

            // The catchment field is a Delegate-type binding. The three functions below move its
            // value to and from the group filter combobox as plain text, and refill the list of
            // groups.
            AddControlStrategy(new FogDataControlStrategy("Einzugsgebiet", FogObjectPropertyType.Delegate, cmbGroupCatchment)
            {
                CustomAssignToControlAction = AssignToCatchmentControl,
                CustomGetValueFromControlFunction = GetCatchmentFunction,
                CustomFillControlAction = FillCatchmentGroups
            });
            
            AddControlStrategy(new FogDataControlStrategy("VolumenBauwerk", FogObjectPropertyType.Double, numVolumeStructure));
            AddControlStrategy(new FogDataControlStrategy("VolumenKanalnetz", FogObjectPropertyType.Double, numVolumeSewerSystem));
            AddControlStrategy(new FogDataControlStrategy("FliesszeitEinzugsgebiet", FogObjectPropertyType.Double, numTravelTimeCatchmentArea));
            AddControlStrategy(new FogDataControlStrategy("Konzentration_Trockenwetterabfluss", FogObjectPropertyType.Double, numConcentrationDryWeatherRunoff));
            AddControlStrategy(new FogDataControlStrategy("FlaecheRW", FogObjectPropertyType.Double, numFlaecheRw));
            AddControlStrategy(new FogDataControlStrategy("FlaecheRWBefestigt", FogObjectPropertyType.Double, numFlaecheRWBefestigt));
            AddControlStrategy(new FogDataControlStrategy("FlaecheRWUnbefestigt", FogObjectPropertyType.Double, numFlaecheRWUnbefestigt));
            AddControlStrategy(new FogDataControlStrategy("TWEinzugsgebiet", FogObjectPropertyType.Double, numTWEinzugsgebiet));
            AddControlStrategy(new FogDataControlStrategy("QtSiedlungstyp", FogObjectPropertyType.Double, numQtSiedlungstyp));
            AddControlStrategy(new FogDataControlStrategy("QtEinzeleinleiter", FogObjectPropertyType.Double, numQtEinzeleinleiter));
            AddControlStrategy(new FogDataControlStrategy("QtGesamt", FogObjectPropertyType.Double, numQtGesamt));
            AddControlStrategy(new FogDataControlStrategy("Einwohnerzahl", FogObjectPropertyType.Double, numEinwohnerzahl));

            // Created after the strategies are registered. It is tied to this control's Structure
            // and fills cmbGroupCatchment.
            m_groupFilterStrategy = new He7GroupFilterStrategy(Structure)
            {
                Combobox = cmbGroupCatchment,
            };

            // Fills the catchment list before Init, so the combobox already holds its groups when
            // the stored value is applied.
            FillCatchmentGroups();

            Init(fogObject);

            InitGridViewStrategies();

            // The receiver gets the object passed to this constructor, and chbSelectOnMap acts as
            // its map tool. AfterInit supplies its context and initializes it.
            m_coordinateReceiver = new MapCoordinateReciever(fogObject)
            {
                ToolButton = chbSelectOnMap
            };
        }

        /// <summary>
        /// Gives each grid strategy its dataset, initializes it, sets the owning structure name
        /// from m_object.ID, and only then loads its rows. After that it creates the map context
        /// and wires the catchment combobox. Any failure is shown to the user as an error message.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                m_nodeItemGridStrategy.NodeItemDataset = NodeItemDataset;
                m_nodeItemGridStrategy.Initialize();
                m_nodeItemGridStrategy.BauwerkName = m_object.ID;
                m_nodeItemGridStrategy.UpdateValues();

                m_edgeItemGridStrategy.EdgeItemDataset = EdgeItemDataset;
                m_edgeItemGridStrategy.Initialize();
                m_edgeItemGridStrategy.BauwerkName = m_object.ID;
                m_edgeItemGridStrategy.UpdateValues();

                m_previousStructureItemGridStrategy.PreviousStructureItemDataset = PreviousStructureItemDataset;
                m_previousStructureItemGridStrategy.Initialize();
                m_previousStructureItemGridStrategy.BauwerkName = m_object.ID;
                m_previousStructureItemGridStrategy.UpdateValues();

                m_appContext = new FOG.Common.ApplicationContext(Structure.Extension.Application);

                // Brings the two event-balance panels in line with the checkbox states that Init
                // has already loaded.
                UpdateBalanceEnabledStates();

                // Subscribed only now, so filling the groups in the constructor cannot trigger it.
                // Each later change of group writes the new text into "Einzugsgebiet" and
                // recalculates the catchment values right away.
                cmbGroupCatchment.SelectedGroupChanged += (sender, args) =>
                {
                    if (m_object != null)
                    {
                        m_object.SetValueNoValidation("Einzugsgebiet", cmbGroupCatchment.Text);
                        TryCalculateCatchmentProperties();
                    }
                };

            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Maps each grid column to a property of the list item and to the column adapter that
        /// converts it. The node info column is hidden. The edge category column is a combobox
        /// whose choices come from EdgeCategoryColumn.Items.
        /// </summary>
        private void InitGridViewStrategies()
        {
            // Manhole Item Grid
            m_nodeItemGridStrategy = new StructureNodeItemGridStrategy
            {
                DataGrid = dgvNodeItems
            };

            m_nodeItemGridStrategy.BindToColumn(ColNodeName, listItem => listItem.NodeName, new FogSpecialObjectTableStringColumn());
            m_nodeItemGridStrategy.BindToColumn(ColNodeBalance, listItem => listItem.IsBalanceEnabled, new FogSpecialObjectTableBooleanColumn());
            m_nodeItemGridStrategy.BindToColumn(ColNodePlanningState, listItem => listItem.PlanningState, new FogSpecialObjectTableStringColumn());
            m_nodeItemGridStrategy.BindToColumn(ColNodeType, listItem => listItem.Type, new FogSpecialObjectTableStringColumn());
            ColNodeInfo.Visible = false;

            // Edge item Grid
            m_edgeItemGridStrategy = new StructureEdgeItemGridStrategy
            {
                DataGrid = dgvEdgeItems
            };

            m_edgeItemGridStrategy.BindToColumn(ColEdgeName, listItem => listItem.EdgeName, new FogSpecialObjectTableStringColumn());
            m_edgeItemGridStrategy.BindToColumn(ColEdgePlanningState, listItem => listItem.PlanningState, new FogSpecialObjectTableStringColumn());
            m_edgeItemGridStrategy.BindToColumn(ColEdgeType, listItem => listItem.Type, new FogSpecialObjectTableStringColumn());
            m_edgeItemGridStrategy.BindToColumn(ColEdgeBalance, listItem => listItem.IsBalanceEnabled, new FogSpecialObjectTableBooleanColumn());


            // The category combobox stores each item's Value and shows its DisplayName. The bound
            // Category has to match one of those values; new edge items start at 0.
            ColEdgeCategory.DataSource = EdgeCategoryColumn.Items;
            ColEdgeCategory.ValueMember = nameof(HeStructureEdgeCategoryItem.Value);
            ColEdgeCategory.DisplayMember = nameof(HeStructureEdgeCategoryItem.DisplayName);

            m_edgeItemGridStrategy.BindToColumn(ColEdgeCategory, listItem => listItem.Category, new EdgeCategoryColumn());

            
            // Previous Structure Grid
            m_previousStructureItemGridStrategy = new StructurePreviousStructureItemGridStrategy
            {
                DataGrid = dgvPreviousStructures
            };

            m_previousStructureItemGridStrategy.BindToColumn(ColPreviousStructureName, listItem => listItem.PreviousStructureName, new FogSpecialObjectTableStringColumn());
            m_previousStructureItemGridStrategy.BindToColumn(ColPreviousStructureTravelTime, listItem => listItem.FlowTime, new FogSpecialObjectTableDoubleColumn());

        }

        /// <summary>
        /// Any value that is not a string, null included, clears the catchment combobox text.
        /// </summary>
        private void AssignToCatchmentControl(object value)
        {
            if (value is string catchment)
            {
                cmbGroupCatchment.Text = catchment;
            }
            else
            {
                cmbGroupCatchment.Text = null;
            }
        }

        /// <summary>
        /// Returns the combobox text as-is, so an empty selection yields the text the combobox
        /// currently shows.
        /// </summary>
        private object GetCatchmentFunction()
        {
            return cmbGroupCatchment.Text;
        }


        /// <summary>
        /// Re-initializing the strategy reloads the catchment groups into the combobox. This is
        /// also registered as the binding's fill action.
        /// </summary>
        private void FillCatchmentGroups()
        {
            m_groupFilterStrategy.Initialize();
        }

        /// <summary>
        /// Limits the X and Y inputs to the XY domain of the "Bauwerk" feature class's spatial
        /// reference, replacing the designer's range of -1000000000 to 1000000000. It then creates
        /// the application context and initializes the map receiver before calling the base
        /// AfterInit.
        /// </summary>
        public override void AfterInit()
        {
            double xmin;
            double xmax;
            double ymin;
            double ymax;
            ((IGeoDataset)Structure["Bauwerk"].ESRIFeatureClass).SpatialReference.GetDomain(out xmin, out xmax, out ymin, out ymax);

            numXCoordinate.Min = xmin;
            numXCoordinate.Max = xmax;
            numYCoordinate.Min = ymin;
            numYCoordinate.Max = ymax;

            m_context = new FOG.Common.ApplicationContext(Structure.Application);
            m_coordinateReceiver.Context = m_context;
            m_coordinateReceiver.Initialize();
            
            base.AfterInit();
        }

        #region APPLY
        /// <summary>
        /// Before the base class sets the control value, it updates which event fields are enabled.
        /// For EventBalance, the individual checkbox follows the new value, and the three numbers
        /// stay enabled only if the individual checkbox is also already checked. For example,
        /// EventBalance false disables all four controls. For EventIndividual, the three numbers
        /// follow its value alone.
        /// </summary>
        public override void ApplyValueToControl(string name, object value)
        {
            if (name == "EventBalance")
            {
                bool eventBalanceValue = FogValuesConverter.ToBoolean(value, false);
                chbEventIndividual.Enabled = eventBalanceValue;
                nmBeginFlowValue.Enabled = eventBalanceValue && chbEventIndividual.Checked;
                nmEndFlowValue.Enabled = eventBalanceValue && chbEventIndividual.Checked;
                nmSeparationDuration.Enabled = eventBalanceValue && chbEventIndividual.Checked;
            }
            else if (name == "EventIndividual")
            {
                bool individualValue = FogValuesConverter.ToBoolean(value, false);
                nmBeginFlowValue.Enabled = individualValue;
                nmEndFlowValue.Enabled = individualValue;
                nmSeparationDuration.Enabled = individualValue;
            }

            base.ApplyValueToControl(name, value);

            // After a name change, the node and edge grids take the new name as their structure
            // name. The previous-structure grid keeps the name it received in OnLoad.
            if (name == "Name")
            {
                m_nodeItemGridStrategy.BauwerkName = (string)value;
                m_edgeItemGridStrategy.BauwerkName = (string)value;
            }
        }
        #endregion

        /// <summary>
        /// The map receiver is disposed whatever the value of disposing is. Setting the field to
        /// null keeps a second Dispose call from disposing it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_coordinateReceiver?.Dispose();
            m_coordinateReceiver = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region #### MANHOLE ITEMS ####

        /// <summary>
        /// Removes the rows selected in the node grid through its strategy and reports any error in
        /// a message box.
        /// </summary>
        private void btnDeleteSelectedNodes_Click(object sender, EventArgs e)
        {
            try
            {
                m_nodeItemGridStrategy.RemoveSelected();
            }
            catch(Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion #### MANHOLE ITEMS ####


        #region #### EDGE ITEMS ####

        private void btnDeleteSelectedEdges_Click(object sender, EventArgs e)
        {
            try
            {
                m_edgeItemGridStrategy.RemoveSelected();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion #### EDGE ITEMS ####


        #region #### PREVIOUS STRUCTURE ITEMS ####


        private void btnRemoveSelectedPreviousStructures_Click(object sender, EventArgs e)
        {
            try
            {
                m_previousStructureItemGridStrategy.RemoveSelected();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion #### PREVIOUS STRUCTURE ITEMS ####


        #region #### SELECTION ####

        /// <summary>
        /// Reads the map selection grouped by element name and sends each group to a grid. Manhole,
        /// Basin, Soakaway and Outlet go to the node items. The eight link types go to the edge
        /// items, and Bauwerk goes to the previous structures. Any other group is ignored. A
        /// feature whose ID is already present as an item name in the target dataset is skipped.
        /// </summary>
        private void btnAddFromSelection_Click(object sender, EventArgs e)
        {
            try
            {
                using (new WaitCursorHelper().Start())
                {
                    var selectedItemGroup = GetSelectedItems();
                    foreach (var selectedItems in selectedItemGroup)
                    {
                        string elementName = selectedItems.Key;
                        
                        switch(elementName)
                        {
                            case "Manhole":
                            case "Basin":
                            case "Soakaway":
                            case "Outlet":
                                var newManholeItems = new List<IHeStructureNodeItem>();
                                foreach (var selectedItem in selectedItems)
                                {
                                    bool manholeAlreadyExists = NodeItemDataset.EditableItems.Any(i => i.NodeName == selectedItem.ID);
                                    if (manholeAlreadyExists)
                                    {
                                        continue;
                                    }

                                    // New node items point at the selected feature and this
                                    // structure and start with balancing off. The cast to
                                    // HeStructureNodeItem expects CreateNewItem to return that
                                    // class, so its meta info fields (shown as planning state and
                                    // type) can be filled.
                                    var newManholeItem = NodeItemDataset.CreateNewItem();
                                    newManholeItem.NodeName = selectedItem.ID;
                                    newManholeItem.StructureName = m_object.ID;
                                    newManholeItem.IsBalanceEnabled = false;
                                    ((HeStructureNodeItem)newManholeItem).UpdateMetaInfoFields();
                                    newManholeItems.Add(newManholeItem);
                                }
                                m_nodeItemGridStrategy.AddItems(newManholeItems);
                                break;
                            case "Orifice":
                            case "Valve":
                            case "Throttle":
                            case "Pipe":
                            case "Weir":
                            case "Pump":
                            case "QController":
                            case "HController":
                                var newEdgeItems = new List<IHeStructureEdgeItem>();
                                foreach (var selectedItem in selectedItems)
                                {
                                    bool edgeAlreadyExists = EdgeItemDataset.EditableItems.Any(i => i.EdgeName == selectedItem.ID);
                                    if (edgeAlreadyExists)
                                    {
                                        continue;
                                    }

                                    // New edge items start in category 0, which has to be one of
                                    // the values offered by the category combobox column.
                                    var newEdgeItem = EdgeItemDataset.CreateNewItem();
                                    newEdgeItem.EdgeName = selectedItem.ID;
                                    newEdgeItem.StructureName = m_object.ID;
                                    newEdgeItem.Category = 0;
                                    ((HeStructureEdgeItem)newEdgeItem).UpdateMetaInfoFields();
                                    newEdgeItems.Add(newEdgeItem);
                                }
                                m_edgeItemGridStrategy.AddItems(newEdgeItems);
                                break;
                            case "Bauwerk":
                                var newPreviousStructureItems = new List<IHeStructurePreviousStructureItem>();
                                foreach (var selectedItem in selectedItems)
                                {
                                    bool structureExists = PreviousStructureItemDataset.EditableItems.Any(i => i.PreviousStructureName == selectedItem.ID);
                                    if (structureExists)
                                    {
                                        continue;
                                    }

                                    // Previous-structure items get only the two names. Their flow
                                    // time is left at whatever CreateNewItem sets.
                                    var newPreviousStructureItem = PreviousStructureItemDataset.CreateNewItem();
                                    newPreviousStructureItem.PreviousStructureName = selectedItem.ID;
                                    newPreviousStructureItem.StructureName = m_object.ID;
                                    newPreviousStructureItems.Add(newPreviousStructureItem);
                                }
                                m_previousStructureItemGridStrategy.AddItems(newPreviousStructureItems);
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// For each selected group, it collects the feature IDs into a set. It then removes every
        /// item in the matching dataset whose node, edge or previous-structure name is in that set.
        /// Items that are not selected on the map stay.
        /// </summary>
        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            try
            {
                using (new WaitCursorHelper().Start())
                {
                    foreach (var selectedItems in GetSelectedItems())
                    {
                        string elementName = selectedItems.Key;
                        var selectedIds = selectedItems.Select(i => i.ID).ToHashSet();
                        switch (elementName)
                        {
                            case "Manhole":
                            case "Basin":
                            case "Soakaway":
                            case "Outlet":
                                m_nodeItemGridStrategy.Remove(
                                    NodeItemDataset.EditableItems
                                    .Where(i => selectedIds.Contains(i.NodeName))
                                    .ToArray()
                                    );
                                break;
                            case "Orifice":
                            case "Valve":
                            case "Throttle":
                            case "Pipe":
                            case "Weir":
                            case "Pump":
                            case "QController":
                            case "HController":
                                m_edgeItemGridStrategy.Remove(
                                    EdgeItemDataset.EditableItems
                                    .Where(i => selectedIds.Contains(i.EdgeName))
                                    .ToArray()
                                    );
                                break;
                            case "Bauwerk":
                                m_previousStructureItemGridStrategy.Remove(
                                    PreviousStructureItemDataset.EditableItems
                                    .Where(i => selectedIds.Contains(i.PreviousStructureName))
                                    .ToArray()
                                    );
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Puts the items that are not deleted on the map selection. Every node item name is looked
        /// up under the "Manhole" element and every edge item name under "Pipe", and only those two
        /// elements are selected. The He7SelectionCompleter then extends the selection, with both
        /// structure flags set.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                using (new WaitCursorHelper().Start())
                {
                    // add selected
                    FogNamedHashsets<string> selectedElementNames = new FogNamedHashsets<string>();
                    foreach (var manhole in NodeItemDataset.EditableItems.WithoutDeletedItems())
                    {
                        selectedElementNames.AddItem("Manhole", manhole.NodeName);
                    };
                    foreach (var pipe in EdgeItemDataset.EditableItems.WithoutDeletedItems())
                    {
                        selectedElementNames.AddItem("Pipe", pipe.EdgeName);
                    };

                    // select
                    var selector = new FOG.Project.Network.Selection.MapFeaturesSelector
                    {
                        Structure = this.Structure,
                        Map = m_appContext.DefaultMapContext,
                        AllElementNames = new HashSet<string> { "Manhole", "Pipe" }
                    };

                    selector.SelectMapFeaturesByElementNames(selectedElementNames);

                    var completer = new He7SelectionCompleter
                    {
                        Structure = this.Structure,
                        MapContext = m_appContext.DefaultMapContext,
                        AddManholesStructures = true,
                        AddPipeStructures = true
                    };
                    completer.CompleteSelection();
                }
            }
            catch(Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Reads only the current map selection, with network, area and rain gauge completion
        /// turned off, for the structure and node/link element names listed. The caller treats each
        /// group's Key as the element name.
        /// </summary>
        private IEnumerable<IGrouping<string, FogSelectionConstructor.SelectionItem>> GetSelectedItems()
        {
            var selector = new He7AddSelectedItemsStrategy
            {
                UseMapSelection = true,
                CompleteNetworkSelection = false,
                CompleteAreaSelection = false,
                CompleteRaingaugeSelection = false,
                SelectedElementNames = new List<string>
                {
                    "Bauwerk",
                    "Manhole", "Basin", "Soakaway", "Outlet", 
                    "Pipe", "Orifice", "Weir", "Pump", "Valve", "Throttle", "QController", "HController"
                },
                AppContext = m_appContext,
                Structure = m_object.Structure
            };

            var selectedItemGroup = selector.AddItems();
            return selectedItemGroup;
        }


        /// <summary>
        /// Collects the shapes of the node and edge items that are not deleted, as "Manhole" and
        /// "Pipe" features, into a geometry bag in the map's spatial reference. The bag is flashed
        /// only when at least one shape was found.
        /// </summary>
        private void btnFlash_Click(object sender, EventArgs e)
        {
            try
            {
                ISpatialReference spatialReference = m_appContext.DefaultMapContext.Map.SpatialReference;
                IGeometryCollection geometries = new GeometryBagClass() { SpatialReference = spatialReference };

                AddGeometries(geometries, "Manhole", NodeItemDataset.EditableItems.WithoutDeletedItems().Select(i => i.NodeName).ToList());
                AddGeometries(geometries, "Pipe", EdgeItemDataset.EditableItems.WithoutDeletedItems().Select(i => i.EdgeName).ToList());

                if (geometries.GeometryCount > 0)
                {
                    m_appContext.DefaultMapContext.FlashGeometry(geometries as IGeometry, 300);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Adds the shapes of the features of one element whose ID field value is in names. An
        /// empty list returns early without running any query. Empty shapes are skipped, and
        /// ShapeCopy is added rather than the feature's own shape.
        /// </summary>
        private void AddGeometries(IGeometryCollection geometries, string elementName, List<string> names)
        {
            if (!names.Any())
            {
                return;
            }

            IFogElement element = Structure[elementName];
            string condition = element.IdFieldInList(element.Fields.IDFieldName, names);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, condition);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, filter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    if (!feature.Shape.IsEmpty)
                    {
                        geometries.AddGeometry(feature.ShapeCopy);
                    }
                }
            }
        }

        #endregion #### SELECTION ####

        #region #### EVENT BALANCE ####

        private void chbEventBalance_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBalanceEnabledStates();
        }

        private void chbEventIndividual_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBalanceEnabledStates();
        }


        /// <summary>
        /// The whole balance panel follows chbEventBalance. The individual settings need both boxes
        /// checked, so unchecking balance disables them even if individual stays checked.
        /// </summary>
        private void UpdateBalanceEnabledStates()
        {
            panelEventBalance.Enabled = chbEventBalance.Checked;

            panelIndividualSettings.Enabled = chbEventBalance.Checked && chbEventIndividual.Checked;
        }

        #endregion


        #region #### GEOMETRY ####


        /// <summary>
        /// Replaces the object's geometry with a rectangle around the node and edge items that are
        /// not deleted. If no item shape is found, it uses the object's X/Y point, provided both
        /// values are set. With nothing at all, it shows an error. After writing the geometry it
        /// sets "HatRealeGeometrie" to false.
        /// </summary>
        private void btnUpdateGeometry_Click(object sender, EventArgs e)
        {
            try
            {
                ISpatialReference spatialReference = m_appContext.DefaultMapContext.Map.SpatialReference;
                IGeometryCollection geometries = new GeometryBagClass() { SpatialReference = spatialReference };

                AddGeometries(geometries, "Manhole", NodeItemDataset.EditableItems.WithoutDeletedItems().Select(i => i.NodeName).ToList());
                AddGeometries(geometries, "Pipe", EdgeItemDataset.EditableItems.WithoutDeletedItems().Select(i => i.EdgeName).ToList());
                
                double? x = m_object.GetNullableValue<double>("X");
                double? y = m_object.GetNullableValue<double>("Y");

                if (geometries.GeometryCount == 0 && x.HasValue && y.HasValue)
                {
                    geometries.AddGeometry(GeometryUtils.CreatePoint(x.Value, y.Value));
                }

                if (geometries.GeometryCount > 0)
                {
                    IEnvelope newEnvelope = (geometries as IGeometry).Envelope;
                    // Grows the envelope by a factor of 1.1 in each direction (ratio mode). Next,
                    // the shorter side is raised to at least 20% of the longer side: 100 by 10
                    // becomes 100 by 20. Last, each side is raised to at least 5. A single point
                    // gives a 0 by 0 envelope, which the expansion leaves at 0, so it ends up 5 by
                    // 5.
                    newEnvelope.Expand(1.1, 1.1, true);
                    if (newEnvelope.Width * 0.2 > newEnvelope.Height)
                    {
                        newEnvelope.Height = newEnvelope.Width * 0.2;
                    }
                    else if (newEnvelope.Height * 0.2 > newEnvelope.Width)
                    {
                        newEnvelope.Width = newEnvelope.Height * 0.2;
                    }

                    if (newEnvelope.Width < 5)
                    {
                        newEnvelope.Width = 5;
                    }

                    if (newEnvelope.Height < 5)
                    {
                        newEnvelope.Height = 5;
                    }

                    IPoint llp = GeometryUtils.CreatePoint(newEnvelope.XMin, newEnvelope.YMin);
                    IPoint ulp = GeometryUtils.CreatePoint(newEnvelope.XMin, newEnvelope.YMax);
                    IPoint urp = GeometryUtils.CreatePoint(newEnvelope.XMax, newEnvelope.YMax);
                    IPoint lrp = GeometryUtils.CreatePoint(newEnvelope.XMax, newEnvelope.YMin);

                    // The ring starts and ends on the lower-left corner so the polygon is closed:
                    // lower left, upper left, upper right, lower right.
                    IGeometry newGeometry = GeometryUtils.CreatePolygon(new IPoint[] { llp, ulp, urp, lrp, llp });
                    m_object.Geometry = newGeometry;
                    m_object.SetValueNoValidation("HatRealeGeometrie", false);
                }
                else
                {
                    CommonUtils.ShowErrorMessage(this, Resources.NOT_ENOUGH_GEOMETRIES_TO_UPDATE_STUCTURE_GEOMETRY);
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        #endregion #### GEOMETRY ####

        #region #### CATCHMENT ####

        private void btnCalculateCatchment_Click(object sender, EventArgs e)
        {
            TryCalculateCatchmentProperties();
        }

        /// <summary>
        /// Recalculation is skipped when the object is not a HeStructureObject. A
        /// FogValidationException shows its own message to the user; any other exception shows the
        /// generic unknown-error message.
        /// </summary>
        private void TryCalculateCatchmentProperties()
        {
            try
            {
                using (new WaitCursorHelper().Start())
                {
                    if (m_object is HeStructureObject structure)
                    {
                        structure.CalculateCatchmentProperties();
                    }
                }
            }
            catch (FogValidationException ex)
            {
                CommonUtils.ShowErrorMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }
        #endregion #### CATCHMENT ####


        #region Component Designer generated code
        /// <summary>
        /// Builds the layout, applies the localized resources and wires the click and
        /// CheckedChanged handlers used above. The computed catchment fields (areas, dry-weather
        /// inflows, population) are read-only here, so only the bound object values and the
        /// catchment calculation change them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label lblStreet;
            System.Windows.Forms.Label lblTypeOfStructure;
            System.Windows.Forms.Label lbSeparationDurationUnit;
            System.Windows.Forms.Label lbSeparationDuration;
            System.Windows.Forms.Label lbEndFlowValueUnit;
            System.Windows.Forms.Label lbEndFlowValue;
            System.Windows.Forms.Label lbBeginFlowValueUnit;
            System.Windows.Forms.Label lbBeginFlowValue;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOG.Project.HystemExtran7.Objects.Structure.HeStructureControl));
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.txtName = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpCommon = new System.Windows.Forms.TabPage();
            this.btnUpdateGeometry = new System.Windows.Forms.Button();
            this.cmbTypeOfStructure = new FOG.Common.FOGDomainControl(this.components);
            this.chkStructureWithOverflow = new System.Windows.Forms.CheckBox();
            this.cmbStreet = new FOG.Common.FOGTableFieldControl(this.components);
            this.chbSelectOnMap = new System.Windows.Forms.CheckBox();
            this.labelYCoordinate = new System.Windows.Forms.Label();
            this.labelXCoord = new System.Windows.Forms.Label();
            this.numYCoordinate = new FOG.Common.FogNumericControl(this.components);
            this.numXCoordinate = new FOG.Common.FogNumericControl(this.components);
            this.tpEventBalancing = new System.Windows.Forms.TabPage();
            this.panelEventBalance = new System.Windows.Forms.Panel();
            this.chbEventIndividual = new System.Windows.Forms.CheckBox();
            this.panelIndividualSettings = new System.Windows.Forms.Panel();
            this.nmBeginFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.nmSeparationDuration = new FOG.Common.FogNumericControl(this.components);
            this.nmEndFlowValue = new FOG.Common.FogNumericControl(this.components);
            this.chbEventBalance = new System.Windows.Forms.CheckBox();
            this.tpManholeElements = new System.Windows.Forms.TabPage();
            this.btnDeleteSelectedNodes = new System.Windows.Forms.Button();
            this.dgvNodeItems = new System.Windows.Forms.DataGridView();
            this.ColNodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNodePlanningState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNodeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNodeBalance = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColNodeInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpTransportElements = new System.Windows.Forms.TabPage();
            this.btnDeleteSelectedEdges = new System.Windows.Forms.Button();
            this.dgvEdgeItems = new System.Windows.Forms.DataGridView();
            this.ColEdgeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEdgePlanningState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEdgeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEdgeCategory = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColEdgeBalance = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpPreviousStructures = new System.Windows.Forms.TabPage();
            this.btnRemoveSelectedPreviousStructures = new System.Windows.Forms.Button();
            this.dgvPreviousStructures = new System.Windows.Forms.DataGridView();
            this.ColPreviousStructureName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPreviousStructureTravelTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpCatchment = new System.Windows.Forms.TabPage();
            this.numEinwohnerzahl = new FOG.Common.FogNumericControl(this.components);
            this.label25 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.numQtGesamt = new FOG.Common.FogNumericControl(this.components);
            this.label23 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.numQtEinzeleinleiter = new FOG.Common.FogNumericControl(this.components);
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numQtSiedlungstyp = new FOG.Common.FogNumericControl(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gbRainwaterArea = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.numFlaecheRWUnbefestigt = new FOG.Common.FogNumericControl(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numFlaecheRWBefestigt = new FOG.Common.FogNumericControl(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numFlaecheRw = new FOG.Common.FogNumericControl(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.numTWEinzugsgebiet = new FOG.Common.FogNumericControl(this.components);
            this.btnCalculateCatchment = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numConcentrationDryWeatherRunoff = new FOG.Common.FogNumericControl(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numTravelTimeCatchmentArea = new FOG.Common.FogNumericControl(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numVolumeSewerSystem = new FOG.Common.FogNumericControl(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numVolumeStructure = new FOG.Common.FogNumericControl(this.components);
            this.cmbGroupCatchment = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.gbSelection = new System.Windows.Forms.GroupBox();
            this.btnFlash = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnRemoveSelected = new System.Windows.Forms.Button();
            this.btnAddFromSelection = new System.Windows.Forms.Button();
            lblComment = new System.Windows.Forms.Label();
            lblStreet = new System.Windows.Forms.Label();
            lblTypeOfStructure = new System.Windows.Forms.Label();
            lbSeparationDurationUnit = new System.Windows.Forms.Label();
            lbSeparationDuration = new System.Windows.Forms.Label();
            lbEndFlowValueUnit = new System.Windows.Forms.Label();
            lbEndFlowValue = new System.Windows.Forms.Label();
            lbBeginFlowValueUnit = new System.Windows.Forms.Label();
            lbBeginFlowValue = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.tpEventBalancing.SuspendLayout();
            this.panelEventBalance.SuspendLayout();
            this.panelIndividualSettings.SuspendLayout();
            this.tpManholeElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeItems)).BeginInit();
            this.tpTransportElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeItems)).BeginInit();
            this.tpPreviousStructures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviousStructures)).BeginInit();
            this.tpCatchment.SuspendLayout();
            this.gbRainwaterArea.SuspendLayout();
            this.gbSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // lblStreet
            // 
            resources.ApplyResources(lblStreet, "lblStreet");
            lblStreet.Name = "lblStreet";
            // 
            // lblTypeOfStructure
            // 
            resources.ApplyResources(lblTypeOfStructure, "lblTypeOfStructure");
            lblTypeOfStructure.Name = "lblTypeOfStructure";
            // 
            // lbSeparationDurationUnit
            // 
            resources.ApplyResources(lbSeparationDurationUnit, "lbSeparationDurationUnit");
            lbSeparationDurationUnit.Name = "lbSeparationDurationUnit";
            // 
            // lbSeparationDuration
            // 
            resources.ApplyResources(lbSeparationDuration, "lbSeparationDuration");
            lbSeparationDuration.Name = "lbSeparationDuration";
            // 
            // lbEndFlowValueUnit
            // 
            resources.ApplyResources(lbEndFlowValueUnit, "lbEndFlowValueUnit");
            lbEndFlowValueUnit.Name = "lbEndFlowValueUnit";
            // 
            // lbEndFlowValue
            // 
            resources.ApplyResources(lbEndFlowValue, "lbEndFlowValue");
            lbEndFlowValue.Name = "lbEndFlowValue";
            // 
            // lbBeginFlowValueUnit
            // 
            resources.ApplyResources(lbBeginFlowValueUnit, "lbBeginFlowValueUnit");
            lbBeginFlowValueUnit.Name = "lbBeginFlowValueUnit";
            // 
            // lbBeginFlowValue
            // 
            resources.ApplyResources(lbBeginFlowValue, "lbBeginFlowValue");
            lbBeginFlowValue.Name = "lbBeginFlowValue";
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            resources.ApplyResources(this.txtRemark, "txtRemark");
            this.txtRemark.Name = "txtRemark";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.ImageList = this.imageList;
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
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
            this.imageList.Images.SetKeyName(9, "copy.png");
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Value = "";
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpCommon);
            this.tabControl.Controls.Add(this.tpEventBalancing);
            this.tabControl.Controls.Add(this.tpManholeElements);
            this.tabControl.Controls.Add(this.tpTransportElements);
            this.tabControl.Controls.Add(this.tpPreviousStructures);
            this.tabControl.Controls.Add(this.tpCatchment);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpCommon
            // 
            this.tpCommon.Controls.Add(this.btnUpdateGeometry);
            this.tpCommon.Controls.Add(lblTypeOfStructure);
            this.tpCommon.Controls.Add(this.cmbTypeOfStructure);
            this.tpCommon.Controls.Add(this.chkStructureWithOverflow);
            this.tpCommon.Controls.Add(lblStreet);
            this.tpCommon.Controls.Add(this.cmbStreet);
            this.tpCommon.Controls.Add(this.chbSelectOnMap);
            this.tpCommon.Controls.Add(this.labelYCoordinate);
            this.tpCommon.Controls.Add(this.labelXCoord);
            this.tpCommon.Controls.Add(this.numYCoordinate);
            this.tpCommon.Controls.Add(this.numXCoordinate);
            resources.ApplyResources(this.tpCommon, "tpCommon");
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.UseVisualStyleBackColor = true;
            // 
            // btnUpdateGeometry
            // 
            resources.ApplyResources(this.btnUpdateGeometry, "btnUpdateGeometry");
            this.btnUpdateGeometry.Name = "btnUpdateGeometry";
            this.btnUpdateGeometry.UseVisualStyleBackColor = true;
            this.btnUpdateGeometry.Click += new System.EventHandler(this.btnUpdateGeometry_Click);
            // 
            // cmbTypeOfStructure
            // 
            this.cmbTypeOfStructure.CanNullValue = false;
            this.cmbTypeOfStructure.Domain = null;
            this.cmbTypeOfStructure.DomainNamesFilter = null;
            this.cmbTypeOfStructure.DomainValuesFilter = null;
            this.cmbTypeOfStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeOfStructure.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTypeOfStructure, "cmbTypeOfStructure");
            this.cmbTypeOfStructure.MaxViewNames = ((byte)(8));
            this.cmbTypeOfStructure.Name = "cmbTypeOfStructure";
            this.cmbTypeOfStructure.SelectedDomainIndex = -1;
            this.cmbTypeOfStructure.SelectedDomainName = null;
            this.cmbTypeOfStructure.SelectedDomainValue = null;
            // 
            // chkStructureWithOverflow
            // 
            resources.ApplyResources(this.chkStructureWithOverflow, "chkStructureWithOverflow");
            this.chkStructureWithOverflow.Name = "chkStructureWithOverflow";
            this.chkStructureWithOverflow.UseVisualStyleBackColor = true;
            // 
            // cmbStreet
            // 
            this.cmbStreet.CanNullValue = true;
            this.cmbStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStreet.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStreet, "cmbStreet");
            this.cmbStreet.Name = "cmbStreet";
            this.cmbStreet.Sorted = true;
            this.cmbStreet.UniqueValues = false;
            // 
            // chbSelectOnMap
            // 
            resources.ApplyResources(this.chbSelectOnMap, "chbSelectOnMap");
            this.chbSelectOnMap.ImageList = this.imageList;
            this.chbSelectOnMap.Name = "chbSelectOnMap";
            this.chbSelectOnMap.UseVisualStyleBackColor = true;
            // 
            // labelYCoordinate
            // 
            resources.ApplyResources(this.labelYCoordinate, "labelYCoordinate");
            this.labelYCoordinate.Name = "labelYCoordinate";
            // 
            // labelXCoord
            // 
            resources.ApplyResources(this.labelXCoord, "labelXCoord");
            this.labelXCoord.Name = "labelXCoord";
            // 
            // numYCoordinate
            // 
            resources.ApplyResources(this.numYCoordinate, "numYCoordinate");
            this.numYCoordinate.Max = 1000000000D;
            this.numYCoordinate.Min = -1000000000D;
            this.numYCoordinate.Name = "numYCoordinate";
            this.numYCoordinate.Precision = 3;
            this.numYCoordinate.Value = null;
            // 
            // numXCoordinate
            // 
            resources.ApplyResources(this.numXCoordinate, "numXCoordinate");
            this.numXCoordinate.Max = 1000000000D;
            this.numXCoordinate.Min = -1000000000D;
            this.numXCoordinate.Name = "numXCoordinate";
            this.numXCoordinate.Precision = 3;
            this.numXCoordinate.Value = null;
            // 
            // tpEventBalancing
            // 
            this.tpEventBalancing.Controls.Add(this.panelEventBalance);
            this.tpEventBalancing.Controls.Add(this.chbEventBalance);
            resources.ApplyResources(this.tpEventBalancing, "tpEventBalancing");
            this.tpEventBalancing.Name = "tpEventBalancing";
            this.tpEventBalancing.UseVisualStyleBackColor = true;
            // 
            // panelEventBalance
            // 
            this.panelEventBalance.Controls.Add(this.chbEventIndividual);
            this.panelEventBalance.Controls.Add(this.panelIndividualSettings);
            resources.ApplyResources(this.panelEventBalance, "panelEventBalance");
            this.panelEventBalance.Name = "panelEventBalance";
            // 
            // chbEventIndividual
            // 
            resources.ApplyResources(this.chbEventIndividual, "chbEventIndividual");
            this.chbEventIndividual.Name = "chbEventIndividual";
            this.chbEventIndividual.UseVisualStyleBackColor = true;
            this.chbEventIndividual.CheckedChanged += new System.EventHandler(this.chbEventIndividual_CheckedChanged);
            // 
            // panelIndividualSettings
            // 
            this.panelIndividualSettings.Controls.Add(lbBeginFlowValue);
            this.panelIndividualSettings.Controls.Add(lbSeparationDurationUnit);
            this.panelIndividualSettings.Controls.Add(this.nmBeginFlowValue);
            this.panelIndividualSettings.Controls.Add(this.nmSeparationDuration);
            this.panelIndividualSettings.Controls.Add(lbBeginFlowValueUnit);
            this.panelIndividualSettings.Controls.Add(lbSeparationDuration);
            this.panelIndividualSettings.Controls.Add(lbEndFlowValue);
            this.panelIndividualSettings.Controls.Add(lbEndFlowValueUnit);
            this.panelIndividualSettings.Controls.Add(this.nmEndFlowValue);
            resources.ApplyResources(this.panelIndividualSettings, "panelIndividualSettings");
            this.panelIndividualSettings.Name = "panelIndividualSettings";
            // 
            // nmBeginFlowValue
            // 
            resources.ApplyResources(this.nmBeginFlowValue, "nmBeginFlowValue");
            this.nmBeginFlowValue.Max = 1000000D;
            this.nmBeginFlowValue.Min = -1000000D;
            this.nmBeginFlowValue.Name = "nmBeginFlowValue";
            this.nmBeginFlowValue.Precision = -1;
            this.nmBeginFlowValue.Value = null;
            // 
            // nmSeparationDuration
            // 
            resources.ApplyResources(this.nmSeparationDuration, "nmSeparationDuration");
            this.nmSeparationDuration.Max = 1000000D;
            this.nmSeparationDuration.Min = -1000000D;
            this.nmSeparationDuration.Name = "nmSeparationDuration";
            this.nmSeparationDuration.Precision = -1;
            this.nmSeparationDuration.Value = null;
            // 
            // nmEndFlowValue
            // 
            resources.ApplyResources(this.nmEndFlowValue, "nmEndFlowValue");
            this.nmEndFlowValue.Max = 1000000D;
            this.nmEndFlowValue.Min = -1000000D;
            this.nmEndFlowValue.Name = "nmEndFlowValue";
            this.nmEndFlowValue.Precision = -1;
            this.nmEndFlowValue.Value = null;
            // 
            // chbEventBalance
            // 
            resources.ApplyResources(this.chbEventBalance, "chbEventBalance");
            this.chbEventBalance.Name = "chbEventBalance";
            this.chbEventBalance.UseVisualStyleBackColor = true;
            this.chbEventBalance.CheckedChanged += new System.EventHandler(this.chbEventBalance_CheckedChanged);
            // 
            // tpManholeElements
            // 
            this.tpManholeElements.Controls.Add(this.btnDeleteSelectedNodes);
            this.tpManholeElements.Controls.Add(this.dgvNodeItems);
            resources.ApplyResources(this.tpManholeElements, "tpManholeElements");
            this.tpManholeElements.Name = "tpManholeElements";
            this.tpManholeElements.UseVisualStyleBackColor = true;
            // 
            // btnDeleteSelectedNodes
            // 
            resources.ApplyResources(this.btnDeleteSelectedNodes, "btnDeleteSelectedNodes");
            this.btnDeleteSelectedNodes.ImageList = this.imageList;
            this.btnDeleteSelectedNodes.Name = "btnDeleteSelectedNodes";
            this.btnDeleteSelectedNodes.UseVisualStyleBackColor = true;
            this.btnDeleteSelectedNodes.Click += new System.EventHandler(this.btnDeleteSelectedNodes_Click);
            // 
            // dgvNodeItems
            // 
            this.dgvNodeItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNodeItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColNodeName,
            this.ColNodePlanningState,
            this.ColNodeType,
            this.ColNodeBalance,
            this.ColNodeInfo});
            resources.ApplyResources(this.dgvNodeItems, "dgvNodeItems");
            this.dgvNodeItems.Name = "dgvNodeItems";
            // 
            // ColNodeName
            // 
            resources.ApplyResources(this.ColNodeName, "ColNodeName");
            this.ColNodeName.Name = "ColNodeName";
            this.ColNodeName.ReadOnly = true;
            // 
            // ColNodePlanningState
            // 
            resources.ApplyResources(this.ColNodePlanningState, "ColNodePlanningState");
            this.ColNodePlanningState.Name = "ColNodePlanningState";
            this.ColNodePlanningState.ReadOnly = true;
            // 
            // ColNodeType
            // 
            resources.ApplyResources(this.ColNodeType, "ColNodeType");
            this.ColNodeType.Name = "ColNodeType";
            this.ColNodeType.ReadOnly = true;
            // 
            // ColNodeBalance
            // 
            resources.ApplyResources(this.ColNodeBalance, "ColNodeBalance");
            this.ColNodeBalance.Name = "ColNodeBalance";
            // 
            // ColNodeInfo
            // 
            resources.ApplyResources(this.ColNodeInfo, "ColNodeInfo");
            this.ColNodeInfo.Name = "ColNodeInfo";
            this.ColNodeInfo.ReadOnly = true;
            // 
            // tpTransportElements
            // 
            this.tpTransportElements.Controls.Add(this.btnDeleteSelectedEdges);
            this.tpTransportElements.Controls.Add(this.dgvEdgeItems);
            resources.ApplyResources(this.tpTransportElements, "tpTransportElements");
            this.tpTransportElements.Name = "tpTransportElements";
            this.tpTransportElements.UseVisualStyleBackColor = true;
            // 
            // btnDeleteSelectedEdges
            // 
            resources.ApplyResources(this.btnDeleteSelectedEdges, "btnDeleteSelectedEdges");
            this.btnDeleteSelectedEdges.ImageList = this.imageList;
            this.btnDeleteSelectedEdges.Name = "btnDeleteSelectedEdges";
            this.btnDeleteSelectedEdges.UseVisualStyleBackColor = true;
            this.btnDeleteSelectedEdges.Click += new System.EventHandler(this.btnDeleteSelectedEdges_Click);
            // 
            // dgvEdgeItems
            // 
            this.dgvEdgeItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdgeItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEdgeName,
            this.ColEdgePlanningState,
            this.ColEdgeType,
            this.ColEdgeCategory,
            this.ColEdgeBalance});
            resources.ApplyResources(this.dgvEdgeItems, "dgvEdgeItems");
            this.dgvEdgeItems.Name = "dgvEdgeItems";
            // 
            // ColEdgeName
            // 
            resources.ApplyResources(this.ColEdgeName, "ColEdgeName");
            this.ColEdgeName.Name = "ColEdgeName";
            this.ColEdgeName.ReadOnly = true;
            // 
            // ColEdgePlanningState
            // 
            resources.ApplyResources(this.ColEdgePlanningState, "ColEdgePlanningState");
            this.ColEdgePlanningState.Name = "ColEdgePlanningState";
            this.ColEdgePlanningState.ReadOnly = true;
            // 
            // ColEdgeType
            // 
            resources.ApplyResources(this.ColEdgeType, "ColEdgeType");
            this.ColEdgeType.Name = "ColEdgeType";
            this.ColEdgeType.ReadOnly = true;
            // 
            // ColEdgeCategory
            // 
            resources.ApplyResources(this.ColEdgeCategory, "ColEdgeCategory");
            this.ColEdgeCategory.Name = "ColEdgeCategory";
            // 
            // ColEdgeBalance
            // 
            resources.ApplyResources(this.ColEdgeBalance, "ColEdgeBalance");
            this.ColEdgeBalance.Name = "ColEdgeBalance";
            // 
            // tpPreviousStructures
            // 
            this.tpPreviousStructures.Controls.Add(this.btnRemoveSelectedPreviousStructures);
            this.tpPreviousStructures.Controls.Add(this.dgvPreviousStructures);
            resources.ApplyResources(this.tpPreviousStructures, "tpPreviousStructures");
            this.tpPreviousStructures.Name = "tpPreviousStructures";
            this.tpPreviousStructures.UseVisualStyleBackColor = true;
            // 
            // btnRemoveSelectedPreviousStructures
            // 
            resources.ApplyResources(this.btnRemoveSelectedPreviousStructures, "btnRemoveSelectedPreviousStructures");
            this.btnRemoveSelectedPreviousStructures.ImageList = this.imageList;
            this.btnRemoveSelectedPreviousStructures.Name = "btnRemoveSelectedPreviousStructures";
            this.btnRemoveSelectedPreviousStructures.UseVisualStyleBackColor = true;
            this.btnRemoveSelectedPreviousStructures.Click += new System.EventHandler(this.btnRemoveSelectedPreviousStructures_Click);
            // 
            // dgvPreviousStructures
            // 
            this.dgvPreviousStructures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreviousStructures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPreviousStructureName,
            this.ColPreviousStructureTravelTime});
            resources.ApplyResources(this.dgvPreviousStructures, "dgvPreviousStructures");
            this.dgvPreviousStructures.Name = "dgvPreviousStructures";
            // 
            // ColPreviousStructureName
            // 
            resources.ApplyResources(this.ColPreviousStructureName, "ColPreviousStructureName");
            this.ColPreviousStructureName.Name = "ColPreviousStructureName";
            this.ColPreviousStructureName.ReadOnly = true;
            // 
            // ColPreviousStructureTravelTime
            // 
            resources.ApplyResources(this.ColPreviousStructureTravelTime, "ColPreviousStructureTravelTime");
            this.ColPreviousStructureTravelTime.Name = "ColPreviousStructureTravelTime";
            // 
            // tpCatchment
            // 
            this.tpCatchment.Controls.Add(this.numEinwohnerzahl);
            this.tpCatchment.Controls.Add(this.label25);
            this.tpCatchment.Controls.Add(this.label22);
            this.tpCatchment.Controls.Add(this.numQtGesamt);
            this.tpCatchment.Controls.Add(this.label23);
            this.tpCatchment.Controls.Add(this.label20);
            this.tpCatchment.Controls.Add(this.numQtEinzeleinleiter);
            this.tpCatchment.Controls.Add(this.label21);
            this.tpCatchment.Controls.Add(this.label18);
            this.tpCatchment.Controls.Add(this.numQtSiedlungstyp);
            this.tpCatchment.Controls.Add(this.label19);
            this.tpCatchment.Controls.Add(this.label16);
            this.tpCatchment.Controls.Add(this.gbRainwaterArea);
            this.tpCatchment.Controls.Add(this.numTWEinzugsgebiet);
            this.tpCatchment.Controls.Add(this.btnCalculateCatchment);
            this.tpCatchment.Controls.Add(this.label17);
            this.tpCatchment.Controls.Add(this.label8);
            this.tpCatchment.Controls.Add(this.label9);
            this.tpCatchment.Controls.Add(this.numConcentrationDryWeatherRunoff);
            this.tpCatchment.Controls.Add(this.label6);
            this.tpCatchment.Controls.Add(this.label7);
            this.tpCatchment.Controls.Add(this.numTravelTimeCatchmentArea);
            this.tpCatchment.Controls.Add(this.label4);
            this.tpCatchment.Controls.Add(this.label5);
            this.tpCatchment.Controls.Add(this.numVolumeSewerSystem);
            this.tpCatchment.Controls.Add(this.label2);
            this.tpCatchment.Controls.Add(this.label1);
            this.tpCatchment.Controls.Add(this.numVolumeStructure);
            this.tpCatchment.Controls.Add(this.cmbGroupCatchment);
            this.tpCatchment.Controls.Add(this.label3);
            resources.ApplyResources(this.tpCatchment, "tpCatchment");
            this.tpCatchment.Name = "tpCatchment";
            this.tpCatchment.UseVisualStyleBackColor = true;
            // 
            // numEinwohnerzahl
            // 
            resources.ApplyResources(this.numEinwohnerzahl, "numEinwohnerzahl");
            this.numEinwohnerzahl.Max = 1000000000D;
            this.numEinwohnerzahl.Min = -1000000000D;
            this.numEinwohnerzahl.Name = "numEinwohnerzahl";
            this.numEinwohnerzahl.Precision = 3;
            this.numEinwohnerzahl.ReadOnly = true;
            this.numEinwohnerzahl.Value = null;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // numQtGesamt
            // 
            resources.ApplyResources(this.numQtGesamt, "numQtGesamt");
            this.numQtGesamt.Max = 1000000000D;
            this.numQtGesamt.Min = -1000000000D;
            this.numQtGesamt.Name = "numQtGesamt";
            this.numQtGesamt.Precision = 3;
            this.numQtGesamt.ReadOnly = true;
            this.numQtGesamt.Value = null;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // numQtEinzeleinleiter
            // 
            resources.ApplyResources(this.numQtEinzeleinleiter, "numQtEinzeleinleiter");
            this.numQtEinzeleinleiter.Max = 1000000000D;
            this.numQtEinzeleinleiter.Min = -1000000000D;
            this.numQtEinzeleinleiter.Name = "numQtEinzeleinleiter";
            this.numQtEinzeleinleiter.Precision = 3;
            this.numQtEinzeleinleiter.ReadOnly = true;
            this.numQtEinzeleinleiter.Value = null;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // numQtSiedlungstyp
            // 
            resources.ApplyResources(this.numQtSiedlungstyp, "numQtSiedlungstyp");
            this.numQtSiedlungstyp.Max = 1000000000D;
            this.numQtSiedlungstyp.Min = -1000000000D;
            this.numQtSiedlungstyp.Name = "numQtSiedlungstyp";
            this.numQtSiedlungstyp.Precision = 3;
            this.numQtSiedlungstyp.ReadOnly = true;
            this.numQtSiedlungstyp.Value = null;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // gbRainwaterArea
            // 
            this.gbRainwaterArea.Controls.Add(this.label14);
            this.gbRainwaterArea.Controls.Add(this.numFlaecheRWUnbefestigt);
            this.gbRainwaterArea.Controls.Add(this.label15);
            this.gbRainwaterArea.Controls.Add(this.label12);
            this.gbRainwaterArea.Controls.Add(this.numFlaecheRWBefestigt);
            this.gbRainwaterArea.Controls.Add(this.label13);
            this.gbRainwaterArea.Controls.Add(this.label11);
            this.gbRainwaterArea.Controls.Add(this.numFlaecheRw);
            this.gbRainwaterArea.Controls.Add(this.label10);
            resources.ApplyResources(this.gbRainwaterArea, "gbRainwaterArea");
            this.gbRainwaterArea.Name = "gbRainwaterArea";
            this.gbRainwaterArea.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numFlaecheRWUnbefestigt
            // 
            resources.ApplyResources(this.numFlaecheRWUnbefestigt, "numFlaecheRWUnbefestigt");
            this.numFlaecheRWUnbefestigt.Max = 1000000000D;
            this.numFlaecheRWUnbefestigt.Min = -1000000000D;
            this.numFlaecheRWUnbefestigt.Name = "numFlaecheRWUnbefestigt";
            this.numFlaecheRWUnbefestigt.Precision = 3;
            this.numFlaecheRWUnbefestigt.ReadOnly = true;
            this.numFlaecheRWUnbefestigt.Value = null;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numFlaecheRWBefestigt
            // 
            resources.ApplyResources(this.numFlaecheRWBefestigt, "numFlaecheRWBefestigt");
            this.numFlaecheRWBefestigt.Max = 1000000000D;
            this.numFlaecheRWBefestigt.Min = -1000000000D;
            this.numFlaecheRWBefestigt.Name = "numFlaecheRWBefestigt";
            this.numFlaecheRWBefestigt.Precision = 3;
            this.numFlaecheRWBefestigt.ReadOnly = true;
            this.numFlaecheRWBefestigt.Value = null;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // numFlaecheRw
            // 
            resources.ApplyResources(this.numFlaecheRw, "numFlaecheRw");
            this.numFlaecheRw.Max = 1000000000D;
            this.numFlaecheRw.Min = -1000000000D;
            this.numFlaecheRw.Name = "numFlaecheRw";
            this.numFlaecheRw.Precision = 3;
            this.numFlaecheRw.ReadOnly = true;
            this.numFlaecheRw.Value = null;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numTWEinzugsgebiet
            // 
            resources.ApplyResources(this.numTWEinzugsgebiet, "numTWEinzugsgebiet");
            this.numTWEinzugsgebiet.Max = 1000000000D;
            this.numTWEinzugsgebiet.Min = -1000000000D;
            this.numTWEinzugsgebiet.Name = "numTWEinzugsgebiet";
            this.numTWEinzugsgebiet.Precision = 3;
            this.numTWEinzugsgebiet.ReadOnly = true;
            this.numTWEinzugsgebiet.Value = null;
            // 
            // btnCalculateCatchment
            // 
            resources.ApplyResources(this.btnCalculateCatchment, "btnCalculateCatchment");
            this.btnCalculateCatchment.Name = "btnCalculateCatchment";
            this.btnCalculateCatchment.UseVisualStyleBackColor = true;
            this.btnCalculateCatchment.Click += new System.EventHandler(this.btnCalculateCatchment_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numConcentrationDryWeatherRunoff
            // 
            resources.ApplyResources(this.numConcentrationDryWeatherRunoff, "numConcentrationDryWeatherRunoff");
            this.numConcentrationDryWeatherRunoff.Max = 1000000000D;
            this.numConcentrationDryWeatherRunoff.Min = -1000000000D;
            this.numConcentrationDryWeatherRunoff.Name = "numConcentrationDryWeatherRunoff";
            this.numConcentrationDryWeatherRunoff.Precision = 3;
            this.numConcentrationDryWeatherRunoff.Value = null;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numTravelTimeCatchmentArea
            // 
            resources.ApplyResources(this.numTravelTimeCatchmentArea, "numTravelTimeCatchmentArea");
            this.numTravelTimeCatchmentArea.Max = 1000000000D;
            this.numTravelTimeCatchmentArea.Min = -1000000000D;
            this.numTravelTimeCatchmentArea.Name = "numTravelTimeCatchmentArea";
            this.numTravelTimeCatchmentArea.Precision = 3;
            this.numTravelTimeCatchmentArea.Value = null;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numVolumeSewerSystem
            // 
            resources.ApplyResources(this.numVolumeSewerSystem, "numVolumeSewerSystem");
            this.numVolumeSewerSystem.Max = 1000000000D;
            this.numVolumeSewerSystem.Min = -1000000000D;
            this.numVolumeSewerSystem.Name = "numVolumeSewerSystem";
            this.numVolumeSewerSystem.Precision = 3;
            this.numVolumeSewerSystem.Value = null;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numVolumeStructure
            // 
            resources.ApplyResources(this.numVolumeStructure, "numVolumeStructure");
            this.numVolumeStructure.Max = 1000000000D;
            this.numVolumeStructure.Min = -1000000000D;
            this.numVolumeStructure.Name = "numVolumeStructure";
            this.numVolumeStructure.Precision = 3;
            this.numVolumeStructure.Value = null;
            // 
            // cmbGroupCatchment
            // 
            this.cmbGroupCatchment.AllowResizeDropDown = true;
            this.cmbGroupCatchment.ControlSize = new System.Drawing.Size(121, 97);
            this.cmbGroupCatchment.DropSize = new System.Drawing.Size(121, 106);
            this.cmbGroupCatchment.GroupFilterCollection = null;
            resources.ApplyResources(this.cmbGroupCatchment, "cmbGroupCatchment");
            this.cmbGroupCatchment.Name = "cmbGroupCatchment";
            this.cmbGroupCatchment.SupportsSelection = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbSelection
            // 
            resources.ApplyResources(this.gbSelection, "gbSelection");
            this.gbSelection.Controls.Add(this.btnFlash);
            this.gbSelection.Controls.Add(this.btnSelect);
            this.gbSelection.Controls.Add(this.btnRemoveSelected);
            this.gbSelection.Controls.Add(this.btnAddFromSelection);
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.TabStop = false;
            // 
            // btnFlash
            // 
            resources.ApplyResources(this.btnFlash, "btnFlash");
            this.btnFlash.Name = "btnFlash";
            this.btnFlash.UseVisualStyleBackColor = true;
            this.btnFlash.Click += new System.EventHandler(this.btnFlash_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnRemoveSelected
            // 
            resources.ApplyResources(this.btnRemoveSelected, "btnRemoveSelected");
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.UseVisualStyleBackColor = true;
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnAddFromSelection
            // 
            resources.ApplyResources(this.btnAddFromSelection, "btnAddFromSelection");
            this.btnAddFromSelection.Name = "btnAddFromSelection";
            this.btnAddFromSelection.UseVisualStyleBackColor = true;
            this.btnAddFromSelection.Click += new System.EventHandler(this.btnAddFromSelection_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "HeStructureControl";
            this.tabControl.ResumeLayout(false);
            this.tpCommon.ResumeLayout(false);
            this.tpCommon.PerformLayout();
            this.tpEventBalancing.ResumeLayout(false);
            this.panelEventBalance.ResumeLayout(false);
            this.panelIndividualSettings.ResumeLayout(false);
            this.panelIndividualSettings.PerformLayout();
            this.tpManholeElements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNodeItems)).EndInit();
            this.tpTransportElements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeItems)).EndInit();
            this.tpPreviousStructures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreviousStructures)).EndInit();
            this.tpCatchment.ResumeLayout(false);
            this.tpCatchment.PerformLayout();
            this.gbRainwaterArea.ResumeLayout(false);
            this.gbRainwaterArea.PerformLayout();
            this.gbSelection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
