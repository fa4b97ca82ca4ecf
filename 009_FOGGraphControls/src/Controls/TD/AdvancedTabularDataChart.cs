namespace FOG.GraphControls.Controls.TD
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using FOG.GraphControls.Controls.CommonControls;
    using FOG.Interfaces;

    /// <summary>
    /// XY chart with simple bindings to data and simple controls to customize appearance.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Standard inheritance.")]
    public class AdvancedTabularDataChart : SimpleXyChart
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets current table based special item to visualize.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFogTableBasedSpecialItem TabularDataItem
        {
            get
            {
                // This returns null when nothing is bound or the bound object is not a table-based
                // special item.
                return ObjectToVisualize != null ? ObjectToVisualize.VisualizableObject as IFogTableBasedSpecialItem : null;
            }
        }

        #endregion
    }
}
