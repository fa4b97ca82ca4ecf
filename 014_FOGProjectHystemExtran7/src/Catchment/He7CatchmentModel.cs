using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Character of catchment logic.
    /// </summary>
    /// <seealso cref="FOG.Project.Catchment.IFogCatchmentModel" />
    /// <seealso cref="IHe7CatchmentModel" />
    internal sealed class He7CatchmentModel : FogCatchmentModel, IHe7CatchmentModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentModel"/> class.
        /// </summary>
        public He7CatchmentModel()
        {
            CatchmentAssignmentDatasetFactory = new He7CatchmentAssignmentDatasetFactory();
            SanitaryCatchmentAssignmentDatasetFactory = new He7SanitaryAssignmentDatasetFactory();
            RunoffSourceAssignmentDatasetFactory = new He7RunoffSourceAssignmentDatasetFactory();
        }

        /// <summary>
        /// Gets the factory for catchment assignment datasets.
        /// </summary>
        public IHe7CatchmentAssignmentDatasetFactory CatchmentAssignmentDatasetFactory { get; }

        /// <summary>
        /// Gets the factory for sanitary catchment assignment datasets.
        /// </summary>
        public IHe7SanitaryCatchmentAssignmentDatasetFactory SanitaryCatchmentAssignmentDatasetFactory
        { get; }

        /// <summary>
        /// Gets the factory for runoff source assignment datasets.
        /// </summary>
        public IHe7RunoffSourceAssignmentDatasetFactory RunoffSourceAssignmentDatasetFactory { get; }

        /// <summary>
        /// Basing on provided FOG element instantiates the corresponding instance of
        /// <see cref="IHe7RunoffSourceAssignmentDataset" /> implementation.
        /// </summary>
        /// <param name="siteElement">Element for creation.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="siteElement"/> is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException">Provided <paramref name="siteElement"/> is not intertpreted as asignable.</exception>
        public override IFogAssignableDataset CreateRunoffSourceDataset(IFogElement siteElement)
        {
            // The override forwards to the explicit interface implementation, so both entry points
            // pick the same factory.
            return ((IHe7CatchmentModel)this).CreateRunoffSourceDataset(siteElement);
        }

        /// <summary>
        /// Basing on provided FOG element instantiates the corresponding instance of
        /// <see cref="IHe7RunoffSourceAssignmentDataset" /> implementation.
        /// </summary>
        /// <param name="siteElement">Element for creation.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="siteElement"/> is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException">Provided <paramref name="siteElement"/> is not intertpreted as asignable.</exception>
        IHe7AssignableDataset IHe7CatchmentModel.CreateRunoffSourceDataset(IFogElement siteElement)
        {
            // Order matters: catchments are tested first, then sanitary catchments, and every
            // other element falls through to the general runoff source factory, even ones
            // IsRunoffSource would reject.
            if (IsCatchment(siteElement))
            {
                return CatchmentAssignmentDatasetFactory.CreateDataset(siteElement);
            }
            else if (siteElement.InternalName == "SanitaryCatchment")
            {
                return SanitaryCatchmentAssignmentDatasetFactory.CreateDataset(siteElement);
            }

            // No check is made here that the element really is a runoff source.
            return RunoffSourceAssignmentDatasetFactory.CreateDataset(siteElement);
        }

        /// <summary>
        /// Gets a value indicating whether provided element is assignable as a runoff source.
        /// </summary>
        /// <param name="fogElement">Tested element.</param>
        /// <returns><c>true</c> if this element is assignable for calculation method; otherwise, <c>false</c>.</returns>
        public override bool IsRunoffSource(IFogElement fogElement)
        {
            // A null element throws NullReferenceException here, unlike IsCatchment, which throws
            // ArgumentNullException.
            return IsSiteArea(fogElement) || fogElement.InternalName == "Catchment" ||
                fogElement.InternalName ==  "SanitaryCatchment" || fogElement.InternalName ==  "PointSource";
        }

        /// <summary>
        /// Obtains the value indicating whether provided element describes main element.
        /// </summary>
        /// <param name="fogElement">The tested element.</param>
        /// <returns><c>true</c> if given element describes a catchment; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="fogElement"/> is <c>null</c>.</exception>
        public override bool IsCatchment(IFogElement fogElement)
        {
            if (fogElement == null)
            {
                throw new ArgumentNullException("fogElement");
            }

            // Names are compared case-sensitively and ordinally, so "catchment" is not a
            // catchment.
            return fogElement.InternalName == "Catchment";
        }

        /// <summary>
        /// Obtains the value indicating whether provided element describes the area related to site.
        /// </summary>
        /// <param name="fogElement"></param>
        /// <returns><c>true</c> if given element describes a site area; otherwise, <c>false</c>.</returns>
        public  bool IsSiteArea(IFogElement fogElement)
        {
            // Only these five internal names count as site areas; a new area kind has to be added
            // here.
            return fogElement.InternalName == "Building" || fogElement.InternalName == "Green" ||
                fogElement.InternalName == "Road" || fogElement.InternalName == "Water" ||
                fogElement.InternalName == "VirtualArea";
        }

        /// <summary>
        /// Obtains the information about possibility to reassign area to supplied source.
        /// </summary>
        /// <param name="fogElement">Tested element.</param>
        /// <param name="sourceId">Identifier of assignment source that intended for be assigned.</param>
        /// <returns><c>true</c> if this instance is assignment source; otherwise, <c>false</c>.</returns>
        public override bool IsSourceLocked(IFogElement fogElement, string sourceId)
        {
            // Anything other than a site area, catchment, sanitary catchment or point source is
            // rejected before any query runs.
            if (!IsRunoffSource(fogElement))
                throw new ArgumentException("fogElement");

            string lockedFieldName;
            // Every branch currently picks the same field name, so each element kind is expected
            // to own a field called LockedAssignment.
            if (fogElement.InternalName == "Catchment")
            {
                lockedFieldName = "LockedAssignment";
            }
            else if (fogElement.InternalName == "PointSource")
            {
                lockedFieldName = "LockedAssignment";
            }
            else
            {
                lockedFieldName = "LockedAssignment";
            }

            // The source is looked up by its ID field, not by OID.
            string queryString = FogQueryConstructor.FieldEquals(
                fogElement, fogElement.Fields.IDFieldName, sourceId);

            IQueryFilter attributeQueryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(
                    fogElement, true, false,
                    fogElement.Fields.IDFieldName, lockedFieldName), queryString);

            // The cursor is disposed on every return path, including the early return when no row
            // matches.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(fogElement, attributeQueryFilter, true))
            {
                bool moved = cursor.GetNext();
                // An unknown source ID counts as unlocked.
                if (!moved)
                    return false;

                // A null in the locked field also counts as unlocked.
                return fogElement.GetNullableRowValue<bool>(cursor.CurrentRow, lockedFieldName) ?? false;
            }
        }
    }
}
