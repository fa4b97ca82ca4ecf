/*
 * Configures an updater with an empty caption and type name, builds a template dataset from those
 * values, and marks two inherited subtasks as included.
 */
namespace FOG.Project.ProjectManagement.Update
{
    #region Using Directives

    using System;

    using ESRI.ArcGIS.Catalog;
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.GeoDatabaseDistributed;

    using FOG.Project.ProjectManagement.Update.Subtasks;

    #endregion

    public class SimpleProjectUpdater : FogProjectUpdator
    {
    #region Constructors

        public SimpleProjectUpdater()
        {
            Caption = String.Empty;
            TypeName = String.Empty;
            
            // The template dataset constructor rejects only a null name, so an empty TypeName is
            // accepted. The empty Caption stays empty, because the fallback to the name applies
            // only to null.
            TemplateDataset = new FOG.Project.ProjectManagement.Update.Template.FogProjectTemplateDataset(TypeName, Caption);

            m_missingDatasetsAndFieldsTask.IsIncluded = true;
            m_recreateAttributeIndicesTask.IsIncluded = true;
        }
        #endregion
    }
}
