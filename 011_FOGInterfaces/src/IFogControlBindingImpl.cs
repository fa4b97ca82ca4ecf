using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Interfaces
{
    /// <summary>
    /// One binding between form controls and members of a data item.
    /// </summary>
    public interface IFogControlBindingImpl
    {
        /// <summary>
        /// The names of the controls and item members this binding joins.
        /// </summary>
        IEnumerable<string> ControlNames { get; }
        IEnumerable<string> ItemMemberNames { get; }

        /// <summary>
        /// This function is used to determine if the binding should be disabled when the control itself is in INVALID state.
        /// The function doesn't check the full control hierarchy.
        /// </summary>
        bool DependsOnControl(Control control);

        /// <summary>
        /// Pushes control values into the item.
        /// </summary>
        void UpdateItemByControl();
        /// <summary>
        /// True while the binding itself is writing a control value, so its change events can be
        /// ignored.
        /// </summary>
        bool IsAffectingControlValue { get; }
    }
}
