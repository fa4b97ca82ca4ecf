/*
 * Groups a form's control strategies by kind, each kind in its own name-keyed map, plus one delete
 * strategy created up front. The Add overloads throw on a repeated name within one kind, while the
 * same name may appear in different kinds.
 */
using System.Collections.Generic;

namespace FOG.Project.Objects.ObjectControl
{
    public class PropertyControlStrategyCollection
    {
        private readonly Dictionary<string, FogDataControlStrategy> m_dataControls = new Dictionary<string, FogDataControlStrategy>();
        private readonly Dictionary<string, FogFindControlStrategy> m_findControls = new Dictionary<string, FogFindControlStrategy>();
        private readonly Dictionary<string, FogSelectControlStrategy> m_selectControls = new Dictionary<string, FogSelectControlStrategy>();

        public PropertyControlStrategyCollection()
        {
            DeleteControl = new FogDeleteControlStrategy();
        }

        public void Add(FogDataControlStrategy dataControl)
        {
            m_dataControls.Add(dataControl.Name, dataControl);
        }

        public void Add(FogFindControlStrategy findControl)
        {
            m_findControls.Add(findControl.Name, findControl);
        }

        public void Add(FogSelectControlStrategy selectControl)
        {
            m_selectControls.Add(selectControl.Name, selectControl);
        }
        
        /// <summary>
        /// Set only by the constructor here, so it is not null for a constructed collection.
        /// </summary>
        public FogDeleteControlStrategy DeleteControl { get; private set; }
        public IEnumerable<FogDataControlStrategy>  DataControls => m_dataControls.Values;
        public IEnumerable<FogFindControlStrategy> FindControls => m_findControls.Values;
        public IEnumerable<FogSelectControlStrategy> SelectControls => m_selectControls.Values;

        /// <summary>
        /// Returns null instead of throwing when no data strategy has that name; a null name still
        /// throws ArgumentNullException from the dictionary.
        /// </summary>
        public FogDataControlStrategy TryGetDataControlByName(string name)
        {
            m_dataControls.TryGetValue(name, out var dataControl);
            return dataControl;
        }
    }
}
