/*
 * Supplies per-element prefix managers for the Hystem-Extran 7 import workspace. Each manager ties
 * an element's ID field to the manhole or pipe synonym dictionary through a SynonymRule. The
 * override checks fixed element names first, then asks the structure's catchment model whether the
 * element is a runoff source, and falls back to the base class for everything else. The structure
 * passed to the constructor is kept for that runoff-source check. PointSourceSynonyms exposes the
 * ID synonyms of the manager the base class returns for PointSource.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer.PrefixManagement;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
  /// <summary>
  /// Represents the prefix manager of the import workspace.
  /// </summary>
  internal sealed class He7WorkspacePrefixManager
    : WorkspacePrefixManager
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="He7WorkspacePrefixManager"/> class.
    /// </summary>
    /// <param name="importOptions">The import options.</param>
    /// <param name="structure">The fog structure.</param>
    public He7WorkspacePrefixManager(IFogImportOptions importOptions, IFogStructure structure)
      : base(importOptions)
    {
      Structure = structure;
    }

    private IFogStructure Structure { get; }

    private ElementPrefixManager PointSourcePrefixManager
    {
      get { return GetCorrespondingPrefixManager("PointSource"); }
    }

    /// <summary>
    /// Gets the point source own synonyms.
    /// </summary>
    public FOGStringSynonymDictionary<string> PointSourceSynonyms
    {
      get { return PointSourcePrefixManager.IdSynonyms; }
    }

    protected override ElementPrefixManager CreateCorrespondingPrefixManager(string fogElementName)
    {
      // Basin and Soakaway both map their BasinID field to the manhole synonyms.
      if (fogElementName == "Basin")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("BasinID", ManholeSynonyms) });
      }

      if (fogElementName == "Soakaway")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("BasinID", ManholeSynonyms) });
      }

      if (fogElementName == "ConnectionPoint")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("ConnectionPointID", PipeSynonyms) });
      }

      // This runs only for names not matched above, so Basin, Soakaway and ConnectionPoint never
      // reach the catchment model. Orifice, Outlet, Pump and Weir are tested after it and are
      // handled below only if the model does not class them as runoff sources.
      var runoffSourcesPrefixManager = CreatePrefixManagerForRunoffSources(fogElementName);
      if (runoffSourcesPrefixManager != null)
      {
        return runoffSourcesPrefixManager;
      }

      if (fogElementName == "Orifice")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("OrificeID", PipeSynonyms) });
      }

      if (fogElementName == "Outlet")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("OutletID", ManholeSynonyms) });
      }

      if (fogElementName == "Pump")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("PumpID", PipeSynonyms) });
      }

      if (fogElementName == "Weir")
      {
        return new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("WeirID", PipeSynonyms) });
      }

      return base.CreateCorrespondingPrefixManager(fogElementName);
    }

    private ElementPrefixManager CreatePrefixManagerForRunoffSources(string fogElementName)
    {
      // Returns null for elements that are not runoff sources, so the caller goes on with its name
      // checks.
      var element = Structure[fogElementName];
      if (!Structure.Catchment.CatchmentModel.IsRunoffSource(element))
      {
        return null;
      }

      // Catchments and other runoff sources get the same manager: StormInletID mapped to the pipe
      // synonyms, with IndependentId set.
      if (!Structure.Catchment.CatchmentModel.IsCatchment(element))
      {
        var prefixManager = new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("StormInletID", PipeSynonyms) })
                            {
                              IndependentId = true
                            };
        return prefixManager;
      }

      var catchmentPrefixManager = new ElementPrefixManager(
          new List<SynonymRule> { new SynonymRule("StormInletID", PipeSynonyms) })
                                   {
                                     IndependentId = true
                                   };

      return catchmentPrefixManager;
    }
  }
}
