using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData {
    public abstract class FogTabularDatasetType : IFogTabularDataDatasetType {
        /// <summary>
        /// New dataset types start out editable.
        /// </summary>
        protected FogTabularDatasetType() {
            IsEditable = true;
        }

        public abstract int NummericCode { get; }

        public IFogTabularDataTableLayout TableLayout { get; set; }

        public bool IsEditable { get; set; }
    }
}
