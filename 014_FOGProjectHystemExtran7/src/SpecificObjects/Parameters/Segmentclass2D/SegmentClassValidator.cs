/*
 * Validates names of 2D segment classes, which must be whole numbers from 0 to 99, and holds
 * renames to the same rule. Also offers a static check that returns either a warning result or
 * null for an overflow height below a stored minimum.
 */
using System;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects;
using Fog = FOG.Common.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
   internal class SegmentClassValidator : DatasetItemListNameValidator<IHe7Segmentclass2D>
   {
      public override void ValidateNewName(String newItemName)
      {
         var value = 0;
         try
         {
            // Convert.ToInt32 throws on non-numeric text and on values outside the Int32 range,
            // and both cases are reported as the same conversion error. For example, "42" passes,
            // "4.2" and "abc" fail here, and "120" fails the range check below.
            value = Convert.ToInt32(newItemName);
         }
         catch
         {
            throw new FogValidationException(Fog::Resources.CANNOT_CONVERT_TO_INT);
         }
         
         if (value < 0 || value > 99)
         {
            throw new FogValidationException(Resources.VALUE_NOT_IN_RANGE_0_99);
         }
      }
      
      //-----------------------------------------------------------------
      
      public override void ValidateRenaming(IHe7Segmentclass2D item, String newItemName)
      {
         // The item being renamed is not consulted; only the new name's form and range are
         // checked.
         ValidateNewName(newItemName);
      }
      
      //-----------------------------------------------------------------
      
      private static readonly double overflowHeight_MinValue;
      
      //-----------------------------------------------------------------
      
      internal static IFogValidationResult ValidateOverflowHeight(double value)
      {
         FOGValidationResult result = null;
         // A warning needs both conditions, so a value above 1 never warns. When no warning
         // applies, the method returns null rather than a success result.
         if (value <= 1 && value < overflowHeight_MinValue)
         {
            var message = string.Format(Resources.MESSAGE_VALUE_MUST_BE_GE_VALUE, overflowHeight_MinValue.ToString("N02"));
            result = new FOGValidationResult(message, false, FogValidationResultTypes.Warning, "Value", value, "SegmentClass");
         }
         
         return result;
      }
   }
}
