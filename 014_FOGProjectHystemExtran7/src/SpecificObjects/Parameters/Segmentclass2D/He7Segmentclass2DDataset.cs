/*
 * Provides the dataset of segment class items stored under the "SegmentClass" element. Each item
 * is built from its own FOG row, and ApplyTableChanges is called on every item when saving begins.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
    sealed class He7Segmentclass2DDataset : He7IndependentSpecificObjectDataset<IHe7Segmentclass2D>
    {
        public He7Segmentclass2DDataset(IFogStructure structure) : base(structure)
        {
        }

        protected override string ElementName
        {
            get
            {
                return "SegmentClass";
            }
        }

        protected override void OnSaving()
        {
            foreach (IHe7Segmentclass2D parameter in Items)
            {
                parameter.ApplyTableChanges();
            }
        }

        protected override void OnSaved()
        {
        }
        
        /// <summary>
        /// Each new row gets its own He7Segmentclass2D, built on that row.
        /// </summary>
        protected override IHe7Segmentclass2D CreateNewItem(FOG.Interfaces.IFogRow newItemFogRow)
        {
            return new He7Segmentclass2D(newItemFogRow);
        }
    }
}
