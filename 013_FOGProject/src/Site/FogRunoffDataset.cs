/*
 * Keeps a runoff dataset's site layers in one ordered list, plus typed sublists for sanitary and
 * storm layers. It serves counts, copies, index lookups and name lookups over them. Only the
 * protected AddSiteLayer adds layers, so subclasses fill the dataset. A default graphic symbol is
 * built lazily by an overridable factory, and Setup updates the current project's structure.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Site
{
    public class FogRunoffDataset : IFogRunoffDataset
    {
        #region Fields

        /// <summary>
        /// Setup reaches the current project through this extension.
        /// </summary>
        protected IBelnoTra m_extension;
        private readonly List<IFogSiteLayer> m_layers = new List<IFogSiteLayer>();
        private readonly List<IFogSeparateSiteLayer> m_separateLayers = new List<IFogSeparateSiteLayer>(); 
        private readonly List<IFogStormSiteLayer> m_stormLayers = new List<IFogStormSiteLayer>();

        private ISymbol m_defaultGraphicSymbol;

        #endregion

        #region Constructor

        public FogRunoffDataset(IBelnoTra extension)
        {
            m_extension = extension;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every layer goes into the main list; Sanitary (separate) and Storm layers are also kept in their
        /// typed lists, so LayerCount is at least StormLayerCount plus SeparateLayerCount. The cast
        /// assumes a layer reporting a type also implements the matching interface, otherwise it
        /// throws InvalidCastException.
        /// </summary>
        protected void AddSiteLayer(IFogSiteLayer layer)
        {
            m_layers.Add(layer);
            if (layer.LayerType == SiteLayerType.Sanitary)
            {
                m_separateLayers.Add((IFogSeparateSiteLayer)layer);
            }
            else if(layer.LayerType == SiteLayerType.Storm)
            {
                m_stormLayers.Add((IFogStormSiteLayer)layer);
            }
        }

        #endregion

        #region IFogRunoffDataset Members

        public int LayerCount
        {
            get { return m_layers.Count; }
        }

        public int StormLayerCount
        {
            get { return m_stormLayers.Count; }
        }

        public int SeparateLayerCount
        {
            get { return m_separateLayers.Count; }
        }


        /// <summary>
        /// Builds a new name list in insertion order on every call.
        /// </summary>
        public IList<string> LayerNames
        {
            get { return m_layers.Select(layer => layer.Name).ToList(); }
        }

        /// <summary>
        /// Returns a copy, so callers cannot add or remove layers through it. The layer objects
        /// themselves are shared.
        /// </summary>
        public IList<IFogSiteLayer> Layers
        {
            get { return new List<IFogSiteLayer>(m_layers); }
        }

        public IList<IFogStormSiteLayer> StormLayers
        {
            get { return new List<IFogStormSiteLayer>(m_stormLayers); }
        }

        public IList<IFogSeparateSiteLayer> SeparateLayers
        {
            get { return new List<IFogSeparateSiteLayer>(m_separateLayers); }
        }

        /// <summary>
        /// Each list is indexed separately, so GetStormLayer(0) is the first storm layer added, not
        /// position 0 of the main list. Out-of-range indexes throw ArgumentOutOfRangeException.
        /// </summary>
        public IFogSiteLayer GetLayer(int index)
        {
            return m_layers[index];
        }

        public IFogStormSiteLayer GetStormLayer(int index)
        {
            return m_stormLayers[index];
        }

        public IFogSeparateSiteLayer GetSeparateLayer(int index)
        {
            return m_separateLayers[index];
        }

        /// <summary>
        /// Exact, case-sensitive match. Returns the first match, so a duplicate name hides later
        /// layers. Returns null when nothing matches.
        /// </summary>
        public IFogSiteLayer GetLayer(string name)
        {
            return m_layers.FirstOrDefault(layer => layer.Name == name);
        }

        public IFogStormSiteLayer GetStormLayer(string name)
        {
            return m_stormLayers.FirstOrDefault(layer => layer.Name == name);
        }

        public IFogSeparateSiteLayer GetSeparateLayer(string name)
        {
            return m_separateLayers.FirstOrDefault(layer => layer.Name == name);
        }

        public ISymbol DefaultGraphicSymbol
        {
            get
            {
                // Null means "not yet created", so a factory that returns null, as the base one
                // does, runs again on every access.
                if (m_defaultGraphicSymbol == null)
                {
                    m_defaultGraphicSymbol = CreateDefaultGraphicSymbol();
                }
                return m_defaultGraphicSymbol;
            }
        }

        protected virtual ISymbol CreateDefaultGraphicSymbol()
        {
            return null;
        }

        /// <summary>
        /// Throws InvalidCastException if the current structure does not implement
        /// IFogStructureInitialize.
        /// </summary>
        public virtual void Setup()
        {
            ((IFogStructureInitialize)m_extension.ProjectRepository.CurrentProject.Structure).Update();
        }


        #endregion
    }
}
