/*
 * Finds the project updater plugins next to this assembly, prepares each one to run outside the
 * host application and exposes them as an observable collection. CollectAvailableProjectFactories
 * must run before ToCollection, which otherwise gets a null list and throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Fog.Application;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using FOG.Project.ProjectManagement.Update;
using ProjectUpdater.Template;
using ProjectUpdater.Properties;

namespace ProjectUpdater.Updaters
{
    public class ProjectUpdaterCollector
    {
        /// <summary>
        /// Обработчики обновлений прокта доступные для пользователя
        /// </summary>
        private List<IFogExternalProjectUpdator> Updaters { get; set; }
        
        /// <summary>
        /// Функция создаёт обработчики обновлений проявляя зависимость от реализаций интерфейса IFogExternalProjectUpdator имеющихся в папке приложения
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public void CollectAvailableProjectFactories()
        {
            // Sorted by Caption descending, which decides the updater preselected in the dialog.
            Updaters = LocateAvailableProjectUpdaters().OrderByDescending(u => u.Caption).ToList();
            // One application instance is shared by the project contexts of all updaters.
            IFogApplication fogApplication = new FogApplicationFactory().CreateApplication();
                
            foreach (IFogExternalProjectUpdator updater in Updaters)
            {
                updater.RepositoryLayout = new FogInvariantRepositoryDescription();
                ((IFogProjectUpdaterImpl)updater).ProjectContext = new ExternalProjectUpdaterProjectContext(fogApplication);
                // Template datasets are created as ExternalTemplateDataset from the type name and
                // caption the updater passes in.
                updater.InitializeTemplateDatasetViaFactory((typeName, caption)=>new ExternalTemplateDataset(typeName, caption));
            }
            // The empty check follows the loop, which does nothing for an empty list, and the
            // message names this assembly's location.
            if (Updaters.Count == 0)
                throw new Exception(string.Format("No updater is found in the target location {0}", GetType().Assembly.Location));
        }
        
        /// <summary>
        /// Предоставление перечня реализаций интерфейса IFogExternalProjectUpdator имеющихся в папке приложений
        /// </summary>
        public IEnumerable<IFogExternalProjectUpdator> LocateAvailableProjectUpdaters()
        {
            string fullFileName = string.Empty;
            try
            {
                // Plugins are searched only in this assembly's own directory, limited to files
                // matching FOGProject*.dll.
                fullFileName = GetType().Assembly.Location;

                var loader = new FogAbstractPluginLoaderFromDirectory<IFogExternalProjectUpdator>
                {
                    DirectoryPath = System.IO.Path.GetDirectoryName(fullFileName),
                    AssemblyFileNameFilter = "FOGProject*.dll"
                };
                return loader.Load();
            }
            catch (Exception ex)
            {
                // Any loading error is wrapped with the assembly path, which stays empty if
                // reading Location itself failed.
                throw new Exception("Failed to read assemblies from " + fullFileName, ex);
            }
        }
        
        /// <summary>
        /// Предоставление реализаций интерфейса IFogExternalProjectUpdator в виде Collection 
        /// </summary>
        public ObservableCollection<IFogExternalProjectUpdator> ToCollection()
        {
            // The new collection copies the list's items, so later changes to it don't alter
            // Updaters.
            return new ObservableCollection<IFogExternalProjectUpdator>(Updaters);
        }
    }
}
