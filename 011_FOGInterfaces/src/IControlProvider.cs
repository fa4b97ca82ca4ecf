/*
 * Supplies a UI control and receives activating and activated notices; it is IDisposable, so its
 * owner must dispose it.
 */
using System;
using System.Windows.Forms;

namespace FOG.Interfaces
{
    public interface IControlProvider: IDisposable
    {
        Control GetUiControl();

        void OnActivating();

        void OnActivated();
    }
}
