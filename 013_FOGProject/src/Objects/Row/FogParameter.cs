/*
 * Base for parameter rows that expose an ID and an AssignId operation. A parameter marks itself
 * modified whenever a registered sub-parameter raises PropertyChanged.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    public abstract class FogParameter : FogParameterBuffer, IFogParameter
    {
        public abstract string ID { get; }
        public abstract void AssignId(string newId);

        protected FogParameter(IFogRow row) : base(row)
        {
            Row = row;
        }

        protected FogParameter(IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        protected void RegisterDependentSubparameter(IFogParameterBuffer subparameter)
        {
            // The handler stays attached for as long as the sub-parameter lives.
            subparameter.PropertyChanged += (sender, args) => SetModified();
        }

        public override string ToString()
        {
            return ID;
        }
    }
}
