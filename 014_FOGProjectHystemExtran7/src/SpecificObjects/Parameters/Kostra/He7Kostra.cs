/*
 * Presents one database row as a typed object, where every property reads and writes a single
 * column of the wrapped IFogRow held by the base class. Each column key is the name of a
 * He7KostraOpenMapper member, produced with nameof, so renaming a mapper member changes the key
 * this class uses. Getters pull typed values from the row. Setters pass the new value and a lambda
 * for the same property to the inherited SetRowValue. The identity members route through Name, so
 * the row's KostraID column doubles as its ID.
 */
using FOG.Interfaces;
using System;
using System.Linq.Expressions;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra
{
    /// <summary>
    /// Sealed and internal, so other code works with it through IHe7Kostra and the He7Parameter
    /// base.
    /// </summary>
    internal sealed class He7Kostra : He7Parameter, IHe7Kostra
    {
        /// <summary>Initializes a new instance of the He7Kostra class.</summary>
        /// <param name="row">The row.</param>
        public He7Kostra(IFogRow row) : base(row)
        { }

        /// <summary>
        /// Stored under the KostraID column rather than a column called Name. ID and AssignId both
        /// go through this property, so changing its key also changes how the object is identified.
        /// </summary>
        public string Name
        {
            get { return Row.GetRowValue<string>(nameof(He7KostraOpenMapper.KostraID)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.KostraID), value, () => Name); }
        }

        /// <summary>
        /// Maps to the Remark column; like Name it uses the plain string getter rather than the
        /// nullable one.
        /// </summary>
        public string Comment
        {
            get { return Row.GetRowValue<string>(nameof(He7KostraOpenMapper.Remark)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.Remark), value, () => Comment); }
        }
        /// <summary>
        /// Enum, int and double properties read through GetNullableRowValue and return nullable
        /// types, so callers must handle null as well as real values.
        /// </summary>
        public He7PeroidOfYear? TimeOfYear
        {
            get { return Row.GetNullableRowValue<He7PeroidOfYear>(nameof(He7KostraOpenMapper.TimeOfYear)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.TimeOfYear), value, () => TimeOfYear); }
        }


        public int? Line
        {
            get { return Row.GetNullableRowValue<int>(nameof(He7KostraOpenMapper.Line)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.Line), value, () => Line); }
        }

        /// <summary>
        /// The value is read as the EHe7KostraType enum, so the stored column value is turned into
        /// that enum by the row getter.
        /// </summary>
        public EHe7KostraType? Type
        {
            get { return Row.GetNullableRowValue<EHe7KostraType>(nameof(He7KostraOpenMapper.Type)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.Type), value, () => Type); }
        }

        public int? Column
        {
            get { return Row.GetNullableRowValue<int>(nameof(He7KostraOpenMapper.Column)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.Column), value, () => Column); }
        }

        /// <summary>
        /// This property starts a run of twelve double columns, six with the T1 prefix and six with
        /// T100, all built the same way. The keys come from the mapper members, whose case differs
        /// from the property names (T1D15min against T1d15min), so keep both sides in step when
        /// adding columns.
        /// </summary>
        public double? T1d15min
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D15min)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D15min), value, () => T1d15min); }
        }

        public double? T1d60min
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D60min)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D60min), value, () => T1d60min); }
        }

        public double? T1d12std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D12std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D12std), value, () => T1d12std); }
        }

        public double? T1d24std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D24std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D24std), value, () => T1d24std); }
        }

        public double? T1d48std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D48std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D48std), value, () => T1d48std); }
        }

        public double? T1d72std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T1D72std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T1D72std), value, () => T1d72std); }
        }

        public double? T100d15min
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D15min)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D15min), value, () => T100d15min); }
        }

        public double? T100d60min
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D60min)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D60min), value, () => T100d60min); }
        }

        public double? T100d12std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D12std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D12std), value, () => T100d12std); }
        }

        public double? T100d24std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D24std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D24std), value, () => T100d24std); }
        }

        public double? T100d48std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D48std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D48std), value, () => T100d48std); }
        }

        public double? T100d72std
        {
            get { return Row.GetNullableRowValue<double>(nameof(He7KostraOpenMapper.T100D72std)); }
            set { SetRowValue(nameof(He7KostraOpenMapper.T100D72std), value, () => T100d72std); }
        }
        /// <summary>
        /// Read-only override: the identifier is whatever the KostraID column holds at that moment,
        /// not a separately stored value.
        /// </summary>
        public override string ID { get { return this.Name; } }

        /// <summary>
        /// Renaming goes through the Name setter, so a new ID is written by the same SetRowValue
        /// call as any ordinary edit of Name.
        /// </summary>
        public override void AssignId(string newId) { this.Name = newId; }
    }
}
