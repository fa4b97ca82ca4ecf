/*
 * A Windows Forms dialog that edits an IHe7AutomaticAssigningOptions object for automatic
 * assignment: which elements to assign, which sewer types of connection points to use, the closest
 * or Thiessen method, and the related settings. The constructor creates the controls, ties panel
 * enabling to radio buttons and registers two-way bindings between controls and option properties
 * on a mediator. OnLoad fills the combo boxes from the map and the structure, attaches radio
 * listeners, then gives the options object to the mediator, so Options and the structure must be
 * supplied before the form loads. Changes to the source type or site layer reset the selection
 * flag, the default sewer types and whether Thiessen is allowed, writing straight into Options as
 * well as into the controls. Assign asks for confirmation when the chosen sewer types can produce
 * faulty connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.UI;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// The dialog keeps Options and its controls in step in two ways: through the mediator bindings
    /// and through handlers that write Options directly.
    /// </summary>
    internal class He7CatchmentAutomaticAssignDialog : StandardApplicationDialog
    {
        /// <summary>
        /// Each binding in this mediator pairs a control with an option property: the first lambda
        /// copies the property into the control and the second copies the control back. It is
        /// created in the constructor and gets its item in OnLoad.
        /// </summary>
        private FogDataItemControlMediator<IHe7AutomaticAssigningOptions> m_mediator;

        /// <summary>
        ///     Рабочая БД
        /// </summary>
        private readonly IFogStructure m_structure;

        #region Контролы

        private System.ComponentModel.IContainer components;
        protected Button bttAssign;
        protected Button bttCancel;
        protected Button btnHelp;
        protected Panel pnlSiteThiessenPolygons;
        private RadioButton rbIgnoreAllSiteAreaBoundaries;
        private RadioButton rbIgnoreAdjacentSiteAreaBoundaries;
        private RadioButton rbRespectAllSiteAreaBoundaries;
        /// <summary>
        /// Holds the area and representation-point radios, the representation layer combo, the
        /// relative-position combo and the distance field. Because they sit in this panel, those
        /// two radios form a radio group separate from the form-level method radios.
        /// </summary>
        private Panel pnlAssignSiteAreaToClosest;
        protected ComboBox cmbRepresentationPointsLayerNames;
        private RadioButton rbAssignSiteByClosestArea;
        private RadioButton rbAssignSiteByClosestRepresentation;
        protected ComboBox cmbSiteDataAssignmentType;
        protected FogNumericControl nmSiteDataNearestDistance;
        /// <summary>
        /// Together with rbAssignSiteToClosest, this radio is placed directly on the form, so the
        /// pair is one group that is independent of the radios inside the panels.
        /// </summary>
        private RadioButton rbAssignSiteByThiessen;
        private RadioButton rbAssignSiteToClosest;
        protected ComboBox cmbSiteDataType;
        protected CheckBox chbAssignSelectedSiteData;
        protected CheckBox chbAssignSiteDataToSelectedConnectionPoints;
        protected CheckBox chbOverrideLockedSiteDataRelationships;
        protected CheckBox chbRemoveExistingSiteDataRelationships;
        private GroupBox gbElementsToAssign;
        private RadioButton rbAssignCatchments;
        private RadioButton rbAssignSiteAreas;
        private RadioButton rbAssignSanitaryCatchments;
        private GroupBox grbSewerType;
        private CheckBox chkSewerTypeSanitary;
        private CheckBox chkSewerTypeCombined;
        private CheckBox chkSewerTypeStorm;
        private RadioButton rbAssignSanitaryPointSources;
        private RadioButton rbAssignStormPointSources;
        #endregion

        /// <summary>
        /// This constructor leaves m_structure and Options null. Used alone, OnLoad throws, shows
        /// the error and leaves the controls unfilled.
        /// </summary>
        public He7CatchmentAutomaticAssignDialog()
        {
            InitializeComponent();

            // The Enabled bindings come first so that the panels follow their radios whenever
            // checked states change later.
            InitializeOptionsIndependentControlBehavior();
            InitializeMediatorForSiteTab();

            base.DialogHelpCode = FogHelpCodes.AutomaticAssignmentDialog;
        }

        /// <summary>
        /// OnLoad reads structure by element name ("Building", "Catchment", "PointSource" and
        /// others), so it must not be null. Options is shared and changed in place by the dialog.
        /// </summary>
        public He7CatchmentAutomaticAssignDialog(IFogStructure structure,
            IHe7AutomaticAssigningOptions options)
            : this()
        {
            m_structure = structure;
            Options = options;
        }

        private void InitializeOptionsIndependentControlBehavior()
        {
            // Each panel or combo becomes enabled only while its controlling radio is checked.
            // OnLoad sets the same states again by hand after the mediator has run.
            this.pnlAssignSiteAreaToClosest.DataBindings.Add("Enabled", this.rbAssignSiteToClosest, "Checked");
            this.cmbRepresentationPointsLayerNames.DataBindings.Add("Enabled", this.rbAssignSiteByClosestRepresentation, "Checked");
            this.pnlSiteThiessenPolygons.DataBindings.Add("Enabled", this.rbAssignSiteByThiessen, "Checked");
        }

        private void InitializeMediatorForSiteTab()
        {
            this.m_mediator = new FogDataItemControlMediator<IHe7AutomaticAssigningOptions>();

            // The box is enabled only when SelectedData is true. When there is nothing selected,
            // the box is unchecked and locked, and the user can only clear it, not set it.
            this.m_mediator.BindCheckBoxToProperty(chbAssignSelectedSiteData,
                (box, options) =>
                {
                    box.Checked = options.SelectedData;
                    box.Enabled = box.Enabled = options.SelectedData;
                }, (box, options) =>
                {
                    options.SelectedData = box.Checked;
                });

            // Like the selected-data box, this one is enabled only while SelectedConnectionPoints
            // is true.
            this.m_mediator.BindCheckBoxToProperty(chbAssignSiteDataToSelectedConnectionPoints,
                (box, options) =>
                {
                    box.Checked = options.SelectedConnectionPoints;
                    box.Enabled = options.SelectedConnectionPoints;
                }, (box, options) =>
                {
                    options.SelectedConnectionPoints = box.Checked;
                });

            this.m_mediator.BindCheckBoxToProperty(chbOverrideLockedSiteDataRelationships,
                (box, options) =>
                {
                    box.Checked = options.OverrideLockedConnections;
                }, (box, options) =>
                {
                    options.OverrideLockedConnections = box.Checked;
                });

            this.m_mediator.BindCheckBoxToProperty(chbRemoveExistingSiteDataRelationships,
                (box, options) =>
                {
                    box.Checked = options.RemoveExistingConnections;
                }, (box, options) =>
                {
                    options.RemoveExistingConnections = box.Checked;
                });

            this.m_mediator.BindCheckBoxToProperty(this.chkSewerTypeCombined, (box, options) =>
            {
                box.Checked = options.AssignToCombinedConnectionPoints;
            }, (box, options) =>
            {
                options.AssignToCombinedConnectionPoints =
                    box.Checked;
            });
            this.m_mediator.BindCheckBoxToProperty(this.chkSewerTypeStorm, (box, options) =>
            {
                box.Checked = options.AssignToStormConnectionPoints;
            }, (box, options) =>
            {
                options.AssignToStormConnectionPoints =
                    box.Checked;
            });
            this.m_mediator.BindCheckBoxToProperty(this.chkSewerTypeSanitary, (box, options) =>
            {
                box.Checked = options.AssignToSanitaryConnectionPoints;
            }, (box, options) =>
            {
                options
                    .AssignToSanitaryConnectionPoints = box.Checked;
            });

            // If SiteLayers is null, the first entry (all geometric layers) is selected. Otherwise
            // the stored list is looked up as a value. InitializeSiteLayersControl stores the
            // exact list instance held by the combo, which lets that lookup find it.
            this.m_mediator.BindComboboxToProperty(cmbSiteDataType,
                (box, options) =>
                {
                    if (options.SiteLayers != null)
                    {
                        box.SelectedValue = options.SiteLayers;
                        return;
                    }

                    box.SelectedIndex = 0;
                }, (box, options) =>
                {
                    options.SiteLayers = box.SelectedValue as IList<IFogSiteLayer>;
                });
       
            // The box is first enabled, then given the stored layer or, failing that, the first
            // entry. It is disabled only when it has no entries at all. This Enabled value is
            // data-bound to the representation radio too, and OnLoad overrides it afterwards.
            m_mediator.BindComboboxToProperty(cmbRepresentationPointsLayerNames,
                (box, options) =>
                {
                    box.Enabled = true;

                    if (options.RepresentationPointsLayer != null)
                    {
                        box.SelectedValue = options.RepresentationPointsLayer;
                        return;
                    }
                 

                    if (box.Items.Count > 0)
                    {
                        box.SelectedIndex = 0;
                        return;
                    }

                    box.Enabled = false;

                }, (box, options) =>
                {
                    options.RepresentationPointsLayer = box.SelectedValue as IFeatureLayer;
                });

            m_mediator.BindComboboxToProperty(cmbSiteDataAssignmentType, (box, options) =>
            {
                box.SelectedValue = options.RelativePosition;
            }, (box, options) =>
            {
                // When no entry is selected, the value does not convert and RelativePosition falls
                // back to default(FeatureRelativePosition).
                options.RelativePosition = box.SelectedValue.ToNullableEnum<FeatureRelativePosition>().GetValueOrDefault();
            });

            m_mediator.BindNumericControlToProperty(nmSiteDataNearestDistance, (control, options) =>
            {
                control.Value = options.MaximumDistance;
            }, (control, options) =>
            {
                // An empty numeric value becomes 0.0. The designer limits the field to the range
                // -1e6 to 1e6 and starts it at 100.
                options.MaximumDistance = control.Value.ToNullableDouble()
                    .GetValueOrDefault();
            });

            // The three boundary radios map one to one onto ThiessenBoundaryRespecting values.
            // Checking one writes OriginalBoundaryRespecting, and the current value checks the
            // matching radio.
            m_mediator.Bind(new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, ThiessenBoundaryRespecting>(
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, ThiessenBoundaryRespecting>.
                    RadioButtonBindingToValue(
                        this.rbRespectAllSiteAreaBoundaries, ThiessenBoundaryRespecting.RespectAll),
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, ThiessenBoundaryRespecting>.
                    RadioButtonBindingToValue(
                        this.rbIgnoreAdjacentSiteAreaBoundaries, ThiessenBoundaryRespecting.IgnoreAdjacent),
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, ThiessenBoundaryRespecting>.
                    RadioButtonBindingToValue(
                        this.rbIgnoreAllSiteAreaBoundaries, ThiessenBoundaryRespecting.IgnoreAll))
            {
                ValueExtracter = (IHe7AutomaticAssigningOptions settings) => settings.OriginalBoundaryRespecting,
                ValueSetter = (settings, way) => settings.OriginalBoundaryRespecting = way,
                ItemMemberExpression = settings => settings.OriginalBoundaryRespecting,
            });

            // The five element radios map onto AssignmentSourceType values stored in
            // Options.AssignmentSourceType. OnAssignSitesChanged reads that property, not the
            // radio.
            m_mediator.Bind(new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>(
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>.
                    RadioButtonBindingToValue(
                        this.rbAssignCatchments, AssignmentSourceType.Catchment),
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>.
                    RadioButtonBindingToValue(
                        this.rbAssignSanitaryCatchments, AssignmentSourceType.SanitaryCatchment),
                new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>.
                    RadioButtonBindingToValue(
                        this.rbAssignSiteAreas, AssignmentSourceType.SiteArea),
                        new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>.
                    RadioButtonBindingToValue(
                        this.rbAssignStormPointSources, AssignmentSourceType.StormPointSource),
                        new FogEnumerationRadioButtonsBinding<IHe7AutomaticAssigningOptions, AssignmentSourceType>.
                    RadioButtonBindingToValue(
                        this.rbAssignSanitaryPointSources, AssignmentSourceType.SanitaryPointSource))
            {
                ValueExtracter = (options) => options.AssignmentSourceType,
                ValueSetter = (options, way) => options.AssignmentSourceType = way,
                ItemMemberExpression = options => options.AssignmentSourceType,
            });
        }

        /// <summary>
        /// Handlers below write to this object directly (SelectedData, Method, sewer-type flags,
        /// SiteLayers, RepresentationPointsLayer), so it can change before the mediator pulls
        /// values back from the controls.
        /// </summary>
        private IHe7AutomaticAssigningOptions Options { get; set; }

        /// <summary>
        /// The order matters: combos are filled and listeners attached before the mediator receives
        /// Options, and the relative-position list is chosen after the method radios have been set
        /// from Options.Method.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The throw is caught just below, so the dialog still opens, but with unfilled
                // controls.
                if (Options == null)
                {
                    throw new InvalidOperationException("Options are not initialized");
                }

                // The representation layer list must exist before the mediator binding tries to
                // select Options.RepresentationPointsLayer in it.
                InitializeRepresentationPointsControls();
                BindAssignSiteAreas();
                BindSiteAreaAssigningMethod();

                InitializeSiteLayersControl();

                InitializeSiteFeatureRelativePositionControl();

                // The mediator is initialized before CurrentItem is set, and setting CurrentItem
                // pushes the options into the bound controls.
                m_mediator.Initialize();
                // Whatever source type the caller passed is replaced by Catchment here, before the
                // controls are filled from Options.
                Options.AssignmentSourceType = AssignmentSourceType.Catchment;
                m_mediator.CurrentItem = Options;

                // The representation combo's binding can enable or disable it whatever the radios
                // say, so all three enabled states are set again from the radios.
                pnlAssignSiteAreaToClosest.Enabled = rbAssignSiteToClosest.Checked;
                cmbRepresentationPointsLayerNames.Enabled = rbAssignSiteByClosestRepresentation.Checked;
                pnlSiteThiessenPolygons.Enabled = rbAssignSiteByThiessen.Checked;
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown. base.OnLoad still runs and the form is shown.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// The site-layer combo is usable only for the SiteArea source type, both here and after
        /// every change.
        /// </summary>
        private void BindAssignSiteAreas()
        {
            cmbSiteDataType.Enabled = Options.AssignmentSourceType == AssignmentSourceType.SiteArea;

            // Switching radios raises CheckedChanged on both the old and the new button, so only
            // the newly checked one triggers an update. That gives one call per switch.
            EventHandler listener = (sender, e) =>
            {
                var radio = sender as RadioButton;

                if ((radio != null) && radio.Checked)
                {
                    OnAssignSitesChanged();
                }
            };

            this.rbAssignSiteAreas.CheckedChanged += listener;
            this.rbAssignCatchments.CheckedChanged += listener;
            this.rbAssignSanitaryCatchments.CheckedChanged += listener;
            this.rbAssignStormPointSources.CheckedChanged += listener;
            this.rbAssignSanitaryPointSources.CheckedChanged += listener;
        }

        /// <summary>
        /// A worked case: with SiteArea chosen and a selection on any runoff layer, selectionExists
        /// is true. The selected-data box becomes checked and enabled and SelectedData becomes
        /// true. Without a selection, all three become false. After that, the sewer defaults and
        /// Thiessen availability are recomputed.
        /// </summary>
        private void OnAssignSitesChanged()
        {
            cmbSiteDataType.Enabled = Options.AssignmentSourceType == AssignmentSourceType.SiteArea;

            bool selectionExists = false;

            if (Options.AssignmentSourceType == AssignmentSourceType.SiteArea)
            {
                // Every runoff dataset layer with an element is checked, not only the layers
                // chosen in the site-layer combo.
                selectionExists = m_structure.RunoffDataset.Layers.Any(
                    siteLayer => (siteLayer.Element != null) && siteLayer.Element.IsExistSelection);
            }
            else if (Options.AssignmentSourceType == AssignmentSourceType.SanitaryPointSource)
            {
                selectionExists = PointSourceSelectionExists(sanitary: true);
            }
            else if (Options.AssignmentSourceType == AssignmentSourceType.StormPointSource)
            {
                selectionExists = PointSourceSelectionExists(sanitary: false);
            }
            else if (Options.AssignmentSourceType == AssignmentSourceType.Catchment)
            {
                // Catchments and sanitary catchments are looked up in the structure by element
                // name, and their IsExistSelection decides the result.
                selectionExists = m_structure["Catchment"].IsExistSelection;
            }
            else if (Options.AssignmentSourceType == AssignmentSourceType.SanitaryCatchment)
            {
                selectionExists = m_structure["SanitaryCatchment"].IsExistSelection;
            }

            // The chained assignment gives one value to the checkbox, its Enabled state and
            // Options.SelectedData, so the three cannot disagree.
            this.chbAssignSelectedSiteData.Checked = this.chbAssignSelectedSiteData.Enabled = Options.SelectedData =
                selectionExists;

            this.UpdateDefaultSewerTypeChoice();
            this.UpdateThiessenAvailability();
        }

        /// <summary>
        /// For storm sources, the query matches selected point sources whose SewageType equals the
        /// FreshWater code. For sanitary sources, Not() is applied to that condition.
        /// CursorOptions.Selected limits the search to the current selection, and the result is
        /// whether the cursor yields a first row. The cursor is disposed by the using block.
        /// </summary>
        private bool PointSourceSelectionExists(bool sanitary)
        {
            IFogElement pointSource = m_structure["PointSource"];
            var featureClass = pointSource.ESRIFeatureLayer;
            string query = pointSource.FieldEquals("SewageType", (int)He7PointSourceSewageType.FreshWater);
            if (sanitary)
            {
                query = query.Not();
            }

            var selectionQuery = GdbUtils.CreateQueryFilter(string.Empty, query);
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, selectionQuery, options: CursorOptions.Selected))
            {
                return cursor.GetNext();
            }
        }

        /// <summary>
        /// Storm-side sources (Catchment, SiteArea, StormPointSource) default to storm plus
        /// combined connection points. Sanitary-side sources default to sanitary plus combined. Any
        /// other value leaves the checkboxes unchanged, and any earlier user choice is overwritten.
        /// </summary>
        private void UpdateDefaultSewerTypeChoice()
        {
            switch (Options.AssignmentSourceType)
            {
                case AssignmentSourceType.Catchment:
                case AssignmentSourceType.SiteArea:
                case AssignmentSourceType.StormPointSource:
                    ChooseDefaultStorm();
                    break;
                case AssignmentSourceType.SanitaryCatchment:
                case AssignmentSourceType.SanitaryPointSource:
                    ChooseDefaultSanitary();
                    break;
            }
        }

        /// <summary>
        /// Thiessen is allowed for both catchment types and for site areas, except when the chosen
        /// site-layer entry holds only the VirtualArea layer. It is never allowed for point
        /// sources.
        /// </summary>
        private void UpdateThiessenAvailability()
        {
            switch (Options.AssignmentSourceType)
            {
                case AssignmentSourceType.Catchment:
                case AssignmentSourceType.SanitaryCatchment:
                    this.SetThiessenAvailable(true);
                    break;
                case AssignmentSourceType.SiteArea:
                    {
                        // For example, the all-geometric entry holds four layers (Count 4 > 1), so
                        // Thiessen stays available. An entry holding only VirtualArea turns it
                        // off, and any other single layer keeps it on.
                        IList<IFogSiteLayer> selectedLayers = ((UiHelper<IList<IFogSiteLayer>>)this.cmbSiteDataType.SelectedItem).Value;
                        if (selectedLayers.Count > 1)
                        {
                            this.SetThiessenAvailable(true);
                        }
                        else if ((selectedLayers.Count == 1) && (selectedLayers[0].Element.InternalName == "VirtualArea"))
                        {
                            this.SetThiessenAvailable(false);
                        }
                        else
                        {
                            this.SetThiessenAvailable(true);
                        }

                        break;
                    }

                case AssignmentSourceType.StormPointSource:
                case AssignmentSourceType.SanitaryPointSource:
                    this.SetThiessenAvailable(false);
                    break;
            }
        }

        /// <summary>
        /// The panel is set from the radio's state before any unchecking. Unchecking the radio
        /// below then updates the panel again through its CheckedChanged handler.
        /// </summary>
        private void SetThiessenAvailable(bool available)
        {
            this.rbAssignSiteByThiessen.Enabled = available;
            this.pnlSiteThiessenPolygons.Enabled = this.rbAssignSiteByThiessen.Checked;

            // When Thiessen is not allowed, the choice is forced to the closest method. Method is
            // then derived from the panel's sub-choice: ClosestRepresentationPoint if that radio
            // is checked, otherwise ClosestArea.
            if (!available)
            {
                this.rbAssignSiteByThiessen.Checked = false;
                this.rbAssignSiteToClosest.Checked = true;
                this.Options.Method = rbAssignSiteByClosestRepresentation.Checked
                    ? CatchmentAssigningMethod.ClosestRepresentationPoint
                    : CatchmentAssigningMethod.ClosestArea;
            }
        }

        /// <summary>
        /// Each line sets the Options flag and the checkbox in one chained assignment, so both hold
        /// the new value even before the mediator pulls from the controls.
        /// </summary>
        private void ChooseDefaultStorm()
        {
            this.chkSewerTypeStorm.Checked = this.Options.AssignToStormConnectionPoints = true;
            this.chkSewerTypeSanitary.Checked = this.Options.AssignToSanitaryConnectionPoints = false;
            this.chkSewerTypeCombined.Checked = this.Options.AssignToCombinedConnectionPoints = true;
        }

        private void ChooseDefaultSanitary()
        {
            this.chkSewerTypeStorm.Checked = this.Options.AssignToStormConnectionPoints = false;
            this.chkSewerTypeSanitary.Checked = this.Options.AssignToSanitaryConnectionPoints = true;
            this.chkSewerTypeCombined.Checked = this.Options.AssignToCombinedConnectionPoints = true;
        }

        /// <summary>
        /// The radios are set from Options.Method before the listener is attached, so this initial
        /// setting does not write back to Options. An unknown method falls back to closest area.
        /// One case can check two radios because they belong to different containers.
        /// </summary>
        private void BindSiteAreaAssigningMethod()
        {
            switch (Options.Method)
            {
                case CatchmentAssigningMethod.ClosestArea:
                    rbAssignSiteToClosest.Checked = true;
                    rbAssignSiteByClosestArea.Checked = true;
                    break;
                case CatchmentAssigningMethod.ClosestRepresentationPoint:
                    rbAssignSiteToClosest.Checked = true;
                    rbAssignSiteByClosestRepresentation.Checked = true;
                    break;
                case CatchmentAssigningMethod.Thiessen:
                    rbAssignSiteByThiessen.Checked = true;
                    break;
                default:
                    rbAssignSiteToClosest.Checked = true;
                    rbAssignSiteByClosestArea.Checked = true;
                    break;
            }

            EventHandler listener = (sender, e) =>
            {
                var radio = sender as RadioButton;

                if ((radio != null) && radio.Checked)
                {
                    // Checking any of the three closest-method radios derives Method from the
                    // panel. For example, checking rbAssignSiteToClosest while the representation
                    // radio is selected gives ClosestRepresentationPoint.
                    if (object.Equals(rbAssignSiteToClosest, radio) || 
                        object.Equals(rbAssignSiteByClosestArea, radio) || 
                        object.Equals(rbAssignSiteByClosestRepresentation, radio))
                    {
                        Options.Method = rbAssignSiteByClosestArea.Checked
                            ? CatchmentAssigningMethod.ClosestArea
                            : CatchmentAssigningMethod.ClosestRepresentationPoint;
                    }
                    else if (object.Equals(rbAssignSiteByThiessen, radio))
                    {
                        Options.Method = CatchmentAssigningMethod.Thiessen;
                    }
                }
            };
            this.rbAssignSiteToClosest.CheckedChanged += listener;
            this.rbAssignSiteByClosestArea.CheckedChanged += listener;
            this.rbAssignSiteByClosestRepresentation.CheckedChanged += listener;
            this.rbAssignSiteByThiessen.CheckedChanged += listener;
        }

        /// <summary>
        /// Lists every valid point feature layer in the default map context as a
        /// representation-point candidate. A failure is only traced, and the combo is bound to
        /// whatever the list holds, which may be nothing.
        /// </summary>
        private void InitializeRepresentationPointsControls()
        {
            var comboBoxItems = new List<UiHelper<IFeatureLayer>>();

            try
            {
                IEnumerable<IFeatureLayer> layers =
                    ApplicationContext.Current.DefaultMapContext.GetLayers(ArcMapLayerType.FeatureLayer)
                        .OfType<IFeatureLayer>().Where(
                            layer => layer.Valid && (((IFeatureLayer2)layer).ShapeType == esriGeometryType.esriGeometryPoint));

                // A layer is kept when its dataset name matches no structure element, when the
                // matching element lives in a different workspace, or when that element is
                // PointSource. Other layers that belong to the structure are left out.
                comboBoxItems.AddRange(
                    layers.Select(featureLayer =>
                            new
                            {
                                featureLayer,
                                dataset = (IDataset)featureLayer.FeatureClass,
                            })
                        .Select(
                            a => new
                            {
                                a.featureLayer,
                                a.dataset,
                                fogElement = this.m_structure.GetElementByDatabaseName(a.dataset.Name),
                            })
                        .Where(a => (a.fogElement == null)
                            || !object.Equals(a.fogElement.Workspace, a.dataset.Workspace)
                            || (a.fogElement.InternalName == "PointSource"))
                        .Select(a => new UiHelper<IFeatureLayer>
                        {
                            Name = a.featureLayer.Name,
                            Value = a.featureLayer,
                        }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

            cmbRepresentationPointsLayerNames.DataSource = comboBoxItems;
            cmbRepresentationPointsLayerNames.DisplayMember = "Name";
            cmbRepresentationPointsLayerNames.ValueMember = "Value";

            // Binding the data source selects the first entry when there is one. Storing it gives
            // Options a layer even when the caller provided none.
            if (this.cmbRepresentationPointsLayerNames.SelectedValue != null)
            {
                this.Options.RepresentationPointsLayer = cmbRepresentationPointsLayerNames.SelectedValue as IFeatureLayer;
            }
        }

        /// <summary>
        /// Two relative-position lists exist: four centroid and boundary pairings for the area
        /// method, and two pairings for the representation-point method. The combo shows one list
        /// or the other depending on the representation radio.
        /// </summary>
        private void InitializeSiteFeatureRelativePositionControl()
        {
            var siteDataGeneralAssignmentTypes = new[]
            {
                new UiHelper<FeatureRelativePosition>
                {
                    Name = Resources.AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_CENTROID,
                    Value = FeatureRelativePosition.CentroidToCentroid,
                },
                new UiHelper<FeatureRelativePosition>
                {
                    Name = Resources.AUTO_ASSIGNMENT_SITE_DATA_CENTROID_TO_NEAREST,
                    Value = FeatureRelativePosition.CentroidToNearest,
                },
                new UiHelper<FeatureRelativePosition>
                {
                    Name = Resources.AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_CENTROID,
                    Value = FeatureRelativePosition.BoundaryToCentroid,
                },
                new UiHelper<FeatureRelativePosition>
                {
                    Name = Resources.AUTO_ASSIGNMENT_SITE_DATA_BOUNDARY_TO_NEAREST,
                    Value = FeatureRelativePosition.BoundaryToNearest,
                },
              };



            var siteDataViaRepresentationPointsAssignmentTypes = new[]
            {
                new UiHelper<FeatureRelativePosition>
                    {
                        Name = Resources.AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_CENTROID,
                        Value = FeatureRelativePosition.RepresentationPointToCentroid,
                    },
                new UiHelper<FeatureRelativePosition>
                    {
                        Name = Resources.AUTO_ASSIGNMENT_REPRESENTATION_POINT_TO_NEAREST,
                        Value = FeatureRelativePosition.RepresentationPointToNearest,
                    },
              };

            // BindSiteAreaAssigningMethod runs earlier in OnLoad, so this radio already reflects
            // Options.Method when the first list is chosen.
            cmbSiteDataAssignmentType.DataSource = rbAssignSiteByClosestRepresentation.Checked
                ? siteDataViaRepresentationPointsAssignmentTypes
                : siteDataGeneralAssignmentTypes;
            cmbSiteDataAssignmentType.ValueMember = "Value";
            cmbSiteDataAssignmentType.DisplayMember = "Name";

            EventHandler siteAreaAssignOptionChanged = (sender, e) =>
            {
                // Only the two panel radios swap the list. The form-level closest and Thiessen
                // radios leave it alone.
                if (object.Equals(rbAssignSiteByClosestArea, sender) || object.Equals(rbAssignSiteByClosestRepresentation, sender))
                {
                    cmbSiteDataAssignmentType.DataSource = rbAssignSiteByClosestRepresentation.Checked
                        ? siteDataViaRepresentationPointsAssignmentTypes
                        : siteDataGeneralAssignmentTypes;
                }
            };

            this.rbAssignSiteByClosestArea.CheckedChanged += siteAreaAssignOptionChanged;
            this.rbAssignSiteByClosestRepresentation.CheckedChanged += siteAreaAssignOptionChanged;
        }

        /// <summary>
        /// The first entry combines Building, Road, Green and Water in one list, without
        /// VirtualArea. Each of the five layers whose Element is not null then gets its own
        /// one-layer entry.
        /// </summary>
        private void InitializeSiteLayersControl()
        {
            IList<IFogSiteLayer> allSiteLayersExceptVirtualArea =
               new List<IFogSiteLayer>()
               {
                   this.m_structure["Building"].SiteLayer,
                   this.m_structure["Road"].SiteLayer,
                   this.m_structure["Green"].SiteLayer,
                   this.m_structure["Water"].SiteLayer,
               };

            IList<IFogSiteLayer> allLayers = new List<IFogSiteLayer>(allSiteLayersExceptVirtualArea);
            allLayers.Add(this.m_structure["VirtualArea"].SiteLayer);

            var siteLayers = new List<UiHelper<IList<IFogSiteLayer>>>()
                                 {
                                     new UiHelper<IList<IFogSiteLayer>>()
                                     {
                                         Name = Resources.AUTO_ASSIGNMENT_LOCATION_SITE_DATA_ALL_GEOMETRIC,
                                         Value = allSiteLayersExceptVirtualArea,
                                     }
                                 };
            siteLayers.AddRange(
                allLayers.Where(siteLayer => siteLayer.Element != null)
                    .Select(siteLayer => new UiHelper<IList<IFogSiteLayer>>()
                    {
                        Name = siteLayer.Element.DisplayName,
                        Value = new List<IFogSiteLayer>() { siteLayer }
                    }));
            cmbSiteDataType.DataSource = siteLayers;
            cmbSiteDataType.ValueMember = "Value";
            cmbSiteDataType.DisplayMember = "Name";

            // The selected entry's list instance is stored so that the mediator can later select
            // the same item again through SelectedValue.
            Options.SiteLayers = cmbSiteDataType.SelectedValue as IList<IFogSiteLayer>;
        }

        #region Контролы

        private void btnHelp_Click (object sender, EventArgs e)
        {
            base.ShowHelp();
        }

        private void bttCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The designer sets this button's DialogResult to OK. Resetting it to None when the user
        /// answers No keeps the dialog open.
        /// </summary>
        private void bttAssign_Click(object sender, EventArgs e)
        {
            if (PossibleFaultyConnections()
                && (CommonUtils.ShowYesNoQuestion(this, HystemExtran7.Properties.Resources.QUESTION_ASSIGNMENT_CAN_CREATE_FAULTY_CONNECTIONS_PROCEED)
                    == DialogResult.No))
            {
                DialogResult = DialogResult.None;
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Choosing another site-layer entry can turn Thiessen off (VirtualArea alone), and it also
        /// resets the sewer-type checkboxes to the defaults for the current source type.
        /// </summary>
        private void cmbSiteDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateDefaultSewerTypeChoice();
            this.UpdateThiessenAvailability();
        }

        /// <summary>
        /// True when the chosen sewer types include the opposite side of the source. For example,
        /// Catchment with the sanitary box checked returns true, and so does SanitaryCatchment with
        /// storm checked. Other source values return false.
        /// </summary>
        private bool PossibleFaultyConnections()
        {
            switch (Options.AssignmentSourceType)
            {
                case AssignmentSourceType.Catchment:
                case AssignmentSourceType.SiteArea:
                case AssignmentSourceType.StormPointSource:
                    return Options.AssignToSanitaryConnectionPoints;
                case AssignmentSourceType.SanitaryCatchment:
                case AssignmentSourceType.SanitaryPointSource:
                    return Options.AssignToStormConnectionPoints;
            }

            return false;
        }

        /// <summary>
        /// Handles Escape and Return only when the form is not modal and the key has not been
        /// handled. For a modal dialog, the form's AcceptButton and CancelButton apply instead.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled || Modal)
            {
                return;
            }

            // PerformClick runs the same handlers as a mouse click, including the
            // faulty-connection question.
            if (e.KeyCode == Keys.Escape)
            {
                this.bttCancel.PerformClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.bttAssign.PerformClick();
            }
        }

        /// <summary>
        /// Also covered by the data binding set in the constructor. Both keep the boundary options
        /// usable only while Thiessen is checked.
        /// </summary>
        private void rbAssignSiteByThiessen_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlSiteThiessenPolygons.Enabled = rbAssignSiteByThiessen.Checked;
        }
        #endregion

        /// <summary>
        /// Disposes the component container, which holds the numeric control created with it, and
        /// then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Assign and Cancel become the accept and cancel
        /// buttons, and respecting all boundaries is checked by default. The site-layer combo's
        /// SelectedIndexChanged handler is attached here, so it is already active when OnLoad fills
        /// that combo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7CatchmentAutomaticAssignDialog));
            this.bttAssign = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlSiteThiessenPolygons = new System.Windows.Forms.Panel();
            this.rbIgnoreAllSiteAreaBoundaries = new System.Windows.Forms.RadioButton();
            this.rbRespectAllSiteAreaBoundaries = new System.Windows.Forms.RadioButton();
            this.rbIgnoreAdjacentSiteAreaBoundaries = new System.Windows.Forms.RadioButton();
            this.pnlAssignSiteAreaToClosest = new System.Windows.Forms.Panel();
            this.cmbRepresentationPointsLayerNames = new System.Windows.Forms.ComboBox();
            this.rbAssignSiteByClosestArea = new System.Windows.Forms.RadioButton();
            this.rbAssignSiteByClosestRepresentation = new System.Windows.Forms.RadioButton();
            this.cmbSiteDataAssignmentType = new System.Windows.Forms.ComboBox();
            this.nmSiteDataNearestDistance = new FOG.Common.FogNumericControl(this.components);
            this.rbAssignSiteByThiessen = new System.Windows.Forms.RadioButton();
            this.rbAssignSiteToClosest = new System.Windows.Forms.RadioButton();
            this.cmbSiteDataType = new System.Windows.Forms.ComboBox();
            this.chbAssignSelectedSiteData = new System.Windows.Forms.CheckBox();
            this.chbAssignSiteDataToSelectedConnectionPoints = new System.Windows.Forms.CheckBox();
            this.chbOverrideLockedSiteDataRelationships = new System.Windows.Forms.CheckBox();
            this.chbRemoveExistingSiteDataRelationships = new System.Windows.Forms.CheckBox();
            this.gbElementsToAssign = new System.Windows.Forms.GroupBox();
            this.rbAssignSanitaryPointSources = new System.Windows.Forms.RadioButton();
            this.rbAssignStormPointSources = new System.Windows.Forms.RadioButton();
            this.rbAssignSanitaryCatchments = new System.Windows.Forms.RadioButton();
            this.rbAssignCatchments = new System.Windows.Forms.RadioButton();
            this.rbAssignSiteAreas = new System.Windows.Forms.RadioButton();
            this.grbSewerType = new System.Windows.Forms.GroupBox();
            this.chkSewerTypeSanitary = new System.Windows.Forms.CheckBox();
            this.chkSewerTypeCombined = new System.Windows.Forms.CheckBox();
            this.chkSewerTypeStorm = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label41 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label42 = new System.Windows.Forms.Label();
            this.pnlSiteThiessenPolygons.SuspendLayout();
            this.pnlAssignSiteAreaToClosest.SuspendLayout();
            this.gbElementsToAssign.SuspendLayout();
            this.grbSewerType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSiteDataDistance
            // 
            resources.ApplyResources(label41, "lblSiteDataDistance");
            label41.Name = "lblSiteDataDistance";
            // 
            // lblSiteDataDistanceUnits
            // 
            resources.ApplyResources(label42, "lblSiteDataDistanceUnits");
            label42.Name = "lblSiteDataDistanceUnits";
            // 
            // bttAssign
            // 
            resources.ApplyResources(this.bttAssign, "bttAssign");
            this.bttAssign.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttAssign.Name = "bttAssign";
            this.bttAssign.UseVisualStyleBackColor = true;
            this.bttAssign.Click += new System.EventHandler(this.bttAssign_Click);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.CausesValidation = false;
            this.bttCancel.UseVisualStyleBackColor = true;
            this.bttCancel.Click += new System.EventHandler(this.bttCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlSiteThiessenPolygons
            // 
            resources.ApplyResources(this.pnlSiteThiessenPolygons, "pnlSiteThiessenPolygons");
            this.pnlSiteThiessenPolygons.Controls.Add(this.rbIgnoreAllSiteAreaBoundaries);
            this.pnlSiteThiessenPolygons.Controls.Add(this.rbRespectAllSiteAreaBoundaries);
            this.pnlSiteThiessenPolygons.Controls.Add(this.rbIgnoreAdjacentSiteAreaBoundaries);
            this.pnlSiteThiessenPolygons.Name = "pnlSiteThiessenPolygons";
            // 
            // rbIgnoreAllSiteAreaBoundaries
            // 
            resources.ApplyResources(this.rbIgnoreAllSiteAreaBoundaries, "rbIgnoreAllSiteAreaBoundaries");
            this.rbIgnoreAllSiteAreaBoundaries.Name = "rbIgnoreAllSiteAreaBoundaries";
            this.rbIgnoreAllSiteAreaBoundaries.UseVisualStyleBackColor = true;
            // 
            // rbRespectAllSiteAreaBoundaries
            // 
            resources.ApplyResources(this.rbRespectAllSiteAreaBoundaries, "rbRespectAllSiteAreaBoundaries");
            this.rbRespectAllSiteAreaBoundaries.Checked = true;
            this.rbRespectAllSiteAreaBoundaries.Name = "rbRespectAllSiteAreaBoundaries";
            this.rbRespectAllSiteAreaBoundaries.TabStop = true;
            this.rbRespectAllSiteAreaBoundaries.UseVisualStyleBackColor = true;
            // 
            // rbIgnoreAdjacentSiteAreaBoundaries
            // 
            resources.ApplyResources(this.rbIgnoreAdjacentSiteAreaBoundaries, "rbIgnoreAdjacentSiteAreaBoundaries");
            this.rbIgnoreAdjacentSiteAreaBoundaries.Name = "rbIgnoreAdjacentSiteAreaBoundaries";
            this.rbIgnoreAdjacentSiteAreaBoundaries.UseVisualStyleBackColor = true;
            // 
            // pnlAssignSiteAreaToClosest
            // 
            resources.ApplyResources(this.pnlAssignSiteAreaToClosest, "pnlAssignSiteAreaToClosest");
            this.pnlAssignSiteAreaToClosest.Controls.Add(this.cmbRepresentationPointsLayerNames);
            this.pnlAssignSiteAreaToClosest.Controls.Add(this.rbAssignSiteByClosestArea);
            this.pnlAssignSiteAreaToClosest.Controls.Add(this.rbAssignSiteByClosestRepresentation);
            this.pnlAssignSiteAreaToClosest.Controls.Add(label41);
            this.pnlAssignSiteAreaToClosest.Controls.Add(label42);
            this.pnlAssignSiteAreaToClosest.Controls.Add(this.cmbSiteDataAssignmentType);
            this.pnlAssignSiteAreaToClosest.Controls.Add(this.nmSiteDataNearestDistance);
            this.pnlAssignSiteAreaToClosest.Name = "pnlAssignSiteAreaToClosest";
            // 
            // cmbRepresentationPointsLayerNames
            // 
            resources.ApplyResources(this.cmbRepresentationPointsLayerNames, "cmbRepresentationPointsLayerNames");
            this.cmbRepresentationPointsLayerNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRepresentationPointsLayerNames.FormattingEnabled = true;
            this.cmbRepresentationPointsLayerNames.Name = "cmbRepresentationPointsLayerNames";
            // 
            // rbAssignSiteByClosestArea
            // 
            resources.ApplyResources(this.rbAssignSiteByClosestArea, "rbAssignSiteByClosestArea");
            this.rbAssignSiteByClosestArea.Name = "rbAssignSiteByClosestArea";
            this.rbAssignSiteByClosestArea.UseVisualStyleBackColor = true;
            // 
            // rbAssignSiteByClosestRepresentation
            // 
            resources.ApplyResources(this.rbAssignSiteByClosestRepresentation, "rbAssignSiteByClosestRepresentation");
            this.rbAssignSiteByClosestRepresentation.Name = "rbAssignSiteByClosestRepresentation";
            this.rbAssignSiteByClosestRepresentation.UseVisualStyleBackColor = true;
            // 
            // cmbSiteDataAssignmentType
            // 
            resources.ApplyResources(this.cmbSiteDataAssignmentType, "cmbSiteDataAssignmentType");
            this.cmbSiteDataAssignmentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSiteDataAssignmentType.FormattingEnabled = true;
            this.cmbSiteDataAssignmentType.Name = "cmbSiteDataAssignmentType";
            // 
            // nmSiteDataNearestDistance
            // 
            resources.ApplyResources(this.nmSiteDataNearestDistance, "nmSiteDataNearestDistance");
            this.nmSiteDataNearestDistance.Max = 1e+06;
            this.nmSiteDataNearestDistance.Min = -1e+06;
            this.nmSiteDataNearestDistance.Name = "nmSiteDataNearestDistance";
            this.nmSiteDataNearestDistance.Precision = -1;
            this.nmSiteDataNearestDistance.Value = 100d;
            // 
            // rbAssignSiteByThiessen
            // 
            resources.ApplyResources(this.rbAssignSiteByThiessen, "rbAssignSiteByThiessen");
            this.rbAssignSiteByThiessen.Name = "rbAssignSiteByThiessen";
            this.rbAssignSiteByThiessen.UseVisualStyleBackColor = true;
            this.rbAssignSiteByThiessen.CheckedChanged += new System.EventHandler(this.rbAssignSiteByThiessen_CheckedChanged);
            // 
            // rbAssignSiteToClosest
            // 
            resources.ApplyResources(this.rbAssignSiteToClosest, "rbAssignSiteToClosest");
            this.rbAssignSiteToClosest.Name = "rbAssignSiteToClosest";
            this.rbAssignSiteToClosest.UseVisualStyleBackColor = true;
            // 
            // cmbSiteDataType
            // 
            resources.ApplyResources(this.cmbSiteDataType, "cmbSiteDataType");
            this.cmbSiteDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSiteDataType.FormattingEnabled = true;
            this.cmbSiteDataType.Name = "cmbSiteDataType";
            this.cmbSiteDataType.SelectedIndexChanged += new System.EventHandler(this.cmbSiteDataType_SelectedIndexChanged);
            // 
            // chbAssignSelectedSiteData
            // 
            resources.ApplyResources(this.chbAssignSelectedSiteData, "chbAssignSelectedSiteData");
            this.chbAssignSelectedSiteData.Name = "chbAssignSelectedSiteData";
            this.chbAssignSelectedSiteData.UseVisualStyleBackColor = true;
            // 
            // chbAssignSiteDataToSelectedConnectionPoints
            // 
            resources.ApplyResources(this.chbAssignSiteDataToSelectedConnectionPoints, "chbAssignSiteDataToSelectedConnectionPoints");
            this.chbAssignSiteDataToSelectedConnectionPoints.Name = "chbAssignSiteDataToSelectedConnectionPoints";
            this.chbAssignSiteDataToSelectedConnectionPoints.UseVisualStyleBackColor = true;
            // 
            // chbOverrideLockedSiteDataRelationships
            // 
            resources.ApplyResources(this.chbOverrideLockedSiteDataRelationships, "chbOverrideLockedSiteDataRelationships");
            this.chbOverrideLockedSiteDataRelationships.Name = "chbOverrideLockedSiteDataRelationships";
            this.chbOverrideLockedSiteDataRelationships.UseVisualStyleBackColor = true;
            // 
            // chbRemoveExistingSiteDataRelationships
            // 
            resources.ApplyResources(this.chbRemoveExistingSiteDataRelationships, "chbRemoveExistingSiteDataRelationships");
            this.chbRemoveExistingSiteDataRelationships.Name = "chbRemoveExistingSiteDataRelationships";
            this.chbRemoveExistingSiteDataRelationships.UseVisualStyleBackColor = true;
            // 
            // gbElementsToAssign
            // 
            resources.ApplyResources(this.gbElementsToAssign, "gbElementsToAssign");
            this.gbElementsToAssign.Controls.Add(this.rbAssignSanitaryPointSources);
            this.gbElementsToAssign.Controls.Add(this.rbAssignStormPointSources);
            this.gbElementsToAssign.Controls.Add(this.rbAssignSanitaryCatchments);
            this.gbElementsToAssign.Controls.Add(this.rbAssignCatchments);
            this.gbElementsToAssign.Controls.Add(this.rbAssignSiteAreas);
            this.gbElementsToAssign.Controls.Add(this.cmbSiteDataType);
            this.gbElementsToAssign.Name = "gbElementsToAssign";
            this.gbElementsToAssign.TabStop = false;
            // 
            // rbAssignSanitaryPointSources
            // 
            resources.ApplyResources(this.rbAssignSanitaryPointSources, "rbAssignSanitaryPointSources");
            this.rbAssignSanitaryPointSources.Name = "rbAssignSanitaryPointSources";
            this.rbAssignSanitaryPointSources.UseVisualStyleBackColor = true;
            // 
            // rbAssignStormPointSources
            // 
            resources.ApplyResources(this.rbAssignStormPointSources, "rbAssignStormPointSources");
            this.rbAssignStormPointSources.Name = "rbAssignStormPointSources";
            this.rbAssignStormPointSources.UseVisualStyleBackColor = true;
            // 
            // rbAssignSanitaryCatchments
            // 
            resources.ApplyResources(this.rbAssignSanitaryCatchments, "rbAssignSanitaryCatchments");
            this.rbAssignSanitaryCatchments.Name = "rbAssignSanitaryCatchments";
            this.rbAssignSanitaryCatchments.UseVisualStyleBackColor = true;
            // 
            // rbAssignCatchments
            // 
            resources.ApplyResources(this.rbAssignCatchments, "rbAssignCatchments");
            this.rbAssignCatchments.Name = "rbAssignCatchments";
            this.rbAssignCatchments.UseVisualStyleBackColor = true;
            // 
            // rbAssignSiteAreas
            // 
            resources.ApplyResources(this.rbAssignSiteAreas, "rbAssignSiteAreas");
            this.rbAssignSiteAreas.Name = "rbAssignSiteAreas";
            this.rbAssignSiteAreas.UseVisualStyleBackColor = true;
            // 
            // grbSewerType
            // 
            resources.ApplyResources(this.grbSewerType, "grbSewerType");
            this.grbSewerType.Controls.Add(this.chkSewerTypeSanitary);
            this.grbSewerType.Controls.Add(this.chkSewerTypeCombined);
            this.grbSewerType.Controls.Add(this.chkSewerTypeStorm);
            this.grbSewerType.Name = "grbSewerType";
            this.grbSewerType.TabStop = false;
            // 
            // chkSewerTypeSanitary
            // 
            resources.ApplyResources(this.chkSewerTypeSanitary, "chkSewerTypeSanitary");
            this.chkSewerTypeSanitary.Name = "chkSewerTypeSanitary";
            this.chkSewerTypeSanitary.UseVisualStyleBackColor = true;
            // 
            // chkSewerTypeCombined
            // 
            resources.ApplyResources(this.chkSewerTypeCombined, "chkSewerTypeCombined");
            this.chkSewerTypeCombined.Name = "chkSewerTypeCombined";
            this.chkSewerTypeCombined.UseVisualStyleBackColor = true;
            // 
            // chkSewerTypeStorm
            // 
            resources.ApplyResources(this.chkSewerTypeStorm, "chkSewerTypeStorm");
            this.chkSewerTypeStorm.Name = "chkSewerTypeStorm";
            this.chkSewerTypeStorm.UseVisualStyleBackColor = true;
            // 
            // He7CatchmentAutomaticAssignDialog
            // 
            this.AcceptButton = this.bttAssign;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancel;
            this.Controls.Add(this.grbSewerType);
            this.Controls.Add(this.gbElementsToAssign);
            this.Controls.Add(this.pnlSiteThiessenPolygons);
            this.Controls.Add(this.pnlAssignSiteAreaToClosest);
            this.Controls.Add(this.rbAssignSiteByThiessen);
            this.Controls.Add(this.rbAssignSiteToClosest);
            this.Controls.Add(this.chbAssignSelectedSiteData);
            this.Controls.Add(this.chbAssignSiteDataToSelectedConnectionPoints);
            this.Controls.Add(this.chbOverrideLockedSiteDataRelationships);
            this.Controls.Add(this.chbRemoveExistingSiteDataRelationships);
            this.Controls.Add(this.bttAssign);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "He7CatchmentAutomaticAssignDialog";
            this.pnlSiteThiessenPolygons.ResumeLayout(false);
            this.pnlSiteThiessenPolygons.PerformLayout();
            this.pnlAssignSiteAreaToClosest.ResumeLayout(false);
            this.pnlAssignSiteAreaToClosest.PerformLayout();
            this.gbElementsToAssign.ResumeLayout(false);
            this.gbElementsToAssign.PerformLayout();
            this.grbSewerType.ResumeLayout(false);
            this.grbSewerType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
