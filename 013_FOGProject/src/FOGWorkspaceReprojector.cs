using System;
using System.Drawing.Drawing2D;
using System.IO;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// Helper class to reproject <c>DATABASE</c> directories.
	/// </summary>
	internal sealed class FOGWorkspaceReprojector : BaseFOGProcess
	{
		#region Constructor, Destructor and Initialize

		public FOGWorkspaceReprojector(DirectoryInfo templateDirectory, ISpatialReference newSpatialReference, int fromCoordinateSystemCode, float recommendedGridSize, IFogConfigurationManager configManager) : base(configManager)
		{
			m_templateDirectory = templateDirectory;
			m_newSpatialReference = newSpatialReference;
			m_fromCoordinateSystemCode = fromCoordinateSystemCode;
			m_recommendedGridSize = recommendedGridSize;
		}

		#endregion

		#region BaseFOGProcess Members

		/// <summary>
		/// Finds the geodatabase folders below the template directory and sets the progress step count to their number; returns -1 if there are none.
		/// </summary>
		public override long Started()
		{
			// Every folder with the .gdb ending below the template directory is collected,
			// searching all levels.
			m_geodatabaseFolders = m_templateDirectory.GetDirectories("*.gdb", SearchOption.AllDirectories);
			m_directoryIndex = 0;

			// The value -1 tells the process that there is no work to do. Otherwise there is one
			// progress step for each geodatabase.
			if((m_geodatabaseFolders == null) || (m_geodatabaseFolders.Length == 0))
				return -1;

			m_progressUI.CountSteps = m_geodatabaseFolders.Length;
			return 1;
		}
		/// <summary>
		/// Changes the projection of the current geodatabase and moves on to the next one; returns -1 when all geodatabases are done.
		/// </summary>
		public override long Stepped()
		{
			// Each step handles one geodatabase, and the returned error text is dropped. Returning
			// -1 after the last folder ends the process.
			ChangeWorkspaceProjection(m_geodatabaseFolders[m_directoryIndex].FullName, m_newSpatialReference, m_fromCoordinateSystemCode, m_recommendedGridSize, null);
			m_directoryIndex++;

			if(m_directoryIndex >= m_geodatabaseFolders.Length)
				return -1;

			return 1;
		}

		#endregion

		/// <summary>
		/// Changes the projection of all Feature Classes in a workspace that have a matching
		/// coordinate system.
		/// </summary>
		/// <param name="workspacePath">The Path of the workspace that the feature classes are located in.</param>
		/// <param name="newSpatialReference">The new spatial reference that the feature classes will be reprojected to.</param>
		/// <param name="fromCoordinateSystemCode">The expected coordinate system code that the featureclasses are written in.</param>
		/// <param name="trackCancel">The trackcancel that governs progress of the project</param>
		/// <returns>A string holding error information for the reprojection</returns>
		private string ChangeWorkspaceProjection(string workspacePath, ISpatialReference newSpatialReference, int fromCoordinateSystemCode, float recommendedGridSize, ITrackCancel trackCancel)
		{
			string result = string.Empty;

			IWorkspace workspace = GdbUtils.OpenWorkspaceFromFile(workspacePath, WorkspaceType.FILE);
			IEnumDataset enumDataset = workspace.get_Datasets(esriDatasetType.esriDTFeatureClass);
			enumDataset.Reset();

			IDataset currentDataset;
			while((currentDataset = enumDataset.Next()) != null)
			{
				IGeoDataset currentGeoDataset = currentDataset as IGeoDataset;
				IFeatureClass currentFeatureClass = currentDataset as IFeatureClass;
				// Only datasets whose current factory code equals the expected source code are
				// reprojected. All others are left unchanged.
				if(currentGeoDataset != null && currentGeoDataset.SpatialReference != null && currentGeoDataset.SpatialReference.FactoryCode == fromCoordinateSystemCode)
				{
					result += ChangeFeatureClassProjection(currentFeatureClass, newSpatialReference, workspacePath, recommendedGridSize, trackCancel) + Environment.NewLine;
				}

				currentGeoDataset = null;
				currentFeatureClass = null;
				// Each dataset from the enumerator is released at once so that the COM objects do
				// not build up over a large workspace.
				CommonUtils.ReleaseComObject(currentDataset);
			}
			CommonUtils.ReleaseComObject(enumDataset);
			enumDataset = null;
			CommonUtils.ReleaseComObject(workspace);
			workspace = null;
			return result.Trim();
		}
		/// <summary>
		/// Helper method to change a feature class with a given full path name to a specified spatial reference.
		/// </summary>
		/// <param name="featureClass">The featureclass to change projection of</param>
		/// <param name="newSpatialReference">The coordinate system that the features in the featurelayer will be reprojected into</param>
		/// <param name="workspacePath">The workspace that the featureclass is located in (used to get a copy of the old featureclass, to create a new one from)</param>
		/// <param name="recommendedGridSize">The recommended grid size</param>
		/// <param name="trackCancel">The trackcancel</param>
		/// <returns>Any errors that occurred as a string, or string.Empty if successful</returns>
		private string ChangeFeatureClassProjection(IFeatureClass featureClass, ISpatialReference newSpatialReference, string workspacePath, float recommendedGridSize, ITrackCancel trackCancel)
		{
			string result = string.Empty;
			try
			{
				if(featureClass == null || newSpatialReference == null)
					return result;

				double xOffSet, yOffSet, m_Offset, zOffSet;
				// The domain of the new spatial reference is applied to the old reference before
				// the spatial reference is changed.
				newSpatialReference.GetDomain(out xOffSet, out yOffSet, out m_Offset, out zOffSet);

				IGeoDataset geoDataset = featureClass as IGeoDataset;
				if(geoDataset is IGeoDatasetSchemaEdit)
				{
					geoDataset.SpatialReference.SetDomain(xOffSet, yOffSet, m_Offset, zOffSet);
					((IGeoDatasetSchemaEdit) geoDataset).AlterSpatialReference(newSpatialReference);
				}
				((IFeatureClassManage) featureClass).UpdateExtent();
			}
			catch(Exception e)
			{
				// Errors are returned as text instead of being thrown, so one failing feature
				// class does not stop the rest of the workspace.
				result += e.Message + Environment.NewLine;
			}
			return result;
		}

		#region Private members
		/// <summary>
		/// The directory holding geodatabases
		/// </summary>
		private DirectoryInfo m_templateDirectory;
		/// <summary>
		/// The new spatial reference
		/// </summary>
		private ISpatialReference m_newSpatialReference;
		/// <summary>
		/// The from coordinate system code
		/// </summary>
		private int m_fromCoordinateSystemCode;
		private float m_recommendedGridSize;
		/// <summary>
		/// The full names of the geodatabases
		/// </summary>
		private DirectoryInfo[] m_geodatabaseFolders;
		/// <summary>
		/// The index for the geodatabase folders being worked on
		/// </summary>
		private int m_directoryIndex;
		#endregion
	}
}
