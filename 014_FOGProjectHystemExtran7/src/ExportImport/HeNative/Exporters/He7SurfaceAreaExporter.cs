using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	/// <summary>
	/// This class encapsulates all the functionality necessary to export surface elements' data from a collection of
	/// native-structured features to native-structured header, parameter and area blocks.
	/// </summary>
	internal abstract class He7SurfaceAreaExporter : He7AreaExporter
	{
		/// <summary>
		/// The constructor for this class.
		/// </summary>
		/// <param name="project">An IFogProject containing all required project elements</param>
        /// <param name="areaType">An He7AreaType that encapsulates the type of this kind of area.</param>
        protected He7SurfaceAreaExporter(IFogProject project, He7AreaType areaType)
			: base(project)
		{
			// IsDefined rejects values cast into the enum that match no named member, so invalid
			// types fail here and not later during export.
			if (!System.Enum.IsDefined(typeof(He7AreaType), areaType))
			{
				throw new System.ArgumentException("Unexpected area type", "areaType");
			}
			AreaType = areaType;
		}

	    /// <summary>
	    /// Gets the type of area exported 
	    /// </summary>
        public He7AreaType AreaType { get; private set; }

        /// <summary>
        /// Every row gets the same type here, the one given to the constructor, whatever its
        /// content.
        /// </summary>
        protected override He7AreaType GetAreaType(IRowBuffer row)
        {
            return AreaType;
        }
	}
}
