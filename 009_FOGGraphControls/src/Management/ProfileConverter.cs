using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Common.Geometry;
using FOG.GraphControls.Management.ProfileAdapting;
using FOG.Interfaces;

namespace FOG.GraphControls.Management
{
    /// <summary>
    /// Класс для конвертации выделения на карте в набор данных продольного профиля. 
    /// Также для построения выделения на карте по профилю.
    /// </summary>
    public sealed class ProfileConverter
    {
        /// <summary>
        /// содержимое текущего проекта
        /// </summary>
        private IFogProject m_currentProject;
        /// <summary>
        /// слой труб
        /// </summary>
        private IGeoFeatureLayer m_pipesLayer;
        /// <summary>
        /// слой узлов
        /// </summary>
        private IGeoFeatureLayer m_nodesLayer;
        /// <summary>
        /// Ссылка на описание объектов колодцев
        /// </summary>
        private IFogElement m_nodeElement;
        /// <summary>
        /// Ссылка на описание объектов трубопроводов
        /// </summary>
        private IFogElement m_pipeElement;
        /// <summary>
        /// Ссылка на интерфейс доступа к набору параметров настроек
        /// </summary>
        private ApplicationContext m_appContext;

        /// <summary>
        /// Содержимое текущего проекта
        /// </summary>
        public IFogProject CurrentProject
        {
            get
            {
                return m_currentProject;
            }
            set
            {
                m_currentProject = value;
                if (m_currentProject != null)
                {
                    // Assigning a non-null project rebuilds the settings context and the layer
                    // links. The updater is set first because the two setters below write to it.
                    m_appContext = new ApplicationContext(m_currentProject.ConfigurationManager.Application);
                    ProfileElementsUpdater = m_currentProject.GuiConfiguration.ProfileElementsUpdater;
                    // The structure is looked up by the keys "Manhole" and "Pipe"; these keys pick
                    // which layers are used as nodes and pipes.
                    NodesClassDescription = m_currentProject.Structure["Manhole"];
                    PipesClassDescription = m_currentProject.Structure["Pipe"];
                }
            }
        }

        /// <summary>
        /// Ссылка на описание объектов трубопроводов
        /// </summary>
        private IFogElement PipesClassDescription
        {
            get
            {
                return m_pipeElement;
            }
            set
            {
                m_pipeElement = value;
                // The layer link is refreshed only for a non-null element. After a null assignment
                // the old layer link stays, while the updater receives null.
                if (m_pipeElement != null)
                    m_pipesLayer = (IGeoFeatureLayer)m_pipeElement.ESRIFeatureLayer;
                ProfileElementsUpdater.PipeElement = m_pipeElement;
            }
        }

        /// <summary>
        /// Ссылка на описание объектов колодцев
        /// </summary>
        private IFogElement NodesClassDescription
        {
            get
            {
                return m_nodeElement;
            }
            set
            {
                m_nodeElement = value;
                if (m_nodeElement != null)
                    m_nodesLayer = (IGeoFeatureLayer)m_nodeElement.ESRIFeatureLayer;
                ProfileElementsUpdater.NodeElement = m_nodeElement;
            }
        }

        /// <summary>
        /// Ссылка на классы, позволяющие обновлять связи объектов
        /// </summary>
        private ILongitudinalProfileElementsUpdater ProfileElementsUpdater { get; set; }

        /// <summary>
        /// Очищает выделение на рабочей карте и устанавливает выделение
        /// по переданному набору колодцев и труб.
        /// </summary>
        /// <param name="sectionObject">Набор выделенных идентификаторов колодцев и труб</param>
        public void SetSelectionInMapBySectionObject(IFOGLongitudinalSectionContent sectionObject)
        {
            // Both layers must be bound before selecting; otherwise an ArgumentException is
            // thrown.
            ValidateMapLayerLinks();
            // Features are matched on the ESRI name of the element's ID field, so the saved IDs
            // must be values of that field.
            m_appContext.DefaultMapContext.SelectFeatures(
                m_nodesLayer,
                m_nodeElement.Fields.FindESRIName(m_nodeElement.Fields.IDFieldName),
                sectionObject.Manholes, false);

            m_appContext.DefaultMapContext.SelectFeatures(
                m_pipesLayer,
                m_pipeElement.Fields.FindESRIName(m_pipeElement.Fields.IDFieldName),
                sectionObject.Pipes, false);

            // Only the selection draw phase is refreshed, which redraws the highlight without
            // redrawing the layers.
            m_nodeElement.Refresh(esriViewDrawPhase.esriViewGeoSelection);
            m_pipeElement.Refresh(esriViewDrawPhase.esriViewGeoSelection);
        }

        /// <summary>
        /// Созадает набор данных продольного профиля по текущему состоянию выделения
        /// </summary>
        /// <returns></returns>
        internal IFOGLongitudinalSectionContent GetSectionObjectBySelection()
        {
            IFOGLongitudinalSectionContent result = new FOGLongitudinalSectionObject();

            // Without a project, an empty content object is returned instead of an error.
            if (CurrentProject != null)
            {
                ValidateMapLayerLinks();

                IFogNetworkPath networkPath;

                try
                {
                    networkPath =
                        CurrentProject.Structure.Network.
                        CollectSelectionToNetworkPath(
                        ProfileElementsUpdater, true);
                }
                catch (Exception e)
                {
                    // Only the inner exception of the failure is kept as the cause, together with
                    // its message.
                    throw new ProfileDatasetConstructionException(e.Message, e.InnerException, true);
                }

                foreach (var manhole in networkPath.Manholes)
                {
                    result.Manholes.Add(manhole.ID);
                }
                foreach (var pipe in networkPath.Pipes)
                {
                    result.Pipes.Add(pipe.ID);
                }
            }

            return result;
        }

        /// <summary>
        /// Перестраивает набор данных продольного профиля на основании набора
        /// выделенных колодцев и труб.
        /// </summary>
        /// <param name="sectionObject">Набор выделенных идентификаторов колодцев и труб.</param>
        internal ILongitudinalProfileDataset GetProfileBySectionObject(IFOGLongitudinalSectionContent sectionObject)
        {
            // Layer links are checked before the project null check, so a missing layer throws
            // even when no project is set.
            ValidateMapLayerLinks();
            ProfileDatasetConstructor profConstructor = CreateProfileDatasetConstructor();
            profConstructor.CreateNewProfileDataset();

            ILongitudinalProfileDataset result = profConstructor.ProfileDatasetObject;

            // Without a project, the fresh empty dataset is returned.
            if (CurrentProject == null)
            {
                return result;
            }

            IFogNetworkPath networkPath;

            try
            {
                networkPath = CurrentProject.Structure.Network.RestoreExistingNetworkPath(
                    ProfileElementsUpdater,
                    sectionObject.Manholes,
                    sectionObject.Pipes,
                    true);
            }
            catch (Exception e)
            {
                // Restoring the path fails when the saved IDs no longer form a continuous path,
                // and that failure is reported as an incomplete path.
                throw new ProfileDatasetConstructionException(FOG.Common.Properties.Resources.PROFILE_IS_BASED_ON_NOT_COMPLETE_PATH, e, true);
            }

            profConstructor.FillContentFromPathSelection(networkPath);
            // Curves are loaded after the content is filled, because the result loaders query by
            // the manhole and pipe IDs in the dataset.
            UpdateResultCurves(result);

            return profConstructor.ProfileDatasetObject;
        }

        /// <summary>
        /// Создает набор данных продольного профиля по текущему выделению
        /// с дополнительным оформлением линий
        /// </summary>
        /// <returns>Готовый набор данных</returns>
        internal ILongitudinalProfileDataset ConvertMapSelectionToProfile()
        {
            IFogNetworkPath networkPath = ConvertMapSelectionToNetworkPath();
            return ConvertNetworkPathToProfileDataset(networkPath);
        }

        /// <summary>
        /// Создает набор данных продольного профиля по заданному пути
        /// с дополнительным оформлением линий
        /// </summary>
        /// <param name="pathSelection">Путь, по которому строится профиль</param>
        /// <returns>Готовый набор данных</returns>
        public ILongitudinalProfileDataset ConvertNetworkPathToProfileDataset(IFogNetworkPath pathSelection)
        {
            ProfileDatasetConstructor profConstructor = CreateProfileDatasetConstructor();
            profConstructor.CreateNewProfileDataset();

            // A null path, which can happen when there is no project, produces an empty dataset
            // with no curves.
            if (pathSelection != null)
            {
                profConstructor.FillContentFromPathSelection(pathSelection);
                UpdateResultCurves(profConstructor.ProfileDatasetObject);
            }

            return profConstructor.ProfileDatasetObject;
        }

        /// <summary>
        /// Создает описание выделения из объектов в текущем выделении
        /// </summary>
        /// <returns>Готовый путь</returns>
        private IFogNetworkPath ConvertMapSelectionToNetworkPath()
        {
            ValidateMapLayerLinks();

            IFogNetworkPath networkPath = null;

            if (CurrentProject != null)
            {
                try
                {
                    networkPath = CurrentProject.Structure.Network.CollectSelectionToNetworkPath(ProfileElementsUpdater, true);
                }
                catch (Exception e)
                {
                    // The flag passed here is false, unlike the selection failures elsewhere in
                    // this class, which pass true.
                    throw new ProfileDatasetConstructionException(e.Message, e, false);
                }
            }
            return networkPath;
        }

        /// <summary>
        /// Обновление текущих значений в профиле
        /// </summary>
        /// <param name="longitudinalProfileDataset">Профиль</param>
        internal void UpdateCurrentProfileValues(ILongitudinalProfileDataset longitudinalProfileDataset, bool reinitializeCurves)
        {
            // An empty dataset is returned unchanged, so layer links are not checked for it.
            if (longitudinalProfileDataset.IsEmpty)
                return;

            ValidateMapLayerLinks();
            ProfileDatasetConstructor profConstructor = CreateProfileDatasetConstructor();
            profConstructor.ProfileDatasetObject = longitudinalProfileDataset;

            profConstructor.UpdateProfileNetwork();
            // When reinitializeCurves is false, the stored result curves are kept and only the
            // network data is refreshed.
            if (reinitializeCurves)
            {
                UpdateResultCurves(longitudinalProfileDataset);
            }
            // Element refresh runs last so it sees both the updated network and any reloaded
            // curves.
            longitudinalProfileDataset.UpdateAllProfileElements();
        }

        internal void UpdateCurrentResultsInProfileDataset(ILongitudinalProfileDataset longitudinalProfileDataset)
        {
            try
            {
                // Results are loaded only for a dataset that has manholes and only when simulation
                // results exist. Otherwise the method does nothing.
                if (longitudinalProfileDataset.Manholes.Count > 0)
                {
                    ValidateMapLayerLinks();
                    if ((CurrentProject != null) && CurrentProject.Structure.Simulation.ResultManager.SimulationResultExists)
                    {
                        CurrentProject.Structure.Simulation.ResultManager.LoadCurrentResultsToLPDataSet(
                            longitudinalProfileDataset.ResultElementSet,
                            longitudinalProfileDataset.GetManholeIds(),
                            longitudinalProfileDataset.GetPipeIds());
                    }
                }
            }
            catch (Exception e)
            {
                throw new ProfileDatasetConstructionException(
                    FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_CURVE, e);
            }
        }

        /// <summary>
        /// Создает таблицы абстрактной модели по готовому профилю
        /// </summary>
        /// <param name="profileDataset">готовый профиль, из которого строится таблица</param>
        public void ConvertFromProfile(ILongitudinalProfileDataset profileDataset)
        {
            ProfileDatasetWriter writer = CreateProfileDatasetWriter(profileDataset);
            writer.WriteToDatabaseWithValidation();
        }

        #region Служебные методы

        /// <summary>
        /// Проверка ссылок на слои в составе карты
        /// </summary>
        private void ValidateMapLayerLinks()
        {
            if (m_nodesLayer == null)
                throw new ArgumentException(FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_NODE_LAYER);
            if (m_pipesLayer == null)
                throw new ArgumentException(FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_PIPE_LAYER);
        }

        /// <summary>
        /// Создает объект ProfileDatasetConstructor
        /// </summary>
        /// <returns>стандартный конструктор профиля</returns>
        private ProfileDatasetConstructor CreateProfileDatasetConstructor()
        {
            return new ProfileDatasetConstructor()
            {
                CurrentProject = CurrentProject,
                NodesClassDescription = NodesClassDescription,
                PipesClassDescription = PipesClassDescription
            };
        }

        /// <summary>
        /// Создает объект ProfileDatasetWriter
        /// </summary>
        /// <param name="profileDataset">объект для записи профиля в таблицы</param>
        /// <returns>стандартный построитель таблиц БД</returns>
        private ProfileDatasetWriter CreateProfileDatasetWriter(ILongitudinalProfileDataset profileDataset)
        {
            return new ProfileDatasetWriter(profileDataset)
            {
                CurrentProject = CurrentProject
            };
        }

        /// <summary>
        /// Обновляет кривые в соответствии с текущим состоянием расчетных данных
        /// </summary>
        /// <param name="profileDataset">Данные для обновления</param>
        private void UpdateResultCurves(ILongitudinalProfileDataset profileDataset)
        {
            if (CurrentProject != null)
            {
                try
                {
                    // Curves are cleared before loading, so a project with no results ends with no
                    // curves instead of stale ones.
                    profileDataset.ResultElementSet.Clear();

                    if ((CurrentProject.Structure.Simulation != null) && CurrentProject.Structure.Simulation.ResultManager.SimulationResultExists)
                    {
                        string[] manholeIds = profileDataset.GetManholeIds();
                        string[] pipeIds = profileDataset.GetPipeIds();
                        // Permanent results are loaded first and current results after them, into
                        // the same set and by the same IDs.
                        CurrentProject.Structure.Simulation.ResultManager.LoadPermanentResultsToLPDataSet(
                            profileDataset.ResultElementSet,
                            manholeIds,
                            pipeIds);
                            CurrentProject.Structure.Simulation.ResultManager.LoadCurrentResultsToLPDataSet(
                            profileDataset.ResultElementSet,
                            manholeIds,
                            pipeIds);
                    }

                }
                catch (Exception e)
                {
                    throw new ProfileDatasetConstructionException(FOG.Common.Properties.Resources.ERROR_PROFILE_CONVERTER_CURVE, e);
                }
            }
        }
        #endregion
    }
}
