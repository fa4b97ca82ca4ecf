/*
 * Declares a Windows Forms control for one object group that shows aggregated field values and
 * reads back a group value per field. It raises events when a value changes or a parameter change
 * is requested.
 */
using System;
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IFogGroupObjectControl
    {
        string GroupName { get; }
        void ResetGroupValues();
        object GetGroupValue(string field);
        void SetAllGroupValues(IFogGroupEditingValue[] values);
        Control GroupControl { get; }
        event ChangeGroupValueEventHandler OnChangeGroupValue;
        
        event EventHandler<ChangeParameterEventArgs> ParameterChangeRequested;

        void UpdateSingleGroupValue(IFogGroupEditingValue value);
    }
}
