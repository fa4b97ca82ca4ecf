/*
 * Provides the base for strategies that ask the user for item names: subclasses implement the
 * prompts, and this class offers a duplicate-name check and a factory for a new item with a given
 * ID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.GUI.PocoStrategies
{
    public abstract class PocoNameManipulationStrategy<T> : IPocoNameManipulationStrategy<T> where T : class, IPocoParameter, new()
    {
        public abstract T GetNewItemWithValidName(Control parent, IEnumerable<T> existingItems);

        public abstract string GetNewNameForExistingItem(Control parent, T existingItem);

        protected void ValidateNewItemName(string newItemName, IEnumerable<T> existingItems)
        {
            // The ID comparison is ordinal and case-sensitive. A match throws
            // `FogValidationException`, which the list mediator shows as an info message.
            if (existingItems.Any(i => i.ID == newItemName))
            {
                throw new FogValidationException(Resources.ITEM_EXISTS);
            }
        }

        protected T CreateNewItemWithId(string id)
        {
            // The `new()` constraint allows the construction; the cast requires `T` to implement
            // `IRenamable`.
            var result = new T();
            ((IRenamable)result).AssignId(id);
            return result;
        }

        /// <summary>
        /// Does nothing by default. `PocoListControlMediator.Initialize` calls it before binding,
        /// so an override can reject an incomplete configuration.
        /// </summary>
        public virtual void Validate()
        {
        }
    }
}
