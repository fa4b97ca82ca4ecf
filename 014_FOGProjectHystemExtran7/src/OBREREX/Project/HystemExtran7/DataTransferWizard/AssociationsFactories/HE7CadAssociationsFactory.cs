/*
 * Supplies the import rules used when CAD data is transferred into a HystemExtran7 structure.
 * DisplayedValue pairs a stored value with the text shown for it. He7AssociationsFactory picks a
 * table's content type from its structure element. He7CadAssociationsFactory builds shared values
 * in its constructor and then registers one HeTableAssociations per target table, each keyed on a
 * single geometry field and carrying special field values. InstantiateImporter hands these rules
 * to the CAD importer.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.DataTransferWizard.Cad;
using ESRI.ArcGIS.Geodatabase;
using HeTableAssociations = FOG.Project.TableAssociations;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssociationsFactories
{
    /// <summary>
    /// Displayed value implementation.
    /// </summary>
    public class DisplayedValue : IDisplayedValue
    {
        /// <summary>
        /// Creates the instance of displayed value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="displayValue">The display value.</param>
        public DisplayedValue(object value, string displayValue)
        {
            // Both properties are set only here and have private setters, so a DisplayedValue does
            // not change after construction.
            Value = value;
            DisplayValue = displayValue;
        }

        #region IDisplayedValue Members

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Gets the display value.
        /// </summary>
        public string DisplayValue { get; private set; }

        #endregion
    }

    /// <summary>
    /// Associations factory that knows how to provide the associations for the table.
    /// </summary>
    internal abstract class He7AssociationsFactory : AssociationsFactory
    {
        /// <summary>
        /// Initializes new instance of <see cref="AssociationsFactory" />.
        /// </summary>
        /// <param name="structure">The structure.</param>
        protected He7AssociationsFactory(IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// Gets the ether feature class associations or data table associations.
        /// </summary>
        /// <param name="elementName">The name of the table.</param>
        /// <returns>
        /// The instance of the particular table association.
        /// </returns>
        protected override ImportContentType GetCompatibleContentType(string elementName)
        {
            // The element is looked up by the table name the base class passes in; the structure
            // decides what happens for an unknown name.
            IFogElement element = Structure[elementName];
            // Elements without feature-class geometry are imported as plain data tables, whatever
            // their other settings.
            if (element.IsFeatureClass == false)
            {
                return ImportContentType.DataTable;
            }

            // For feature classes, the content type follows the ESRI geometry type, so point, line
            // and polygon classes can each get their own content type.
            return ImportedDataset.ConvertShapeType(element.ESRIFeatureClass.ShapeType);
        }
    }

    /// <summary>
    /// The CAD associations factory implementation.
    /// </summary>
    internal sealed class He7CadAssociationsFactory : He7AssociationsFactory
    {
        /// <summary>
        /// Yes/No values to set.
        /// </summary>
        private List<IDisplayedValue> m_lstYesNo;

        /// <summary>
        /// Generated value
        /// </summary>
        private string m_generated;

        /// <summary>
        /// Initializes the instance <see cref="He7CadAssociationsFactory"/>.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7CadAssociationsFactory(IFogStructure structure)
            : base(structure)
        {
            // The generated text and the Yes/No list must exist before CreateRules runs, because
            // every rule method reads m_generated and most also read m_lstYesNo.
            m_generated = FOG.Project.HystemExtran7.Properties.Resources.TEXT_GENERATED;
            // Position 0 holds true with the Yes text and position 1 holds false with the No text.
            // All rule instances share this one list.
            m_lstYesNo = new List<IDisplayedValue>
            {
                new DisplayedValue(true, FOG.Project.HystemExtran7.Properties.Resources.TEXT_YES),
                new DisplayedValue(false, FOG.Project.HystemExtran7.Properties.Resources.TEXT_NO)
            };
            // Rules are registered here, before PreValidator is set, so the factory already holds
            // every association once construction ends.
            CreateRules();

            // The pre-validator is given the same structure the rules were built against.
            PreValidator = new He7SmartImportPreValidator() { Structure = this.Structure };
        }
        #region Rule configurations

        /// <summary>
        /// Creates the rules for resolving and consistent checks.
        /// </summary>
        void CreateRules()
        {
            // Each call adds one table association through AddAssociation, in the order listed
            // here.
            CreateCatchmentTableRules();

            CreateBuildingTableRules();

            CreateRoadTableRules();

            CreateGridTableRules();

            CreateWaterTableRules();

            CreateSanitaryTableRules();

            CreateConnectionPointTableRules();

            CreateExternalAreaTableRules();
        }

        /// <summary>
        /// Creates the connection point table rules.
        /// </summary>
        private void CreateConnectionPointTableRules()
        {
            // Rules for the "ConnectionPoint" table have only a geometry mapping and no special
            // values.
            HeTableAssociations associations = new HeTableAssociations(@"ConnectionPoint", Structure);
            // This table uses content type 9, while every other table here uses 16.
            associations.ContentType = 9;

            // The field name is kept in one variable, so the field association and the main-table
            // key stay the same.
            string geometryFieldName = @"HaltungsGrenze";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"ConnectionPoint", geometryFieldName, Structure);

            // The geometry field association is registered as the main table under its field name.
            // AddAssociation below then takes the finished set.
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the water table rules.
        /// </summary>
        private void CreateWaterTableRules()
        {
            HeTableAssociations associations = new HeTableAssociations(@"Water", Structure);
            associations.ContentType = 16;

            // The same name is used as the geometry key and to build the field association below.
            string geometryFieldName = @"Gewerbe Bauliche Anlage";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"Water", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            //StormInletID
            associations.AddSpecialValue(@"StormInletID", new HiddenField());
            // NoRunoff
            associations.AddSpecialValue(@"NoRunoff", new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            
            // The special values are added before the main table is registered, in the same order
            // as in the other rule methods.
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the grid table rules.
        /// </summary>
        private void CreateGridTableRules()
        {
            // Rules for the "Green" table follow the same pattern as Water, Road and Building: a
            // generated Name, a hidden StormInletID and a NoRunoff choice taken from the shared
            // Yes/No list with argument 1.
            HeTableAssociations associations = new HeTableAssociations(@"Green", Structure);
            associations.ContentType = 16;

            string geometryFieldName = @"Gehölz";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"Green", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            //StormInletID
            associations.AddSpecialValue(@"StormInletID", new HiddenField());
            // NoRunoff
            associations.AddSpecialValue(@"NoRunoff", new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the road table rules.
        /// </summary>
        private void CreateRoadTableRules()
        {
            // The "Road" rules differ from the Green and Water rules only in table name and
            // geometry field name.
            HeTableAssociations associations = new HeTableAssociations(@"Road", Structure);
            associations.ContentType = 16;

            string geometryFieldName = @"Dach";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"Road", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            //StormInletID
            associations.AddSpecialValue(@"StormInletID", new HiddenField());
            // NoRunoff
            associations.AddSpecialValue(@"NoRunoff", new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the building table rules.
        /// </summary>
        private void CreateBuildingTableRules()
        {
            // The "Building" rules use the same three special values as Road, keyed on their own
            // geometry field.
            HeTableAssociations associations = new HeTableAssociations(@"Building", Structure);
            associations.ContentType = 16;

            string geometryFieldName = @"Brache";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"Building", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            //StormInletID
            associations.AddSpecialValue(@"StormInletID", new HiddenField());
            // NoRunoff
            associations.AddSpecialValue(@"NoRunoff", new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the catchment table rules.
        /// </summary>
        private void CreateCatchmentTableRules()
        {
            // The Catchment rules put the generated value into CatchmentID rather than Name. They
            // are otherwise the same as the Building rules.
            HeTableAssociations associations = new HeTableAssociations(@"Catchment", Structure);
            associations.ContentType = 16;

            // The name is declared const here, while most other rule methods use a local variable.
            // Either way it is used as both the field key and the main-table key.
            const string geometryFieldName = @"GIPS_FLAECHE";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"Catchment", geometryFieldName, Structure);

            //CatchmentID
            associations.AddSpecialValue(@"CatchmentID", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            //StormInletID
            associations.AddSpecialValue(@"StormInletID", new HiddenField());
            // NoRunoff
            associations.AddSpecialValue(@"NoRunoff", new DefaultList<IDisplayedValue>(m_lstYesNo, 1));
            
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the rules for the external area table.
        /// </summary>
        private void CreateExternalAreaTableRules()
        {
            // The "ExternalAreas" rules set only a generated Name. They have no StormInletID or
            // NoRunoff entries, unlike the catchment-style tables.
            HeTableAssociations associations = new HeTableAssociations(@"ExternalAreas", Structure);
            associations.ContentType = 16;

            const string geometryFieldName = @"GIPS_AUSSENGEBIET";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"ExternalAreas", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        /// <summary>
        /// Creates the sanitary table rules.
        /// </summary>
        private void CreateSanitaryTableRules()
        {
            // The "PointSource" rules hide InletID instead of StormInletID and use a numeric
            // Inflow value in place of the Yes/No NoRunoff choice.
            HeTableAssociations associations = new HeTableAssociations(@"PointSource", Structure);
            associations.ContentType = 16;

            string geometryFieldName = @"Gewerbe Parkplatz";
            TableFieldAssociations geometryAssociations = new TableFieldAssociations(@"PointSource", geometryFieldName, Structure);

            //Name
            associations.AddSpecialValue(@"Name", new SpecialFieldValue<string>(m_generated, SpecialFieldValueType.FixedExceptForSourceString));
            // InletID is registered as a HiddenField, the same special-value type the other tables
            // use for StormInletID.
            associations.AddSpecialValue(@"InletID", new HiddenField());
            // Inflow gets a DefaultInterval<double> built from 0, Double.MaxValue and 0.0d.
            associations.AddSpecialValue(@"Inflow", new DefaultInterval<double>(0, Double.MaxValue, 0.0d));

            // As in every rule method, the main table is added last, just before the association
            // set is registered with the factory.
            associations.AddMainTable(geometryFieldName, geometryAssociations);

            AddAssociation(associations);
        }

        #endregion

        /// <summary>
        /// Instantiates the Cad smart importer.
        /// </summary>
        /// <returns>The instance of CAD smart importer.</returns>
        protected override SmartImporter InstantiateImporter()
        {
            // The importer receives this factory along with the structure, so it works with the
            // associations registered in the constructor.
            return new He7CadImporter(Structure, this);
        }
    }
}
