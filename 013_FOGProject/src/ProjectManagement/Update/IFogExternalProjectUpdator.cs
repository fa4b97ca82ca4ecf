/*
 * A project updater with a fixed project type, whose template dataset is built by a factory method
 * that takes two strings.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogExternalProjectUpdator : IFogProjectUpdator
    {
        ProjectTypes ProjectType { get; }

        void InitializeTemplateDatasetViaFactory(Func<string, string, IFogProjectTemplateDataset> factoryMethod);
    }
}
