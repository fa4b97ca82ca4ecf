/*
 * Dataset of Simulation2D items stored under the element "Simulation2DParameters". Each new item
 * row is wrapped in He7Simulation2D, and the save hooks add no work.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using PelraRo;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D
{
    class He7Simulation2DDataset : He7IndependentSpecificObjectDataset<IHe7Simulation2D>
    {
        public He7Simulation2DDataset(IFogStructure structure) : base(structure) { }

        protected override string ElementName
        {
            get { return "Simulation2DParameters"; }
        }

        protected override void OnSaving()
        {   

        }

        protected override void OnSaved()
        {

        }

        

        protected override IHe7Simulation2D CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Simulation2D(newItemFogRow);
        }
    }
}
