/*
 * Checks ground class names and Manning-Strickler coefficients. A new or renamed item name is
 * accepted only if it converts to an integer from 0 to 99; any other name raises a
 * FogValidationException. ValidateManningStrickler instead returns null for a coefficient from 1
 * to 200 and a critical validation result for anything outside that range.
 */
#region Using Directives

using System;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal class GroundClassValidator : DatasetItemListNameValidator <IHe7Groundclass2D>
    {
        #region DatasetItemListNameValidator <IHe7GroundClass2D> Member

        public override void ValidateNewName(string newItemName)
        {
            int result;

            try
            {
                // Conversion failures, whether bad format such as "12.5" or overflow, land in the
                // catch and become one validation message. Convert.ToInt32 returns 0 for a null
                // string, so a null name passes as class 0.
                result = Convert.ToInt32(newItemName);
            }
            catch
            {
                throw new FogValidationException(FOG.Common.Properties.Resources.CANNOT_CONVERT_TO_INT);
            }

            // Both bounds are inclusive: "0" and "99" pass, "100" and "-1" throw.
            if (result < 0 || result > 99)
            {
                throw new FogValidationException(Resources.VALUE_NOT_IN_RANGE_0_99);
            }
        }

        /// <summary>
        /// The item being renamed is ignored, so renaming follows the same rule as creating.
        /// </summary>
        public override void ValidateRenaming(IHe7Groundclass2D item, string newItemName)
        {
            ValidateNewName(newItemName);
        }
        #endregion

        #region Fields

        /// <summary>
        /// These bounds feed both the range test and the message text, where format "N00" shows
        /// them as "1" and "200".
        /// </summary>
        private static readonly double manningStricklerCoef_MinValue = 1;
        private static readonly double manningStricklerCoef_MaxValue = 200;
        #endregion

        #region Methods

        internal static IFogValidationResult ValidateManningStrickler(double value)
        {
            FOGValidationResult validationinfo = null;
            // The inner test decides the result. A value of exactly 1 passes the outer test but
            // not the inner one, so 1 returns null, 0.5 returns a critical result and 200 returns
            // null.
            if (value <= 1 || value > manningStricklerCoef_MaxValue)
            {
                if (value < manningStricklerCoef_MinValue || value > manningStricklerCoef_MaxValue)
                {
                    validationinfo = new FOGValidationResult(
                        string.Format(Resources.VALUE_MUST_BE_IN_THE_RANGE,
                                      manningStricklerCoef_MinValue.ToString("N00"),
                                      manningStricklerCoef_MaxValue.ToString("N00")),
                                      false, 
                                      FogValidationResultTypes.Critical,
                                      "ManningStricklerCoefficient", value, "Groundtypes");
                }
            }

            return validationinfo;
        }
        #endregion
    }
}
