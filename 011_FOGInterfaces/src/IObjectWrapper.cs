/*
 * Wraps an arbitrary value with a settable text and redeclares ToString.
 */
using System;

namespace FOG.Interfaces
{
    public interface IObjectWrapper
    {
        #region method
        System.Object Value { get; set; }

        String Text { get; set; }


        String ToString();
        #endregion
    }
}
