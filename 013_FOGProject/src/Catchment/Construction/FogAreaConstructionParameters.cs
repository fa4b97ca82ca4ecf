/*
 * Holds the settings for building one area: whether a dialog is shown, preset field values, a
 * parent row, runoff connections and a free-form parameter dictionary. A new instance gets an
 * empty dictionary with the dialog turned on, and Assign and Clone copy the settings between
 * instances.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public class FogAreaConstructionParameters : IFogAreaConstructionParameters
    {
        public FogAreaConstructionParameters()
        {
            OtherParameters = new SimpleParametersDictionary();
            ShowDialog = true;
        }

        #region IFogAreaConstructionParameters Members

        public bool ShowDialog { get; set; }

        public IFogPartialRowBuffer CustomValues { get; set; }

        public IFogRow ParentRow { get; set; }

        public IFogRunoffAreaAssignment Connections { get; set; }

        public ISimpleParametersDictionary OtherParameters { get; set; }

        #endregion

        #region IFogClone Members

        public void Assign(IFogClone originalObject)
        {
            // The cast throws InvalidCastException for any other type. CustomValues and ParentRow
            // are shared by reference, Connections is cloned, and a null Connections stays null.
            var o = (IFogAreaConstructionParameters)originalObject;
            ShowDialog = o.ShowDialog;
            CustomValues = o.CustomValues;
            ParentRow = o.ParentRow;
            Connections = (IFogRunoffAreaAssignment)o.Connections?.Clone();
            OtherParameters.Assign(o.OtherParameters);
        }

        public IFogClone Clone()
        {
            // Unlike Assign, Clone also clones CustomValues. The as cast leaves it null when the
            // clone is not an IFogPartialRowBuffer.
            return new FogAreaConstructionParameters
            {
                ShowDialog = ShowDialog,
                CustomValues = CustomValues?.Clone() as IFogPartialRowBuffer,
                ParentRow = ParentRow,
                Connections = (IFogRunoffAreaAssignment)this.Connections?.Clone(),
                OtherParameters = (ISimpleParametersDictionary)this.OtherParameters.Clone()
            };
        }

        #endregion
    }
}
