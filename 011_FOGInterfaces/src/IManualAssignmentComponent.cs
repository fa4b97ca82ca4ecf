using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for a sourcce or a target in a manual assignment.
    /// </summary>
    public interface IManualAssignmentComponent
    {
        /// <summary>
        /// Raised when the component changes, so views of the assignment can refresh.
        /// </summary>
        event EventHandler<ManualAssignmentChangedEventArgs> Changed;

        /// <summary>
        /// Where the object id sits beside the string ID, it lets a component be found either way.
        /// </summary>
        int ObjectId { get; }

        string ID { get; }

        IFogElement Element { get; }

        ISimplifiedRowName Name { get; }

        /// <summary>
        /// Errors found for this component; an empty list means none.
        /// </summary>
        IList<IAreaAssignmentError> Errors { get; }
    }

    /// <summary>
    /// Interface for a list of manual assignment components.
    /// </summary>
    public interface IManualAssignmentComponentCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Removes every component that matches; the Changed event below reports additions and
        /// removals.
        /// </summary>
        void RemoveAllWhere(Predicate<IManualAssignmentComponent> condition);

        /// <summary>
        /// Checks if this collection contains a component with the given element and id.
        /// </summary>
        bool Contains(IFogElement element, string id);

        /// <summary>
        /// Is raised if an items is added or removed from the collection.
        /// </summary>
        event EventHandler<ManualAssignmentChangedEventArgs> Changed;
    }
}
