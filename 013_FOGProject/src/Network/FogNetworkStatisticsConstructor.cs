/*
 * Gathers network statistics as named groups of values. Initialize builds the statistic items;
 * ShowOptionsDialog hands them to the options dialog, and CollectStatistics later walks them, so
 * Initialize must run before either. Each collection first fixes one mode for all groups:
 * selection statistics if any member layer has a selection, whole layers otherwise. The items
 * built here read that mode from the shared IsSelectionStatistics property when they run. Nothing
 * in this class fills the element mappings or the member names, so with them left empty the count
 * groups come back empty and the mode is always whole layers.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Network.Statistics;

namespace FOG.Project.Network
{
    public class FogNetworkStatisticsConstructor
    {
        /// <summary>
        /// These are the item names; the titles and result group names come from resources.
        /// </summary>
        protected const string STATISTICS_NUMBER_OF_ELEMENTS = "ElementsNumber";
        protected const string STATISTICS_NUMBER_OF_AREAS = "AreasNumber";
        protected const string STATISTICS_SIZES_OF_AREAS = "AreaSizes";

        protected List<string> m_necessaryLayersName;
        /// <summary>
        /// Each mapping links an element name to the key its count is stored under in the result
        /// group.
        /// </summary>
        protected IDictionary<string, string> m_elementsNumberGroupItemsMapping;
        protected IDictionary<string, string> m_areasNumberGroupItemsMapping;
            
        public FogNetworkStatisticsConstructor()
        {
            m_elementsNumberGroupItemsMapping = new Dictionary<string, string>();
            m_areasNumberGroupItemsMapping = new Dictionary<string, string>();
        }

        public IFogStructure Structure { get; set; }

        public ApplicationContext Context { get; set; }

        private IList<INetworkStatisticsItem> StatisticsItems { get; set; }

        /// <summary>
        /// Set at the start of each CollectStatistics call and read by the item delegates during
        /// that same call.
        /// </summary>
        protected bool IsSelectionStatistics { get; private set; }


        public void Initialize()
        {
            StatisticsItems = GetNetworkStatisticsItems();
        }

        public System.Windows.Forms.DialogResult ShowOptionsDialog()
        {
            using (FOGNetworkStatisticsOptions dialog = new FOGNetworkStatisticsOptions(StatisticsItems))
            {
                return dialog.ShowDialog(Context.ApplicationWnd);
            }
        }
            
        /// <summary>
        /// Each delegate calls the constructor's virtual method with the mode current when the
        /// delegate runs, not when it was created. The area sizes item also passes its own
        /// NeedRecalculate flag.
        /// </summary>
        protected virtual IList<INetworkStatisticsItem> GetNetworkStatisticsItems()
        {
            List<INetworkStatisticsItem> statisticItems =
                new List<INetworkStatisticsItem>
                    {
                        new ConstructorStatisticsItem(STATISTICS_NUMBER_OF_ELEMENTS, Resources.ELEMENTS_NUMBER, Resources.ELEMENTS_NUMBER_GROUP,
                            item => ElementsNumberStatistics(IsSelectionStatistics)),
                        new ConstructorStatisticsItem(STATISTICS_NUMBER_OF_AREAS, Resources.AREAS_NUMBER, Resources.AREAS_NUMBER_GROUP,
                            item => AreasNumberStatistics(IsSelectionStatistics)),
                        new ConstructorStatisticsItem(STATISTICS_SIZES_OF_AREAS, Resources.AREA_SIZES, Resources.AREAS_SIZE_GROUP,
                            item => AreasSizesStatistics(IsSelectionStatistics, item.NeedRecalculate))
                    };

            return statisticItems;
        }

        /// <summary>
        /// This list is empty here, so HasSelectionAmongStatisticMemberLayers returns false unless
        /// a subclass lists layers.
        /// </summary>
        protected virtual IList<string> StatisticsMemeberElementNames
        {
            get { return new List<string>(); }
        }

        /// <summary>
        /// A selection in any one member layer is enough to switch every group to selection mode.
        /// Names with no element in the structure are skipped.
        /// </summary>
        private bool HasSelectionAmongStatisticMemberLayers()
        {
            IList<string> statisticsMemeberElementNames = StatisticsMemeberElementNames;
            foreach (string statisticsMemeberElementName in statisticsMemeberElementNames)
            {
                IFogElement fogElement = Structure[statisticsMemeberElementName];
                if (fogElement != null && fogElement.IsExistSelection)
                {
                    return true;
                }
            }
            return false;
        }

        public IDictionary<string, IDictionary<string, object>> CollectStatistics()
        {
            // The mode is decided once before the loop, so all groups in one result use the same
            // mode.
            IsSelectionStatistics = HasSelectionAmongStatisticMemberLayers();

            IDictionary<string, IDictionary<string, object>> statisticsData = new Dictionary<string, IDictionary<string, object>>();
            // StatisticsItems is null until Initialize runs, and the foreach would then throw
            // NullReferenceException.
            foreach (INetworkStatisticsItem networkStatisticsItem in StatisticsItems)
            {
                // Skips every item whose Result is anything other than IntentAccepted.
                if (networkStatisticsItem.Result == UserIntent.IntentAccepted)
                {
                    AddStatisticsData(statisticsData, networkStatisticsItem);
                }
            }

            return statisticsData;
        }

        /// <summary>
        /// Adds the group's data under its ResultName; Dictionary.Add throws on a duplicate group
        /// key, so each result name may appear only once among the items.
        /// </summary>
        protected virtual void AddStatisticsData(IDictionary<string, IDictionary<string, object>> statisticsData, INetworkStatisticsItem group)
        {
            // The mode picks which of the item's two collect methods runs.
            IDictionary<string, object> groupData = IsSelectionStatistics
                ? group.CollectStatisticsDataForSelection(Structure)
                : group.CollectStatisticsData(Structure);
            statisticsData.Add(group.ResultName, groupData);
        }

        /// <summary>
        /// The constructor's own groups: the data comes from the constructor's counting methods,
        /// which subclasses may override, with the selection mode of the current collection.
        /// </summary>
        private sealed class ConstructorStatisticsItem : NetworkStatisticsItem
        {
            /// <summary>
            /// Holds the delegate that CollectStatisticsData invokes with this item. The structure
            /// argument is not passed on, because the delegates read the constructor's own
            /// Structure.
            /// </summary>
            private readonly System.Func<ConstructorStatisticsItem, IDictionary<string, object>> m_collect;

            public ConstructorStatisticsItem(string name, string title, string resultName,
                System.Func<ConstructorStatisticsItem, IDictionary<string, object>> collect)
                : base(title)
            {
                Name = name;
                ResultName = resultName;
                m_collect = collect;
            }

            public string Name { get; private set; }

            public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
            {
                return m_collect(this);
            }
        }

        /// <summary>
        /// Pipes and manholes use their dedicated counters, and any other key goes through
        /// AddElementCount. Counts are stored boxed as double; for example, 12 pipes becomes 12.0
        /// under the mapped key.
        /// </summary>
        protected virtual IDictionary<string, object> ElementsNumberStatistics(bool isSelectionStatistics)
        {
            Dictionary<string, object> elementsNumber = new Dictionary<string, object>();

            foreach (KeyValuePair<string, string> elementNameToStatisticsName in m_elementsNumberGroupItemsMapping)
            {
                int elementsCount;
                if (elementNameToStatisticsName.Key == StructureConstants.Pipes.ELEMENT_NAME)
                {
                    elementsCount = AddPipesCount(isSelectionStatistics);
                }
                else if (elementNameToStatisticsName.Key == StructureConstants.Manholes.ELEMENT_NAME)
                {
                    elementsCount = AddManholesCount(isSelectionStatistics);
                }
                else
                {
                    elementsCount = AddElementCount(Structure[elementNameToStatisticsName.Key], isSelectionStatistics);

                }
                // Dictionary.Add would throw if two mapped elements shared one statistics name.
                elementsNumber.Add(elementNameToStatisticsName.Value, (double)elementsCount);
            }

            return elementsNumber;
        }

        /// <summary>
        /// In selection mode a layer without a selection counts 0, not its full size.
        /// </summary>
        protected virtual int AddPipesCount(bool isSelectionStatistics)
        {
            IFogElement pipeElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            if (isSelectionStatistics)
            {
                if (pipeElement.IsExistSelection)
                {
                    return pipeElement.SelectedFeatureCount;
                }
            }
            else
            {
                return pipeElement.FeatureCount;
            }
            return 0;
        }

        /// <summary>
        /// Follows the same rules as the pipe count, applied to the manhole element.
        /// </summary>
        protected virtual int AddManholesCount(bool isSelectionStatistics)
        {
            IFogElement manholeElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            if (isSelectionStatistics)
            {
                if (manholeElement.IsExistSelection)
                {
                    return manholeElement.SelectedFeatureCount;
                }
            }
            else
            {
                return manholeElement.FeatureCount;
            }
            return 0;
        }

        /// <summary>
        /// A missing element, or one that is not a feature layer, counts 0 in either mode.
        /// </summary>
        protected virtual int AddElementCount(IFogElement element, bool isSelectionStatistics)
        {
            int elementsCount = 0;
            if (element != null && element.IsFeatureLayer)
            {
                if (isSelectionStatistics)
                {
                    if (element.IsExistSelection)
                    {
                        elementsCount = element.SelectedFeatureCount;
                    }
                }
                else
                {
                    elementsCount = element.FeatureCount;
                }
            }
            return elementsCount;
        }

        /// <summary>
        /// Returns an empty dictionary in every case. When the item asks for recalculation, the
        /// catchment engine's Calculate runs with UseSelection set to the current mode. Editing on
        /// the structure's workspace is started first, unless the workspace is already in edit
        /// state.
        /// </summary>
        protected virtual IDictionary<string, object> AreasSizesStatistics(bool isSelectionStatistics, bool needRecalculate)
        {
            Dictionary<string, object> statisticsData = new Dictionary<string, object>();
            if (needRecalculate)
            {
                IWorkspace workspace = Structure.Workspace;
                bool wasInEditState = Context.IsWorkspaceInEditState(workspace);
                if (!wasInEditState)
                {
                    Context.StartEditing(workspace);
                }

                IFogSourceOrConsumerAreasEngine catchmentEngine = Structure.Catchment;
                SimpleParametersDictionary calculationParameters = new SimpleParametersDictionary();
                calculationParameters.Add("UseSelection", isSelectionStatistics);
                catchmentEngine.Calculate(calculationParameters);
            }
            return statisticsData;
        }

        /// <summary>
        /// Follows the same counting rules as AddElementCount, but the count goes straight into a
        /// double. For example, 3 selected areas in selection mode give 3.0, and a layer with no
        /// selection gives 0.
        /// </summary>
        protected virtual IDictionary<string, object> AreasNumberStatistics(bool isSelectionStatistics)
        {
            Dictionary<string, object> areasNumber = new Dictionary<string, object>();

            foreach (KeyValuePair<string, string> elementNameToStatisticsName in m_areasNumberGroupItemsMapping)
            {
                IFogElement fogElement = Structure[elementNameToStatisticsName.Key];
                double areasCount = 0;
                if (fogElement != null && fogElement.IsFeatureLayer)
                {
                    if (isSelectionStatistics)
                    {
                        if (fogElement.IsExistSelection)
                        {
                            areasCount = fogElement.SelectedFeatureCount;
                        }
                    }
                    else
                    {
                        areasCount = fogElement.FeatureCount;
                    }
                }
                areasNumber.Add(elementNameToStatisticsName.Value, areasCount);
            }

            return areasNumber;
        }
    }
}
