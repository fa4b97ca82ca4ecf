/*
 * Map tool that turns a rectangle drawn on the map into one compared object. It checks the
 * comparison group layers against the comparison geodatabase and finds manhole and pipe IDs in
 * that geodatabase's _changed feature classes at the drawn geometry. One element name and ID is
 * then passed to He7DifferenceVisualizer; when there are several hits, they are resolved to
 * project OIDs and offered in an identify dialog.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Common.Controls;
using FOG.Common.Properties;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.ModelComparison;
using FOG.Project.Network.Location;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fog.HystemExtran.Extension.ModelComparison
{
  [ComVisible(true)]
  [Guid("FAFA6B21-1A4E-4C7C-8690-0E72B94E8348")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.ModelComparison.ShowDifferenceTool")]
  public sealed partial class ShowDifferenceTool : FogMxTool
  {
    public ShowDifferenceTool()
    {
      BitmapName = "Fog.HystemExtran.Extension.ModelComparison.res.ShowDifferenceCommand.bmp";
      ResetCaptionMessageTooltip();
      CommandName = "Fog_HystemExtran_Extension_ModelComparison_ShowDifferenceTool";
      CurrentCursor = Cursors.Cross;
    }

    public override void ResetCaptionMessageTooltip() => SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.SHOW_DIFFERENCES);

    /// <summary>
    /// Each click replaces the stored selection with a new rectangle selection bound to this tool;
    /// OnDeactivate breaks and clears it.
    /// </summary>
    protected override void OnClicked() => m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);

    /// <summary>
    /// The null check lets repeated deactivation skip straight to the base result.
    /// </summary>
    public override bool OnDeactivate()
    {
      if (m_mapSelection != null)
      {
        m_mapSelection.BreakSelect();
        m_mapSelection = null;
      }
      return base.OnDeactivate();
    }

    /// <summary>
    /// OperationAbortedException, thrown when the identify dialog is not confirmed, is swallowed so
    /// cancelling shows nothing. InvalidOperationException shows its message as a warning, and
    /// anything else an unknown error.
    /// </summary>
    public override void OnStopSelect(IGeometry selection)
    {
      try
      {
        using (new WaitCursorHelper().Start(false))
        {
          base.OnStopSelect(selection);
          SelectResultsBySearchPolygon(selection);
        }
      }
      catch (OperationAbortedException)
      {
      }
      catch (InvalidOperationException ex)
      {
        Context.ShowWarningMessage(ex.Message);
      }
      catch (Exception ex)
      {
        Context.ShowUnknownErrorMessage(ex);
      }
    }

    /// <summary>
    /// Both outputs null means nothing was located, and the click ends without output.
    /// </summary>
    private void SelectResultsBySearchPolygon(IGeometry selection)
    {
      string id;
      string elementName;
      LocateObjectToShow(selection, out elementName, out id);
      if (elementName == null || id == null)
        return;
      ShowDifferences(elementName, id);
    }

    private void ShowDifferences(string elementName, string id) => new He7DifferenceVisualizer(CurrentProjectStructure).ShowDifference(elementName, id);

    private void LocateObjectToShow(IGeometry selection, out string elementName, out string id)
    {
      // Both start null so every early return below means nothing to show.
      elementName = null;
      id = null;
      // Missing comparison layers, or a non-empty _changed class with no loaded layer, give an
      // info message with the geodatabase path and no search.
      if (!ValidateLayers())
      {
        string comparisonGdbPath = ((IComparisonDatabasePathProvider) CurrentProject.SettingsManager).ComparisonGdbPath;
        CommonUtils.ShowInfoMessage(CurrentProject.OwnerHWnd, string.Format(Fog.HystemExtran.Extension.Properties.Resources.NO_COMPARISON_LAYERS_LOADED, comparisonGdbPath));
      }
      else
      {
        // Fixed element names Manhole and Pipe, the same strings later returned as element names.
        IFogElement manholeElement = CurrentProject.Structure["Manhole"];
        IFogElement pipeElement = CurrentProject.Structure["Pipe"];
        IWorkspace comparisonWorkspace = GetComparisonWorkspace();
        if (comparisonWorkspace == null)
        {
          string comparisonGdbPath = ((IComparisonDatabasePathProvider) CurrentProject.SettingsManager).ComparisonGdbPath;
          CommonUtils.ShowInfoMessage(CurrentProject.OwnerHWnd, string.Format(Fog.HystemExtran.Extension.Properties.Resources.COMPARISON_GEODATABASE_DOES_NOT_EXIST, comparisonGdbPath));
        }
        else
        {
          IFeatureClass manholeChangeClass = GetChangeFeatureClass(comparisonWorkspace, manholeElement);
          IFeatureClass pipeChangeClass = GetChangeFeatureClass(comparisonWorkspace, pipeElement);
          FogFeatureClassItemsLocator itemLocator = new FogFeatureClassItemsLocator();
          // Each list holds ID values read through the element's ID field from the matching change
          // feature class at the drawn geometry.
          List<string> manholeNames = itemLocator.Find(manholeChangeClass, manholeElement.Fields.IDField.ESRIName, selection);
          List<string> pipeNames = itemLocator.Find(pipeChangeClass, pipeElement.Fields.IDField.ESRIName, selection);
          if (manholeNames.Count == 0 && pipeNames.Count == 0)
            return;
          // Exactly one manhole wins regardless of pipes: one manhole and three pipes shows the
          // manhole with no dialog. A pipe is taken directly only with zero manholes and one pipe,
          // while two manholes or two pipes go to the dialog.
          if (manholeNames.Count == 1)
          {
            elementName = "Manhole";
            id = manholeNames[0];
          }
          else if (manholeNames.Count == 0 && pipeNames.Count == 1)
          {
            elementName = "Pipe";
            id = pipeNames[0];
          }
          else
          {
            // Dialog case: the empty dictionaries created here are replaced by ID-to-OID maps from
            // the project's own manhole and pipe data.
            Dictionary<string, int> pipeOids = new Dictionary<string, int>();
            Dictionary<string, int> manholeOids = new Dictionary<string, int>();
            using (new WaitCursorHelper().Start(false))
            {
              manholeOids = GetOidByNameDictionary(CurrentProject.Structure["Manhole"], manholeNames);
              pipeOids = GetOidByNameDictionary(CurrentProject.Structure["Pipe"], pipeNames);
            }
            IFOGObjectNameSelection objectNameSelection = new FOGObjectNameSelection();
            // Manholes are listed before pipes, each in Find order; an ID with no OID in the
            // project data is left out of the dialog.
            foreach (string key in manholeNames)
            {
              if (manholeOids.ContainsKey(key))
                objectNameSelection.Add(new FOGObjectName(key, manholeOids[key], manholeElement.FogObjectGroup));
            }
            foreach (string key in pipeNames)
            {
              if (pipeOids.ContainsKey(key))
                objectNameSelection.Add(new FOGObjectName(key, pipeOids[key], pipeElement.FogObjectGroup));
            }
            // The form is disposed on exit; any result but OK throws OperationAbortedException,
            // which OnStopSelect swallows.
            using (FOGIntermediateIdentifyForm intermediateIdentifyForm = new FOGIntermediateIdentifyForm(CurrentProject, objectNameSelection))
            {
              intermediateIdentifyForm.Text = Fog.HystemExtran.Extension.Properties.Resources.SHOW_DIFFERENCES;
              if (intermediateIdentifyForm.ShowDialog(Context.ApplicationWnd) != DialogResult.OK)
                throw new OperationAbortedException();
              System.Windows.Forms.Application.DoEvents();
              if (string.IsNullOrEmpty(intermediateIdentifyForm.SelectedGroupName) || string.IsNullOrEmpty(intermediateIdentifyForm.SelectedId))
                return;
              elementName = intermediateIdentifyForm.SelectedGroupName;
              id = intermediateIdentifyForm.SelectedId;
            }
          }
        }
      }
    }

    /// <summary>
    /// A file geodatabase is a folder on disk, so a missing directory gives null without an open
    /// attempt.
    /// </summary>
    private IWorkspace GetComparisonWorkspace()
    {
      string comparisonGdbPath = ((IComparisonDatabasePathProvider) CurrentProject.SettingsManager).ComparisonGdbPath;
      return !Directory.Exists(comparisonGdbPath) ? null : GdbUtils.OpenWorkspaceFromFile(comparisonGdbPath, WorkspaceType.FileGDB);
    }

    /// <summary>
    /// True when comparison group layers for the geodatabase path are in the focus map, and every
    /// _changed feature class there that holds features is the feature class of one of their direct
    /// feature layers. With layers for X_changed only, a Y_changed class with 4 features makes it
    /// false.
    /// </summary>
    private bool ValidateLayers()
    {
      string comparisonGdbPath = ((IComparisonDatabasePathProvider) CurrentProject.SettingsManager).ComparisonGdbPath;
      List<ICompositeLayer> compositeLayerList = He7ModelComparer.FindGroupLayers(comparisonGdbPath, ((IMxDocument) CurrentProject.Structure.Application.Document).FocusMap);
      if (!compositeLayerList.Any())
        return false;
      HashSet<IFeatureClass> featureClassSet = new HashSet<IFeatureClass>();
      foreach (ICompositeLayer compositeLayer in compositeLayerList)
      {
        for (int index = 0; index < compositeLayer.Count; ++index)
        {
          if (compositeLayer.Layer[index] is IFeatureLayer layer)
            featureClassSet.Add(layer.FeatureClass);
        }
      }
      IWorkspace workspace = GdbUtils.OpenWorkspaceFromFile(comparisonGdbPath, WorkspaceType.FileGDB);
      // If the workspace cannot be opened the check passes, and GetComparisonWorkspace decides
      // later whether the missing-geodatabase message appears.
      if (workspace == null)
        return true;
      IEnumDataset datasets = workspace.get_Datasets(esriDatasetType.esriDTFeatureClass);
      for (IDataset dataset = datasets.Next(); dataset != null; dataset = datasets.Next())
      {
        if (dataset is IFeatureClass featureClass && ((IDataset) featureClass).Name.EndsWith("_changed") && featureClass.FeatureCount(null) > 0 && !featureClassSet.Contains(featureClass))
          return false;
      }
      return true;
    }

    private IFeatureClass GetChangeFeatureClass(IWorkspace comparisonWorkspace, IFogElement element)
    {
      string name = element.DBName + "_changed";
      return GdbUtils.OpenFeatureClassFromWorkspace(comparisonWorkspace, name);
    }

    /// <summary>
    /// Maps each listed ID to the OID of a project row carrying it; an empty list returns an empty
    /// dictionary without a query.
    /// </summary>
    private Dictionary<string, int> GetOidByNameDictionary(IFogElement element, List<string> withinNames)
    {
      Dictionary<string, int> nameByOidDictionary = new Dictionary<string, int>();
      if (!withinNames.Any())
        return nameByOidDictionary;
      HashSet<string> stringSet = new HashSet<string>();
      string whereClause = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, withinNames);
      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(null, whereClause);
      using (FOGCursor fogCursor = FOGCursor.MakeSearchCursor(element, queryFilter, true))
      {
        foreach (IRow row in fogCursor.Rows)
        {
          string rowValue = element.GetRowValue<string>(row, element.Fields.IDFieldName);
          // A repeated ID has its entry removed first because Add would throw, so the last row
          // wins: OIDs 10 then 20 for one ID leave 20.
          if (stringSet.Contains(rowValue))
            nameByOidDictionary.Remove(rowValue);
          stringSet.Add(rowValue);
          nameByOidDictionary.Add(rowValue, row.OID);
        }
      }
      return nameByOidDictionary;
    }
  }
}
