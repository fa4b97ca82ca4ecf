using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Encapsulates the creation of a <see cref="HeImportPipeInfo"/> object order to centralize the process and maintain dependency to a minimum.
    /// </summary>
    class HeImportPipeInfoFactory : ImportPipeInfoFactory
    {
        /// <summary>
        /// Overrides the base factory method to create a ExtranImportPipeInfo object
        /// </summary>
        /// <param name="id">Pipe Id</param>
        /// <returns>An initialized object of type <see cref="HeImportPipeInfo"/></returns>
        protected override ImportPipeInfo CreatePipeInfo( string id )
        {
            // The base factory calls this, so every pipe info it builds is a HeImportPipeInfo; the
            // cast in AddCustomAttributes relies on that.
            return new HeImportPipeInfo( id );
        }

        /// <summary>
        /// Add additional attributes for Hystem-Extran 7.5
        /// </summary>
        protected override void AddCustomAttributes( ImportPipeInfo pipeInfo, IFogElement pipeElement, IFeatureBuffer row )
        {
            var heInfo = ( HeImportPipeInfo )pipeInfo;

            // A missing Type value falls back to Wastewater and a missing StructureType to
            // Unspecified, so both properties are always set.
            heInfo.Type = pipeElement.GetNullableRowValue<HeSewerType>( row, "Type" ).GetValueOrDefault( HeSewerType.Wastewater );
            heInfo.OriginalStructureType = pipeElement.GetNullableRowValue<HePipeStructureType>( row, "StructureType" )
                                                      .GetValueOrDefault( HePipeStructureType.Unspecified );
            // The shape is copied rather than referenced, and a null or empty shape is stored as
            // null.
            heInfo.ShapeCopy = GeometryUtils.IsNullOrEmpty( row.Shape ) ? null : GeometryUtils.CreateCopy( row.Shape );
        }
    }
}
