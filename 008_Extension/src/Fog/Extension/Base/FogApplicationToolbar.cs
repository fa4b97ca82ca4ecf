/*
 * Base toolbar that sets the current thread's UI culture from FogCultureProvider when it is
 * constructed. It builds captions as the application name, a space, and the trimmed personal name,
 * so " Tools " gives the application name followed by " Tools".
 */
using System.Threading;
using Fog.Application;
using FOG.Common;
using Fog.Extension.Impl;

namespace Fog.Extension.Base
{
   /// <summary>
   /// Application toolbar implementation
   /// </summary>
   public abstract class FogApplicationToolbar : FogToolbar
   {
      protected FogApplicationToolbar()
      {
         Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();
      }

      protected string MakeFullToolbarCaption(string personalName)
      {
         return AbstractApplicationDescription.ApplicationName + " " + personalName.Trim();
      }
   }
}
