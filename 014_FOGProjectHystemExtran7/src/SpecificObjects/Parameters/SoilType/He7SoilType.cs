using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType
{
    /// <summary>
    /// Soil type parameter
    /// </summary>
    internal sealed class He7SoilType : He7Parameter, IHe7SoilType
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="He7SoilType"/> class.
        /// </summary>
        /// <param name="row"></param>
        public He7SoilType(IFogRow row) : base(row) { }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // The name is stored in the SoilTypeID column, so it also serves as the ID of the soil
            // type.
            get => Row.GetRowValue<string>("SoilTypeID");
            // Renaming a soil type changes its ID, because ID reads this same column.
            set => SetRowValue("SoilTypeID", value, () => Name);
        }
        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public string Comment
        {
            get => Row.GetRowValue<string>("Remark");
            set => SetRowValue("Remark", value, () => Comment);
        }
        /// <summary>
        /// Gets or sets the infiltration rate start.
        /// </summary>
        /// <value>The infiltration rate start.</value>
        public double? InfiltrationRateStart
        {
            // This is null when the column holds no value, so callers must handle a missing rate.
            get => Row.GetNullableRowValue<double>("InfiltrationRateStart");
            set => SetRowValue("InfiltrationRateStart", value, () => InfiltrationRateStart);
        }
        /// <summary>
        /// Gets or sets the infiltration rate end.
        /// </summary>
        /// <value>The infiltration rate end.</value>
        public double? InfiltrationRateEnd
        {
            get => Row.GetNullableRowValue<double>("InfiltrationRateEnd");
            set => SetRowValue("InfiltrationRateEnd", value, () => InfiltrationRateEnd);
        }
        /// <summary>
        /// Gets or sets the infiltration rate simulation at start.
        /// </summary>
        /// <value>The infiltration rate simulation at start.</value>
        public double? InfiltrationRateSimStart
        {
            // This is a separate column from InfiltrationRateStart, so setting one never changes
            // the other.
            get => Row.GetNullableRowValue<double>("InfiltrationRateSimStart");
            set => SetRowValue("InfiltrationRateSimStart", value, () => InfiltrationRateSimStart);
        }
        /// <summary>
        /// Gets or sets the regeneration constant.
        /// </summary>
        /// <value>The regeneration constant.</value>
        public double? RegenerationConstant
        {
            // This is null when unset, and no range or sign is checked on get or set.
            get => Row.GetNullableRowValue<double>("RegenerationConstant");
            set => SetRowValue("RegenerationConstant", value, () => RegenerationConstant);
        }
        /// <summary>
        /// Gets or sets the decay constant.
        /// </summary>
        /// <value>The decay constant.</value>
        public double? DecayConstant
        {
            // This is null when unset, and negative or zero values are stored as given.
            get => Row.GetNullableRowValue<double>("DecayConstant");
            set => SetRowValue("DecayConstant", value, () => DecayConstant);
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public override string ID => Name;

        #endregion

        #region Methods

        /// <summary>
        /// Assigns the identifier.
        /// </summary>
        /// <param name="newId">The new identifier.</param>
        public override void AssignId(string newId) => Name = newId;

        #endregion
    }
}
