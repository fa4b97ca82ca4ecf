using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Interfaces
{
    /// <summary>
    /// A simple interface for e.g. paraametrization classes to provide simple user help by name manipulation.
    /// </summary>
    /// <typeparam name="T">a manipulated poco type</typeparam>
    public interface IPocoNameManipulationStrategy<T> where T : class, IPocoParameter, new()
    {
        /// <summary>
        /// Check for problems with this strategy itself independent of context. 
        /// </summary>
        /// <exception cref="System.InvalidOperationException">if there is a problem with the strategy</exception>
        void Validate();

        /// <summary>
        /// Creates a new item with a valid name. Implementing classes might show a dialog for this purpose
        /// </summary>
        /// <param name="parent">the parent window (i.e. for forms when this is a dialog)</param>
        /// <param name="existingItems">the items that already exist. Used to prove the uniqueness of the new name within a given context</param>
        /// <returns>the new item with a unique name</returns>
        T GetNewItemWithValidName(Control parent, IEnumerable<T> existingItems);

        /// <summary>
        /// Gets a new name for a given existing item avoiding the name manipulation.
        /// </summary>
        /// <param name="parent">the parent window (i.e. for forms when this is a dialog)</param>
        /// <param name="existingItem">the item the new name is for</param>
        /// <returns>a new, unique name</returns>
        string GetNewNameForExistingItem(Control parent, T existingItem);
    }
}
