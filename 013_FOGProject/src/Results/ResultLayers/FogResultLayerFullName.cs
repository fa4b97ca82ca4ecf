using FOG.Interfaces;


namespace FOG.Project.Results.ResultLayers
{
    public class FogResultLayerFullName : IFogResultLayerFullName
    {
        /// <summary>
        /// New layers start hidden.
        /// </summary>
        public FogResultLayerFullName(string name, string description, string category, string unit)
        {
            Name = name;
            LayerCategory = category;
            Unit = unit;
            Description = description;
            IsVisible = false;
        }

        /// <summary>
        /// Gets name of the map
        /// </summary>
        public string Name { get; set; }

        /// <summary> Gets description </summary>
        public string Description { get; set; }

        /// <summary> Gets name of the category </summary>
        public string LayerCategory { get; set; }


        /// <summary>
        /// Gets measuring unit of the map
        /// </summary>
        public string Unit { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// The hash is taken from Name and LayerCategory only; null is treated as empty, so Unit,
        /// Description and visibility do not affect it.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (this.LayerCategory ?? string.Empty).GetHashCode();
        }
    }

}
