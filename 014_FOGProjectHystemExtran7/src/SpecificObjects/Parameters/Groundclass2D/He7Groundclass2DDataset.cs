using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    /// <summary>
    /// 2D-Ground, also known as groundclass
    /// </summary>
    internal sealed class He7Groundclass2DDataset : He7IndependentSpecificObjectDataset<IHe7Groundclass2D>
    {
        /// <summary>
        /// Creates new instance
        /// </summary>
        public He7Groundclass2DDataset(IFogStructure structure)
            : base(structure)
        {

        }

        /// <summary>
        /// Element name of XML definition for 2D-Grounds
        /// </summary>
        protected override string ElementName
        {
            get
            {
                // Must stay equal to the ElementName set in the parameter set, since both name the
                // same XML element.
                return "Groundtypes";
            }
        }

        /// <summary>
        /// Called before dataset is saved
        /// </summary>
        protected override void OnSaving()
        {
            // Pending table edits are pushed into every groundclass before the dataset is written,
            // so grid changes not yet applied still reach the saved rows.
            foreach (IHe7Groundclass2D g in Items)
            {
                g.ApplyTableChanges();
            }
        }

        /// <summary>
        /// Called when save is done
        /// </summary>
        protected override void OnSaved()
        {
            //Nothing to do
        }

        /// <summary>
        /// Returns new object
        /// </summary>
        protected override IHe7Groundclass2D CreateNewItem(IFogRow newItemFogRow)
        {
            // Each row read from or added to the dataset becomes its own groundclass wrapping that
            // row.
            return new He7Groundclass2D(newItemFogRow);
        }
    }
}
