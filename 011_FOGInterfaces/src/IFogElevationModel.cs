/*
 * Declares the contracts around a longitudinal profile. The dataset holds a path, pipes, manholes,
 * crossing pipes, table rows and simulation results, and it carries selection, change tracking and
 * copy operations. An updater takes pipe, manhole and structure objects together with geodatabase
 * features, builds crossing pipes and creates new datasets. Attribute descriptors describe the
 * profile table columns, and a values provider returns cell values for a construct object, table
 * row and element. A dataset passes value lookups to whichever ValuesProvider is assigned to it.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface ILongitudinalProfileDataset
    {
        // profile parameters
        double StartPosition { get; set; }

        // profile data
        IFogLongitudinalSection LongitudinalSection { get; set; }
        IPath LongitudinalPath { get; set; }
        bool IsEmpty { get; }

        IGroundLevelObject GroundLevel { get; }

        IPipeArray Pipes { get; }
        IManholeArray Manholes { get; }
        ICrossingPipeArray CrossingPipes { get; set; }
        ITableRowArray TableRows { get; }

        ISimulationResultElementSet ResultElementSet { get; }

        ILongitudinalProfileTableAttributes CommonTableAttributes { get; }

        ILongitudinalProfileValuesProvider ValuesProvider { get; set; }

        FOG.Interfaces.Settings.IFogContentPresentationSettings DatasetSettings { get; set; }

        IDomain2D MaxEnvelope { get; set; }

        bool ContainsChangedElements { get; }

        #region method
        //cleaner
        void Clear();
        bool UpdateAllProfileElements();

        //geometry
        IDomain2D GetElementExtent(string unit);
        IDomain2dCollection GetElementExtents();
        string MainProfileUnit { get; }

        IDomain2D GetNetworkElementsOnlyExtent();

        bool Select(IDomain2D domain2D);

        bool SelectManhole(IPoint2D point2D);

        bool DeselectAll();
        bool SelectAll();
        /// <summary>
        /// AcceptChanges and DeclineChanges mirror the bool-returning pair on IManholeObject and
        /// IPipeObject, and GetIdsForChangedManholes and GetIdsForChangedPipes return the ids of
        /// changed elements.
        /// </summary>
        bool AcceptChanges();
        bool DeclineChanges();
        /// <summary>
        /// MaxEnvelope also has a setter, so it can be assigned directly as well as recomputed
        /// here.
        /// </summary>
        void RecalculateMaxEnvelope();

        // object retrieval
        string[] GetManholeIds();

        string[] GetPipeIds();

        IFOGLongitudinalSectionContent GetSelectedObjects();

        IList<string> GetIdsForChangedManholes();
        IList<string> GetIdsForChangedPipes();

        //row construction
        IProfileTableRow ConstructTableRow(string settingName, string caption, string unit, RowLinkTarget rowLinkTarget);

        /// <summary>
        /// These are full and shallow variants of assigning and cloning; what a shallow copy shares
        /// with its source is left to the implementation.
        /// </summary>
        void AssignFrom(ILongitudinalProfileDataset sourceDataset);
        void ShallowAssignFrom(ILongitudinalProfileDataset sourceDataset);
        ILongitudinalProfileDataset Clone();
        ILongitudinalProfileDataset ShallowClone();
        #endregion

        void ConvertToLayoutDataset();
    }

    /// <summary>
    /// Creates the drawer of the profile elements
    /// </summary>
    public interface ILongitudinalProfileDrawerFactory
    {
        ILongitudinalProfileElementsDrawer CreateElementsDrawer();
    }

    public interface ILongitudinalProfileElementsUpdater : IFogNetworkPathConverter
    {
        IFogProject CurrentProject { get; set; }
        IFogElement NodeElement { get; set; }
        IFogElement PipeElement { get; set; }

        #region constructionMethodsToMove
        bool UpdatePipeObject(IPipeObject pipeObject, IFeature feature);

        bool UpdateManholeObject(IManholeObject manholeObject, IFeature feature);

        void UpdateManholeAndPipeSystem(IManholeArray manholes, IPipeArray pipes);

        void UpdateStructureObject(IStructureObject structureObject, IFeature feature, IFogElement structureElement);

        ICrossingPipeObject CreateCrossingPipeObject(IFogObject inputPipeObject, IPolyline pipeLine, IPoint intersectionPoint);

        /// <summary>
        /// Takes the whole dataset, whose CrossingPipes property is settable.
        /// </summary>
        void UpdateCrossingPipeSystem(ILongitudinalProfileDataset profileDataset);
        #endregion

        /// <summary>
        /// This is the updater's way of producing a fresh ILongitudinalProfileDataset.
        /// </summary>
        ILongitudinalProfileDataset CreateNewProfileDataset();
    }

    /// <summary>
    /// Separator and IsReversible also appear on IProfileObjectPropertyRowInfo and
    /// IProfileReversabePropertyRowInfo.
    /// </summary>
    public interface ILongitudinalProfileTableAttributeInfo
    {
        string KeyName { get; }
        string FogElementName { get; }
        string GuiName { get; }
        string Units { get; }
        string Separator { get; }
        bool IsReversible { get; }
    }

    public interface ILongitudinalProfileValuesProvider
    {
        /// <summary>
        /// elementName and fieldNames line up with ElementName and FieldNames on
        /// IProfileObjectPropertyRowInfo. GetValues returns an object array for several fields,
        /// while GetUnformattedValues takes a single field name.
        /// </summary>
        object[] GetValues(IConstructObject ownerObject, string tableRowName, string elementName, string[] fieldNames);
        object GetUnformattedValues(IConstructObject ownerObject, string tableRowName, string elementName, string fieldName);
    }
}
