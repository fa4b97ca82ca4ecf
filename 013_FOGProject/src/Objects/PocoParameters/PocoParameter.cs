using FOG.Interfaces;
using System;

namespace FOG.Project.Objects.PocoParameters
{
    /// <summary>
    /// Abstract implementation of polymorph <see cref="IPocoParameter" />
    /// <remarks>
    /// <para>
    /// If suclasses are to implement additional <see cref="INotifyPropertyChanged" />
    /// or <see cref="INotifyPropertyChanging" />, they should be override
    /// with pass-through methods accessing <see cref="AssociatedValueChanged" />
    /// or <see cref="AssociatedValueChanging" />
    /// </para>
    /// </remarks>
    /// </summary>
    public abstract class PocoParameter: PocoParameterBuffer, IPocoParameter
    {
        #region IIdentifiable Members

        public abstract string ID { get; }
        #endregion

        #region public override string ToString()
        /// <summary>
        /// Presenting the parameter object as a string
        /// </summary>
        /// <see cref="Object.ToString"/>
        public override string ToString()
        {
            // ToString returns ID, so a subclass whose ID can be null gives null here.
            return ID;
        }
        #endregion

        #region IRenamable Members

        /// <summary>
        /// ID has no setter here; renaming goes only through AssignId.
        /// </summary>
        public abstract void AssignId(string newId);

        #endregion
    }
}
