/*
 * Reads the recorded attribute changes for one element row from a comparison geodatabase and shows
 * them in a form. ShowDifference gathers the element's field types and domains, checks the
 * configured path, and opens the workspace and the change table. It then queries that table by
 * table name and row id. Each row's values are converted for display before becoming an
 * AttributeChange. An open form for the same project is reused, or a new one is created and shown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.ModelComparison
{
  /// <summary>
  /// Diese Klasse hält Logik bereit, die eine Vergleichsdatenbank (aus dem HYSTEM-EXTRAN Extendend Modul DIFFERENCER)
  /// öffnet und die gefundenen Änderungen an der Tabelle aufbereitet.
  /// </summary>
  public class He7DifferenceVisualizer
  {
    #region Fields

    /// <summary>
    /// Supplies the element metadata, the project settings holding the database path, and the
    /// project that identifies the form.
    /// </summary>
    private readonly IFogStructure m_structure;
    /// <summary>
    /// Built once from the structure's application and used only for the owner window when a new
    /// form is shown.
    /// </summary>
    private readonly ApplicationContext m_appContext;

    #endregion


    #region Constructors

    /// <summary>
    /// Erzeugt eine neue Instanz der <see cref="He7DifferenceVisualizer"/> Klasse.
    /// </summary>
    /// <param name="structure">Das vergleichene Bauwerk</param>
    public He7DifferenceVisualizer(IFogStructure structure)
    {
      m_structure = structure;
      m_appContext = new ApplicationContext(m_structure.Application);
    }

    #endregion


    #region Methods

    /// <summary>
    /// Zeigt die Änderungen einer bestimmten Id und Tabelle in einem Formular an.
    /// </summary>
    /// <param name="elementName">Internal Name of the element</param>
    /// <param name="id">Id of the element's row</param>
    /// <exception cref="FogValidationException">
    /// Falls das konfigurierte Verzeichnis nicht existiert.
    /// Falls bei dem Zugriff auf Workspace oder Tabelle ein Fehler auftritt.
    /// </exception>
    public void ShowDifference(string elementName, string id)
    {
      IFogElement element = m_structure[elementName];

      string tableName = element.DBName;

      // Field types keyed by ESRI field name, so a change row's attribute name can be matched to
      // its type; a repeated name keeps the last field's entry.
      Dictionary<string, esriFieldType> fieldNames = new Dictionary<string, esriFieldType>();
      // Only fields with a domain are stored here, so a lookup miss means the value is shown as
      // stored.
      Dictionary<string, IDomain> domains = new Dictionary<string, IDomain>();
      foreach (IDbSetField field in element.Fields)
      {
        fieldNames[field.ESRIName] = field.ESRIFieldType;
        if (field.ESRIDomain != null)
        {
          domains[field.ESRIName] = field.ESRIDomain;
        }
      }

      // Checks
      string basePath =
        ((IHe7SettingsManager)m_structure.Project.SettingsManager).ModelComparisonSettings.ComparisonDatabasePath;
      // A missing path is rejected before Directory.Exists, so an unset setting gets its own
      // message instead of a directory error.
      if (string.IsNullOrEmpty(basePath))
      {
        throw new FogValidationException("Pfad zu Vergleichsdatenbank ist nicht gesetzt");
      }
      if (!Directory.Exists(basePath))
      {
        throw new FogValidationException(Resources.DIRECTORY_DOES_NOT_EXIST, basePath);
      }
      IWorkspace databaseWorkspace = GdbUtils.OpenWorkspaceFromFile(basePath, WorkspaceType.Database);
      if (databaseWorkspace == null)
      {
        throw new FogValidationException(
          string.Format(Resources.ERROR_COULD_NOT_OPEN_WORKSPACE_TEMPLATE, basePath));
      }

      // Changes for every table sit in this single table, told apart by its table-name column.
      ITable table = GdbUtils.OpenDatasetFromWorkspaceAsTable(databaseWorkspace, "Aenderungen");
      if (table == null)
      {
        throw new FogValidationException(
          string.Format(Resources.ERROR_COULD_NOT_OPEN_TABLE_IN_GEODATABASE_TEMPLATE, tableName, basePath));
      }

      // Column indexes are resolved once and reused for every row of the cursor.
      int attributeFieldIndex = table.FindField("Attribut");
      int currentValueFieldIndex = table.FindField("Wert_aktuell");
      int externalValueFieldIndex = table.FindField("Wert_extern");

      // Doubling single quotes keeps a value inside its SQL literal, for example id a'b becomes
      // 'a''b'. A null value concatenates as nothing, giving ''.
      string queryFilterString = "Tabellenname = '" + EscapeSqlLiteral(tableName) + "' AND Name = '" + EscapeSqlLiteral(id) + "'";
      IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, queryFilterString);
      List<AttributeChange> changes = new List<AttributeChange>();

      // Query Tabelle
      using (FOGCursor cursor = FOGCursor.MakeSearchCursor(table, filter, true))
      {
        // The cursor is disposed by the using block once all rows are read.
        foreach (IRow row in cursor.Rows)
        {
          string attributeName = (string)GdbUtils.GetRowValue(row, attributeFieldIndex);
          string currentValue = (string)GdbUtils.GetRowValue(row, currentValueFieldIndex);
          string externalValue = (string)GdbUtils.GetRowValue(row, externalValueFieldIndex);
          // Double fields are tested before domains, so a double field that also has a domain is
          // reformatted as a number and not translated. For example, stored "1.5" is parsed
          // invariantly and shown as "1,5" under a German UI culture.
          if (fieldNames.ContainsKey(attributeName) &&
              fieldNames[attributeName] == esriFieldType.esriFieldTypeDouble)
          {
            if (currentValue != null)
            {
              currentValue = double
                .Parse(currentValue, CultureInfo.InvariantCulture)
                .ToString(CultureInfo.CurrentUICulture);
            }
            if (externalValue != null)
            {
              externalValue = double
                .Parse(externalValue, CultureInfo.InvariantCulture)
                .ToString(CultureInfo.CurrentUICulture);
            }
          }
          else if (domains.ContainsKey(attributeName))
          {
            IDomain domain = domains[attributeName];
            // A missing value is not looked up and stays null; a non-numeric string throws a
            // FormatException.
            string name = currentValue == null ? null : GdbUtils.GetDomainNameByValue(Convert.ToInt32(currentValue), domain);
            // When a code has no domain name the raw stored value is kept.
            if (name != null)
            {
              currentValue = name;
            }
            name = externalValue == null ? null : GdbUtils.GetDomainNameByValue(Convert.ToInt32(externalValue), domain);
            if (name != null)
            {
              externalValue = name;
            }
          }

          // Missing values become a visible placeholder, so the form never receives null.
          if (currentValue == null)
          {
            currentValue = "<null>";
          }
          if (externalValue == null)
          {
            externalValue = "<null>";
          }

          // Mapping
          changes.Add(new AttributeChange
            {
              AttributeName = attributeName,
              CurrentValue = currentValue,
              ExternalValue = externalValue,
              RowId = id,
              TableName = tableName
            });
        }
      }

      // At most one open form is used per project; toShow records whether it had to be created
      // here.
      ShowDifferencesForm diffForm =
        CommonUtils.FindOpenedForms<ShowDifferencesForm>().FirstOrDefault(f => f.Project == m_structure.Project);
      bool toShow = false;
      if (diffForm == null)
      {
        toShow = true;
        diffForm = new ShowDifferencesForm(m_structure.Project);
      }
      // The title combines the resource text, the element's display name and the row id.
      diffForm.Text = Resources.DIFFERENCES + " " + element.DisplayName + " " + id;
      diffForm.ElementName = element.InternalName;
      diffForm.Id = id;
      diffForm.ShowDifferences(changes);

      if (toShow)
      {
        // Only a newly created form is shown, owned by the application window; an existing one
        // already displays the new changes and is just brought to front.
        diffForm.Show(m_appContext.ApplicationWnd);
      }
      else
      {
        diffForm.BringToFront();
      }
    }

    private static string EscapeSqlLiteral(string value)
    {
      return value == null ? null : value.Replace("'", "''");
    }

    #endregion
  }
}
