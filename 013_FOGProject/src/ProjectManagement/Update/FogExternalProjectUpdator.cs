using System;
using FOG.Interfaces;
using ProjectTypes = FOG.Interfaces.ProjectTypes;

namespace FOG.Project.ProjectManagement.Update
{
    /// <summary>
    /// Project updator for project created with old FOG-DataPackage files. 
    /// </summary>
    public abstract class FogExternalProjectUpdator : FogProjectUpdator, IFogExternalProjectUpdator
    {
        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected FogExternalProjectUpdator()
        {
            // Coordinate system change does not work for tabular and at this
            // time is not required.
            m_changeTabularCoordinateSystemTask.IsIncluded = false;
        }

        /// <inheritdoc/>
        public ProjectTypes ProjectType { get; protected set; }

        /// <inheritdoc/>
        public void InitializeTemplateDatasetViaFactory(Func<string, string, IFogProjectTemplateDataset> factoryMethod)
        {
            // The factory receives the type name and caption set by the concrete updator, so both
            // must be assigned before this call.
            this.TemplateDataset = factoryMethod.Invoke(this.TypeName, this.Caption);

            // Templates that do not implement the initialization interface are used as the factory
            // returned them.
            var templateInitialize = this.TemplateDataset as IFogProjectTemplateDatasetInitialize;
            if (templateInitialize != null)
            {
                this.InitializeTemplateDataset(templateInitialize);
            }
        }

        /// <summary>
        /// Reference application-specific code of template dataset initialization
        /// that can take some time to execute.
        /// </summary>
        /// <param name="templateDatasetInitialize">Template dataset.</param>
        protected abstract void InitializeTemplateDataset(IFogProjectTemplateDatasetInitialize templateDatasetInitialize);
    }
}
