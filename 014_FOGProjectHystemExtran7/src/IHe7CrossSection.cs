/*
 * Editable cross-section combining IFogCrossSection and IFogParameterBuffer. Tabular points are
 * created here and held in TableValues, and ApplyTableChanges follows edits to that table. Several
 * inherited members are redeclared, some gaining setters.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CrossSection : IFogCrossSection, IFogParameterBuffer
    {
        // Methods
        IFogCrossSectionTablePoint CreateNewTabularPoint(double x, double y);

        void ScaleToFitVisualSize(double width, double height);

        void Standardize();

        void ApplyTableChanges();

        // Properties
        new int OID { get; }
        /// <summary>
        /// These new members hide those of the base interfaces; code that reaches the object
        /// through a base interface type binds to the base declarations instead.
        /// </summary>
        new string ShortDescription { get; set; }
        new string LongDescription { get; set; }
        new string Remark { get; set; }
        new double? Height { get; set; }
        new bool Closed { get; set; }
        new bool IsStandardazied { get; set; }
        IHe7CrossSectionValues TableValues { get; set; }
        CrossSectionFormat Format { get; set; }

        /// <summary>
        /// Read-only in this contract; no member here sets it.
        /// </summary>
        bool NeedIdReferenceUpdate { get; }
    }
}
