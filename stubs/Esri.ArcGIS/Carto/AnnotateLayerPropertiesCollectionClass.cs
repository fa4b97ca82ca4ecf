// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (AnnotateLayerPropertiesCollectionClass).
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection2
    {
        private readonly List<IAnnotateLayerProperties> m_items = new List<IAnnotateLayerProperties>();

        public int Count => m_items.Count;
        public void Add(IAnnotateLayerProperties Item) => m_items.Add(Item);
        public void Clear() => m_items.Clear();

        /// <summary>
        /// Both element outputs are always null in this stub; ArcObjects returns the collections of
        /// the placed and unplaced label elements.
        /// </summary>
        public void QueryItem(int Index, out IAnnotateLayerProperties Item, out object ppPlacedElements, out object ppUnplacedElements)
        {
            Item = m_items[Index];
            ppPlacedElements = null;
            ppUnplacedElements = null;
        }

        public IAnnotateLayerProperties get_Properties(int Index) => m_items[Index];
        public IndexedProperty<int, IAnnotateLayerProperties> Properties => new IndexedProperty<int, IAnnotateLayerProperties>(get_Properties);
    }
}
