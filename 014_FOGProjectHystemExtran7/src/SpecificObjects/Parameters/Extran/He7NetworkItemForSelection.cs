/*
 * A selectable network item, either a node or a pipe, identified by ItemId and IsNode and carrying
 * comments and a planning state. Items compare equal by id and kind only, so comments and planning
 * affect neither equality nor hashing.
 */
using System;
using FOG.Project.HystemExtran7.Settings.InflowLimitation;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    [Serializable]
    internal sealed class He7NetworkItemForSelection : IHe7NetworkItemForSelection
    {
        /// <summary>
        /// One name table is shared by all instances and used to translate planning states both
        /// ways.
        /// </summary>
        private static readonly He7PlanningStateNames PlanningNames = new He7PlanningStateNames();

        public He7NetworkItemForSelection(string itemId)
        {
            ItemId = itemId;
        }

        /// <summary>
        /// Copy constructor used by the grid strategies so that rows are edited on copies. A null
        /// prototype throws.
        /// </summary>
        public He7NetworkItemForSelection(IHe7NetworkItemForSelection prototype)
        {
            if (prototype == null)
            {
                throw new ArgumentNullException(nameof(prototype));
            }
            ItemId = prototype.ItemId;
            IsNode = prototype.IsNode;
            Comments = prototype.Comments;
            Planning = prototype.Planning;
        }

        #region IHe7NetworkItemForSelection Members

        public string ItemId { get; private set; }
        public bool IsNode { get; set; }

        public string Comments { get; set; }

        public PlanningState Planning { get; set; }

        /// <summary>
        /// Translates between the planning enum and its display name through the shared table.
        /// </summary>
        public string PlanningName
        {
            get => PlanningNames.GetNameByType(Planning);
            set => Planning = PlanningNames.GetTypeByName(value);
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (!(obj is He7NetworkItemForSelection))
            {
                return false;
            }
            var otherOne = (He7NetworkItemForSelection)obj;
            return ItemId == otherOne.ItemId && IsNode == otherOne.IsNode;
        }

        public override int GetHashCode()
        {
            return IsNode.GetHashCode() ^ ItemId.GetHashCode();
        }
    }
}
