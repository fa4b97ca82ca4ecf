using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Validation.RunoffSources;
using FOG.Project.Objects;
using System;
using System.Collections.Generic;
using Resources = FOG.Project.HystemExtran7.Properties.Resources;
using System.Collections;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Exposes properties and methods required for use in group editor.
    /// </summary>
    internal interface IHe7RunoffObjectDatasetForGroupEditing
    {
        /// <summary>
        /// Gets or sets the structure of the project.
        /// </summary>
        IFogStructure Structure { get; set; }

        /// <summary>
        /// Returns all existing assignments of an object.
        /// </summary>
        /// <param name="groupDescription">Object group description.</param>
        /// <returns>All assignments of an object.</returns>
        IEnumerable<IHe7RunoffAreaAssignment> ReadExistingAssignments(IFogElementGroupEditing groupDescription);

        /// <summary>
        /// Determines whether assignment is changed.
        /// </summary>
        /// <param name="groupEditedObject">Instance of edited object.</param>
        /// <returns>True if assignment is change; otherwise, false.</returns>
        bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject);

        /// <summary>
        /// Resets assignment of an edited object.
        /// </summary>
        /// <param name="groupEditedObject">Instance of edited object.</param>
        void ResetAssignment(IFogGroupEditedObject groupEditedObject);

        /// <summary>
        /// Gets relateds inlet id.
        /// </summary>
        /// <param name="groupEditedObject">Instance of edited object.</param>
        /// <returns>An inlet id.</returns>
        IEnumerable<string> GetInletIds(IFogGroupEditedObject groupEditedObject);
    }

    /// <summary>
    /// Exposes methods used to seek and select assigned areas and othear structures to assigned runoff source.
    /// </summary>
    internal interface IHe7SelectableAssignmentDataset
    {
        /// <summary>
        /// Searches for an assigned features and selects them on map.
        /// </summary>
        /// <param name="inletIds">Related inlet ids with assigned source.</param>
        void SelectAssignedArea(IEnumerable<string> inletIds);
    }
}
