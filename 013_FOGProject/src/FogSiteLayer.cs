using System;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;

namespace FOG.Project
{
    /// <summary>
    /// This class defines a site layer.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogSiteLayer" />
    public class FogSiteLayer : IFogSiteLayer
    {
        /// <summary>
        /// The extension
        /// </summary>
        private IBelnoTra m_extension;

        /// <summary>
        /// The graphic symbol
        /// </summary>
        private ISymbol m_graphicSymbol;

        /// <summary>
        /// Initializes a new instance of the <see cref="FogSiteLayer" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="graphicSymbolConstructor">The graphic symbol constructor.</param>
        /// <param name="extension">The extension.</param>
        public FogSiteLayer(string name, Func<ISymbol> graphicSymbolConstructor, IBelnoTra extension)
        {
            // Sanitary is the default; the derived layers overwrite it after this constructor runs.
            LayerType = SiteLayerType.Sanitary;
            Name = name;
            m_extension = extension;
            GraphicSymbolConstructor = graphicSymbolConstructor;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get; private set;
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public SiteLayerType LayerType
        {
            get; protected set;
        }

        /// <summary>
        /// Gets the element.
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public IFogElement Element
        {
            get
            {
                // Resolved on each access so it follows changes to the current project; null when
                // no project is open.
                IFogProject currentProject = m_extension.ProjectRepository.CurrentProject;

                if (currentProject == null)
                {
                    return null;
                }

                // The layer name doubles as the name of the element in the project structure.
                return currentProject.Structure[Name];
            }
        }

        /// <summary>
        /// Gets the graphic symbol constructor.
        /// </summary>
        /// <value>
        /// The graphic symbol constructor.
        /// </value>
        protected Func<ISymbol> GraphicSymbolConstructor
        {
            get; private set;
        }

        /// <summary>
        /// Gets the graphic symbol.
        /// </summary>
        /// <value>
        /// The graphic symbol.
        /// </value>
        public ISymbol GraphicSymbol
        {
            get
            {
                // Built once on first use and then cached; with no constructor the symbol stays
                // null.
                if (m_graphicSymbol == null &&
                    GraphicSymbolConstructor != null)
                {
                    m_graphicSymbol = GraphicSymbolConstructor();
                }

                return m_graphicSymbol;
            }
        }
    }
}
