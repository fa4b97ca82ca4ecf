/*
 * Implements a cross-section collection whose read, write, geometry and factory hooks do nothing
 * or return null, and whose Save reports success without work. Its one real logic,
 * GenerateSpecificObjectID, hands out IDs from a cached batch in m_generatedNames and refills that
 * batch through GetFreeIDs when no usable entry remains.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using FOG.Common;
using System.Linq;
using IGeometry = ESRI.ArcGIS.Geometry.IGeometry;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
	/// <summary>
	/// Represents a collection of cross sections
	/// </summary>
	internal sealed class He7CrossSectionCollection : FogCrossingSectionCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="He7CrossSectionCollection"/> class.
		/// </summary>
		/// <param name="project">A Project.</param>
		public He7CrossSectionCollection(IFogProject project) : base(project)
		{
			m_hasZ = true;
		}

		/// <inheritdoc/>
		protected override void SetObject(IFogElement fogElement, IFeatureBuffer featureBuffer, IFOGSpecificObject section)
		{
		}

		/// <inheritdoc/>
		protected override IFOGSpecificObject GetObject(IFogElement fogElement, IFeature feature)
		{
			return null;
		}

		/// <inheritdoc/>
		protected override IGeometry CreateGeometry(IFOGSpecificObject crosssection, bool zAware)
		{
			return null;
		}

		/// <inheritdoc/>
		protected override void FillTable(IPointCollection pointCollection, IFOGSpecificObject crosssection)
		{
		}

		/// <inheritdoc/>
		protected override IFOGSpecificObject CreateSpecificObject()
		{
			return null;
		}

		/// <inheritdoc/>
		protected override string GenerateSpecificObjectID()
		{
			if (m_generatedNames != null && m_generatedNames.Count > 0)
			{
				// The set is rebuilt on every call, so names taken by objects added since the
				// batch was generated are skipped.
				HashSet<string> existingIDs = new HashSet<string>();

				foreach (IFOGSpecificObject obj in m_objects.Values)
				{
					existingIDs.Add(obj.ID);
				}

				string freeID;

				for (int i = 0; i < m_generatedNames.Count; ++i)
				{
					freeID = m_generatedNames[i];

					if (!String.IsNullOrEmpty(freeID))
					{
						// Each entry is nulled before the check, so a name already taken is
						// discarded rather than retried later.
						m_generatedNames[i] = null;

						if (!existingIDs.Contains(freeID))
						{
							return freeID;
						}
					}
				}
			}

			// Reached when the cache is null, empty or used up; the whole cache is replaced.
			m_generatedNames = GetFreeIDs(String.Empty, 100, 15);

			string result = m_generatedNames[0];
			// Clearing slot 0 makes the next call skip it and return the next unused name.
			m_generatedNames[0] = null;

			return result;
		}

		/// <inheritdoc/>
		public override bool Save()
		{
			return true;
		}
	}
}
