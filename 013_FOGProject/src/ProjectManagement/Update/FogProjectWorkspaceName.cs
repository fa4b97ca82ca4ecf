/*
 * Carries what an update needs to reach the project database: the open workspace, the project
 * type, the language and the database versions. It also derives a template name from them. To pick
 * the template's spatial reference, it scans every feature class in the workspace and takes the
 * spatial reference name that occurs most often.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using ProjectTypes = FOG.Interfaces.ProjectTypes;
using Resources = FOG.Common.Properties.Resources;

namespace FOG.Project.ProjectManagement.Update
{
    public class FogProjectWorkspaceName : IFogProjectWorkspaceName
    {
        /// <summary>
        /// Only workspace and language are checked for null. A null databaseVersionBeforeUpdate is
        /// accepted and stored as is.
        /// </summary>
        public FogProjectWorkspaceName(
            IWorkspace workspace, 
            ProjectTypes projectType,
            CultureInfo language,
            int databaseVersion,
            int? databaseVersionBeforeUpdate)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            if (language == null)
            {
                throw new ArgumentNullException("language");
            }

            this.Workspace = workspace;
            this.ProjectType = projectType;
            this.Language = language;
            this.DatabaseVersion = databaseVersion;
            this.DatabaseVersionBeforeUpdate = databaseVersionBeforeUpdate;
        }
        
        public IWorkspace Workspace { get; private set; }

        public ProjectTypes ProjectType { get; private set; }

        public CultureInfo Language { get; private set; }

        public int DatabaseVersion { get; private set; }

        public int? DatabaseVersionBeforeUpdate { get; private set; }

        /// <summary>
        /// Every call rescans the workspace's feature classes to find the spatial reference.
        /// </summary>
        public IFogProjectTemplateName GetTemplateName()
        {
            return new FogProjectTemplateName(
                this.ProjectType,
                this.Language,
                this.GetMainSpatialReference(this.Workspace));
        }

        private ISpatialReference GetMainSpatialReference(IWorkspace workspace)
        {
            IDictionary<string, int> spatialReferenceNames = new Dictionary<string, int>();
            IDictionary<string, ISpatialReference> spatialReferenceByName = new Dictionary<string, ISpatialReference>();
            using (var iterator = new SafeDatasetIterator())
            {
                iterator.Initalize(workspace, esriDatasetType.esriDTFeatureClass);
                foreach (IDataset dataset in iterator)
                {
                    // The feature-class iteration lets each dataset be cast to IGeoDataset.
                    // Feature classes without a spatial reference are skipped below.
                    var geodataset = (IGeoDataset)dataset;
                    var spatialReference = geodataset.SpatialReference;
                    if (spatialReference != null)
                    {
                        var name = spatialReference.Name;
                        // When several references share a name, the last one seen is kept and
                        // returned for that name.
                        spatialReferenceByName[name] = spatialReference;
                        int frequency;
                        // TryGetValue leaves frequency at 0 for a new name, so the increment
                        // stores 1 on first sight.
                        spatialReferenceNames.TryGetValue(name, out frequency);
                        spatialReferenceNames[name] = ++frequency;
                    }
                }
            }

            // Thrown when the workspace has no feature class with a spatial reference, including a
            // workspace with no feature classes at all.
            if (spatialReferenceNames.Count == 0)
            {
                throw new Exception(
                    string.Format(
                        Resources.DATABASE_TO_UPDATE_HAS_NO_FEATURE_CLASSES_TEMPLATE,
                        workspace.PathName));
            }

            // The comparison uses greater-or-equal, so on a tie the pair met earlier in the
            // dictionary's enumeration wins. For example, with counts A=2 and B=5 the result is B.
            var mostFrequentName =
                spatialReferenceNames.Aggregate(
                    (frequencyPair1, frequencyPair2) => 
                        frequencyPair1.Value >= frequencyPair2.Value 
                        ? frequencyPair1 
                        : frequencyPair2).Key;
            return spatialReferenceByName[mostFrequentName];
        }
    }
}
