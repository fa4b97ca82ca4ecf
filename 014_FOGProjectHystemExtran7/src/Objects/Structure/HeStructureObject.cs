/*
 * Models one structure ("Bauwerk") object that is backed by a geodatabase feature. It registers
 * the structure's properties and loads three dependent item datasets, node items, edge items and
 * previous-structure items, each keyed by the object's ID. When the object is renamed or deleted,
 * those datasets are kept in step. On store, the datasets are saved first, then the object's own
 * row. After a successful store, the structure-to-structure connection lines are rebuilt and the
 * connection layer is refreshed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureEdgeItem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructureNodeItem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.StructurePreviousStructureItem;
using FOG.Project.Objects;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal sealed class HeStructureObject : He7PipeStructureObject
    {
        public HeStructureNodeItemDataset NodeItemDataset { get; private set; }

        public HeStructureEdgeItemDataset EdgeItemDataset { get; private set; }

        public HeStructurePreviousStructureItemDataset PreviousStructureItemDataset { get; private set; }

        /// <summary>
        /// Both constructors run the base constructor first and then Initialize, so the properties
        /// and datasets exist before the object is used.
        /// </summary>
        public HeStructureObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project) : base(parentGroup, feature, objectGroup, project)
        {
            Initialize();
        }

        public HeStructureObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project) : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        protected override IFogObjectControl InstantiateControl()
        {
            return new HeStructureControl(this, Group.GroupName, Group.GroupFactory);
        }

        /// <summary>
        /// The properties are registered first, then base.Initialize and InitReplacingNulls run.
        /// Only after that are the three datasets created and loaded, with ID as the parent key.
        /// </summary>
        protected override void Initialize()
        {
            AddProperty(new InternalProperty("Name", FogObjectPropertyType.String));
            // Strasse is a Field property rather than a plain string: its value is looked up in
            // the Streets table through the StreetID column.
            InternalProperty internalProperty = new InternalProperty("Strasse", FogObjectPropertyType.Field);
            internalProperty.LookupTable = new PropertyLookupTable("Streets", "StreetID");
            AddProperty(internalProperty);
            AddProperty(new InternalProperty("Kommentar", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("X", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Y", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Entlastungsbauwerk", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("HatRealeGeometrie", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("ArtDWAA166", FogObjectPropertyType.Integer));
            AddProperty(new InternalProperty("VolumenBauwerk", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("VolumenKanalnetz", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("FliesszeitEinzugsgebiet", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Einzugsgebiet", FogObjectPropertyType.String));
            AddProperty(new InternalProperty("Konzentration_Trockenwetterabfluss", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("FlaecheRW", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("FlaecheRWBefestigt", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("FlaecheRWUnbefestigt", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("TWEinzugsgebiet", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("QtSiedlungstyp", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("QtEinzeleinleiter", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("QtGesamt", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Einwohnerzahl", FogObjectPropertyType.Double));
            base.Initialize();
            base.InitReplacingNulls();
            NodeItemDataset = new HeStructureNodeItemDataset(Structure);
            NodeItemDataset.LoadForSingleParent(ID);
            // Any change to the dataset's editable items, for example from a grid, sets
            // IsModified. That makes the structure itself count as needing Store.
            NodeItemDataset.EditableItemsModified += delegate
            {
                base.IsModified = true;
            };
            EdgeItemDataset = new HeStructureEdgeItemDataset(Structure);
            EdgeItemDataset.LoadForSingleParent(ID);
            EdgeItemDataset.EditableItemsModified += delegate
            {
                base.IsModified = true;
            };
            PreviousStructureItemDataset = new HeStructurePreviousStructureItemDataset(Structure);
            PreviousStructureItemDataset.LoadForSingleParent(ID);
            PreviousStructureItemDataset.EditableItemsModified += delegate
            {
                base.IsModified = true;
            };
        }

        /// <summary>
        /// On a Name change, the old name is read through GetValue before base.SetValueNoValidation
        /// overwrites it. This order lets each dataset rename its items; renaming "S1" to "S2", for
        /// example, passes ("S1", "S2"). Every other value name goes straight to the base.
        /// </summary>
        public override void SetValueNoValidation(string valueName, object value)
        {
            if (valueName == "Name")
            {
                string oldName = (string)GetValue(valueName);
                string newName = (string)value;
                NodeItemDataset.OnParentItemRenamed(oldName, newName);
                EdgeItemDataset.OnParentItemRenamed(oldName, newName);
                PreviousStructureItemDataset.OnParentItemRenamed(oldName, newName);
            }
            base.SetValueNoValidation(valueName, value);
        }

        public override bool Store()
        {
            // rowValue is the Name held in Row before base.Store runs. It is compared with ID
            // further down to detect a rename.
            string rowValue = Row.GetRowValue<string>("Name");
            // For a deleted structure, each dataset first drops the items belonging to ID, so the
            // SaveData calls below write those removals.
            if (base.Status == FogObjectStatus.Deleted)
            {
                NodeItemDataset.OnParentItemRemoved(ID);
                EdgeItemDataset.OnParentItemRemoved(ID);
                PreviousStructureItemDataset.OnParentItemRemoved(ID);
            }
            // The datasets are written before base.Store. A false result from base.Store therefore
            // returns without touching connection lines, but the dataset saves have already
            // happened.
            NodeItemDataset.SaveData();
            EdgeItemDataset.SaveData();
            PreviousStructureItemDataset.SaveData();
            if (!base.Store())
            {
                return false;
            }
            // Rebuilds the connecting line from this structure to other Bauwerk elements, passing
            // both the current ID and the earlier name.
            He7ConnectionLineBuilder he7ConnectionLineBuilder = new He7ConnectionLineBuilder(Structure);
            he7ConnectionLineBuilder.UpdateConnectingLineForSingleSource(new HeStructureConnectionLineType
            {
                SourceElement = Structure["Bauwerk"],
                TargetElement = Structure["Bauwerk"]
            }, ID, rowValue);
            // Example: after renaming "S1" to "S2", rowValue is "S1" and ID is "S2". Connections
            // that still target "S1" are deleted, then connections targeting "S2" are updated.
            if (rowValue != ID)
            {
                he7ConnectionLineBuilder.DeleteAllConnectionsForTargetObjects(base.Element, new string[1] { rowValue });
            }
            he7ConnectionLineBuilder.UpdateConnectionsForTargetObjects(base.Element, new string[1] { ID });
            he7ConnectionLineBuilder.RefreshConnectionLayer(m_appContext);
            return true;
        }

        /// <summary>
        /// Computes catchment values from the Einzugsgebiet string and writes the eight results
        /// with SetValueNoValidation, so no validation runs. None of the names is "Name", so the
        /// datasets are not renamed.
        /// </summary>
        public void CalculateCatchmentProperties()
        {
            HeStructureCatchmentPropertiesCalculator heStructureCatchmentPropertiesCalculator = new HeStructureCatchmentPropertiesCalculator(Structure);
            string value = GetValue<string>("Einzugsgebiet");
            IStructureCatchmentProperties structureCatchmentProperties = heStructureCatchmentPropertiesCalculator.CalcCatchmentProperties(value);
            SetValueNoValidation("FlaecheRW", structureCatchmentProperties.FlaecheRW);
            SetValueNoValidation("FlaecheRWBefestigt", structureCatchmentProperties.FlaecheRWBefestigt);
            SetValueNoValidation("FlaecheRWUnbefestigt", structureCatchmentProperties.FlaecheRWUnbefestigt);
            SetValueNoValidation("TWEinzugsgebiet", structureCatchmentProperties.TrockenwetterEinzugsgebiet);
            SetValueNoValidation("QtSiedlungstyp", structureCatchmentProperties.QtSiedlungstyp);
            SetValueNoValidation("QtEinzeleinleiter", structureCatchmentProperties.QtEinzeleinleiter);
            SetValueNoValidation("QtGesamt", structureCatchmentProperties.QtGesamt);
            SetValueNoValidation("Einwohnerzahl", structureCatchmentProperties.Einwohnerzahl);
        }
    }
}
