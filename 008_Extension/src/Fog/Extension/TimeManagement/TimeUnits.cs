/*
 * Time units offered for filters, numbered from 0 for seconds up to 3 for days, each carrying a
 * Description attribute with its display name.
 */
using System.ComponentModel;
using FOG.Common;

namespace Fog.Extension.TimeManagement
{
   /// <summary>
   /// Time Units for Filters
   /// </summary>
   public enum TimeUnits
   {
      [Description("Seconds")]
      Seconds = 0,
      [Description("Minutes")]
      Minutes,
      [Description("Hours")]
      Hours,
      [Description("Days")]
      Days,
   };
}
