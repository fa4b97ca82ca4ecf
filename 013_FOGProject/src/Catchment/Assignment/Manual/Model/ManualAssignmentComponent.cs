/*
 * Base for manual assignment sources and targets. Each holds an element, a string ID, a numeric
 * object ID, a row name, an initially empty error list and a Changed event that subclasses raise
 * through OnChanged.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual.Model
{
    [System.Diagnostics.DebuggerDisplay("ID = {ID} | Name = {Element.InternalName}")]
    public abstract class ManualAssignmentComponent : IManualAssignmentComponent
    {
        #region Constants and Statics

        /// <summary>
        /// Object ID given to a component built from a bare string ID.
        /// </summary>
        public const int DEFAULT_OBJECT_ID = -1;
        #endregion

        #region Properties
        public int ObjectId { get; }

        public string ID { get; }

        public IFogElement Element { get; }

        public ISimplifiedRowName Name { get; }

        public IList<IAreaAssignmentError> Errors { get; }
        #endregion

        #region Constructors
        protected ManualAssignmentComponent(IFogElement element, string id)
            : this(element, DEFAULT_OBJECT_ID, id)
        { }

        /// <summary>
        /// The IDs are read from name, so a null name throws; the private constructor builds a
        /// fresh row name, which this constructor then replaces with the caller's instance.
        /// </summary>
        protected ManualAssignmentComponent(IFogElement element, ISimplifiedRowName name)
            : this(element, name.Oid, name.Id)
        {
            Name = name;
        }

        private ManualAssignmentComponent(IFogElement element, int oid, string id)
        {
            Element = element;
            ObjectId = oid;
            ID = id;
            Errors = new List<IAreaAssignmentError>();
            Name = new SimplifiedRowName(oid, id);
        }
        #endregion

        #region Public Interface functions

        public event System.EventHandler<ManualAssignmentChangedEventArgs> Changed;

        protected virtual void OnChanged(ManualAssignmentChangedEventArgs e)
        {
            Changed?.Invoke(this,e);
        }
        #endregion
    }
}
