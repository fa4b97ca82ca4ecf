/*
 * Settings contract adding expert-mode switches for Hystem and Extran plus a flag for showing
 * extensions.
 */
using FOG;
using FOG.Interfaces;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7
{
  internal interface IHe7InputSettings : IFogSettings
  {
    bool HystemExpertMode { get; set; }
    bool ExtranExpertMode { get; set; }
    bool ShowExtensions { get; set; }
  }
}
