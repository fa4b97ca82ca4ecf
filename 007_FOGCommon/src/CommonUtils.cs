using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Properties;

namespace FOG.Common
{
    /// <summary>
    /// Helpers shared by all parts: COM release, message boxes, unit conversion.
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// Stands for an optional COM argument that is left out.
        /// </summary>
        public static object Missing = Type.Missing;

        #region COM objects

        /// <summary>
        /// Releases a COM object at once; null and plain .NET objects are left alone.
        /// </summary>
        public static void ReleaseComObject(object comObject)
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
        }

        public static void ReleaseComObjects(params object[] comObjects)
        {
            if (comObjects == null)
            {
                return;
            }
            foreach (var comObject in comObjects)
            {
                ReleaseComObject(comObject);
            }
        }

        #endregion

        #region Messages

        public static DialogResult ShowMessage(this IWin32Window owner, string text, string caption,
                                               MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return owner == null
                ? MessageBox.Show(text, caption, buttons, icon)
                : MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult ShowMessage(IWin32Window owner, string text, string caption,
                                               MessageBoxButtons buttons, MessageBoxIcon icon,
                                               MessageBoxDefaultButton defaultButton)
        {
            return owner == null
                ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        public static void ShowErrorMessage(this IWin32Window owner, string text)
        {
            ShowMessage(owner, text, Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarningMessage(this IWin32Window owner, string text)
        {
            ShowMessage(owner, text, Resources.WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfoMessage(this IWin32Window owner, string text)
        {
            ShowMessage(owner, text, Resources.INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows an error nobody expected: a user cancel as information, a project exception with
        /// its own message, anything else as unknown error with its details.
        /// </summary>
        public static void ShowUnknownErrorMessage(this IWin32Window owner, Exception exception)
        {
            if (exception is OperationAbortedException)
            {
                ShowInfoMessage(owner, exception.Message);
            }
            else if (exception is FOGException)
            {
                ShowErrorMessage(owner, exception.Message);
            }
            else
            {
                ShowErrorMessage(owner, Resources.UNKNOWN_ERROR + Environment.NewLine + exception);
            }
        }

        public static DialogResult ShowYesNoQuestion(IWin32Window owner, string text)
        {
            return ShowMessage(owner, text, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowYesNoCancelQuestion(IWin32Window owner, string text)
        {
            return ShowMessage(owner, text, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowRetryCancelQuestion(IWin32Window owner, string text)
        {
            return ShowMessage(owner, text, Resources.QUESTION_CAPTION, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region Windows

        private sealed class Win32Window : IWin32Window
        {
            public Win32Window(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }

        /// <summary>
        /// Wraps the host's window handle so it can own dialogs.
        /// </summary>
        public static IWin32Window GetWin32ApplicationWnd(int hWnd)
        {
            return new Win32Window(new IntPtr(hWnd));
        }

        /// <summary>
        /// Handle of the program's window that is in front (has the focus); zero when none of its
        /// windows is.
        /// </summary>
        public static IntPtr GetForegroundWindow()
        {
            var activeForm = Form.ActiveForm;
            return activeForm == null ? IntPtr.Zero : activeForm.Handle;
        }

        /// <summary>
        /// Brings the program's window with that handle to the front; a handle of no window of
        /// the program does nothing.
        /// </summary>
        public static void ActivateWindow(IntPtr hWnd)
        {
            var form = Control.FromHandle(hWnd) as Form;
            if (form != null)
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                form.Activate();
            }
        }

        /// <summary>
        /// The licence version shown in messages and reports, as the licence module gives it.
        /// </summary>
        public static string LicenceInfo { get; set; }

        /// <summary>
        /// The open forms of the given type.
        /// </summary>
        public static IEnumerable<T> FindOpenedForms<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().ToList();
        }

        #endregion

        #region Values

        /// <summary>
        /// Null and DBNull both count as no value.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// Compares two field values: null equals DBNull, and numbers of different types are
        /// compared by value (a short 1 equals an int 1).
        /// </summary>
        public static bool AreObjectsEqual(object first, object second)
        {
            if (IsNull(first) || IsNull(second))
            {
                return IsNull(first) && IsNull(second);
            }
            if (first.Equals(second))
            {
                return true;
            }
            if (IsNumber(first) && IsNumber(second))
            {
                return Convert.ToDecimal(first) == Convert.ToDecimal(second);
            }
            return false;
        }

        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Decimal:
                    return true;
                case TypeCode.Single:
                case TypeCode.Double:
                    double d = Convert.ToDouble(value);
                    return !double.IsNaN(d) && !double.IsInfinity(d) && Math.Abs(d) < 7.9e28;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A new GUID in registry form, such as "{0F8FAD5B-D9CB-469F-A165-70867728950E}".
        /// </summary>
        public static string CreateGUID()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        /// <summary>
        /// Converts metres to the linear unit of a projected spatial reference; for other
        /// references (or none) the distance is returned unchanged.
        /// </summary>
        public static double ConvertMetersToSpatialReferenceUnits(this double distanceInMeters, ISpatialReference spatialReference)
        {
            var projected = spatialReference as IProjectedCoordinateSystem;
            if (projected == null || projected.CoordinateUnit == null || projected.CoordinateUnit.MetersPerUnit <= 0)
            {
                return distanceInMeters;
            }
            return distanceInMeters / projected.CoordinateUnit.MetersPerUnit;
        }

        #endregion

        #region Conversions

        /// <summary>
        /// True for the type codes of numbers.
        /// </summary>
        public static bool IsNumericTypeCode(TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Converts a length between linear units (such as metres to feet).
        /// </summary>
        public static double ConvertUnit(this double value, esriUnits fromUnits, esriUnits toUnits)
        {
            if (fromUnits == toUnits)
            {
                return value;
            }
            return value * MetersPerUnit(fromUnits) / MetersPerUnit(toUnits);
        }

        private static double MetersPerUnit(esriUnits units)
        {
            switch (units)
            {
                case esriUnits.esriInches:
                    return 0.0254;
                case esriUnits.esriPoints:
                    return 0.0254 / 72d;
                case esriUnits.esriFeet:
                    return 0.3048;
                case esriUnits.esriYards:
                    return 0.9144;
                case esriUnits.esriMiles:
                    return 1609.344;
                case esriUnits.esriNauticalMiles:
                    return 1852d;
                case esriUnits.esriMillimeters:
                    return 0.001;
                case esriUnits.esriCentimeters:
                    return 0.01;
                case esriUnits.esriDecimeters:
                    return 0.1;
                case esriUnits.esriMeters:
                    return 1d;
                case esriUnits.esriKilometers:
                    return 1000d;
                default:
                    throw new ArgumentException("No linear unit: " + units, nameof(units));
            }
        }

        public static double ConvertRadiansToDegrees(double radians)
        {
            return radians * 180d / Math.PI;
        }

        /// <summary>
        /// A time of day as "hh:mm" or, with seconds, "hh:mm:ss" (days left out).
        /// </summary>
        public static string TimeSpanToString(TimeSpan time, bool withSeconds)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 withSeconds ? "{0:00}:{1:00}:{2:00}" : "{0:00}:{1:00}",
                                 time.Hours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Name of the property the expression reads, such as "InletId" for item => item.InletId.
        /// </summary>
        public static string GetPropertyName<T, TProperty>(System.Linq.Expressions.Expression<Func<T, TProperty>> propertyExpression)
        {
            System.Linq.Expressions.Expression body = propertyExpression.Body;
            var unary = body as System.Linq.Expressions.UnaryExpression;
            if (unary != null)
            {
                body = unary.Operand;
            }
            var member = body as System.Linq.Expressions.MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must read a property.", nameof(propertyExpression));
            }
            return member.Member.Name;
        }

        #endregion
    }
}
