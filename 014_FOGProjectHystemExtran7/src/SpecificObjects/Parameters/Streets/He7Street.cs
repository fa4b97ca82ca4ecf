/*
 * Wraps one street row and exposes its StreetID, Remark and Abbrevation columns as properties,
 * with every setter going through SetRowValue. The StreetID value also serves as the parameter's
 * ID.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets
{
    using FOG.Interfaces;
    using FOG.Project.Objects.RowDataset;

    #region Concrete Parameter

    internal sealed class He7Street : He7Parameter, IHe7Street
    {
        public He7Street(IFogRow row) : base(row)
        {
        }

        #region Parameter

        public string Name
        {
            get => Row.GetRowValue<string>("StreetID");
            set => SetRowValue("StreetID", value, () => Name);
        }

        public string Comment
        {
            get => Row.GetRowValue<string>("Remark");
            set => SetRowValue("Remark", value, () => Comment);
        }

        public string Abbreviation
        {
            get => Row.GetRowValue<string>("Abbrevation");
            set => SetRowValue("Abbrevation", value, () => Abbreviation);
        }

        /// <summary>
        /// ID and Name read the same column, so AssignId renames the street by rewriting StreetID.
        /// </summary>
        public override string ID => Name;

        public override void AssignId(string newId) => Name = newId;

        #endregion Parameter
    }

    #endregion Concrete Parameter
}
