using System;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Catchment.Connection
{
    /// <summary>
    /// A connection Point Name
    /// </summary>
    public class FogConnectionPointName :
        FogDatasetRowName,
        IFogConnectionPointName
    {
        /// <inheritdoc />
        public FogConnectionPointName(string id) : base(string.Empty, id) { }

        /// <inheritdoc />
        public FogConnectionPointName(IFogElement connectionPointElement, string id) :
            base(connectionPointElement, id)
        { }

        /// <inheritdoc />
        public override int GetHashCode() =>
            ID.GetHashCode() ^
            DatasetName.GetHashCode();

        /// <inheritdoc />
        public override bool Equals(object obj) =>
            base.Equals(obj as IFogConnectionPointName);
    }
}
