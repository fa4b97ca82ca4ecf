/*
 * Builds a text report of a model comparison result and shows it in the dialog, computed once in
 * the constructor. First it counts the features in each feature class named with the suffix _new,
 * _omitted or _changed, keyed by table name. Then, for each compared element, it tallies the rows
 * of the changes table per changed attribute. Finally it writes one block per element, in the
 * order of elementsToCompare, indenting with the shifting unit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Framework;

namespace FOG.Project.HystemExtran7.ModelComparison
{
	public partial class FrmShowModelComparisonStatistics : StandardApplicationDialog
	{
		/// <summary>
		/// One level marks a section heading under an element name, and two levels mark a value
		/// line.
		/// </summary>
		private const string shifting = "    ";

		#region Fields

		private IContainer components;

		private RichTextBox txtContent;

		private Button btnClose;

		#endregion Fields

		#region Constructors and Destructors

		public FrmShowModelComparisonStatistics()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The text is filled once, so later changes to the workspace are not shown while the
		/// dialog is open.
		/// </summary>
		public FrmShowModelComparisonStatistics(IWorkspace resultWorkspace, IFogStructure structure, string[] elementsToCompare)
			: this()
		{
			this.txtContent.Text = this.GetStatisticText(resultWorkspace, structure, elementsToCompare);
		}

		#endregion Constructors and Destructors

		#region Methods

		#region Count Text

		private string GetStatisticText(IWorkspace resultWorkspace, IFogStructure structure, string[] elementsToCompare)
		{
			// Loope über die Workspace-Features, um die Counts auszulesen
			Dictionary<string, int> neuCount = new Dictionary<string, int>();
			Dictionary<string, int> gelöschtCount = new Dictionary<string, int>();
			Dictionary<string, int> geändertCount = new Dictionary<string, int>();

			// Features zählen
			foreach (IDataset dataset in GdbUtils.GetDatasetsOfType(resultWorkspace, esriDatasetType.esriDTFeatureClass))
			{
				// Names are split at their last underscore. "T_new" gives table "T" and suffix
				// "_new", and "A_B_new" gives table "A_B" and suffix "_new". Names without an
				// underscore are skipped.
				int lastUnderscore = dataset.Name.LastIndexOf('_');
				var parts = lastUnderscore >= 0
					? new[] { dataset.Name.Substring(0, lastUnderscore), dataset.Name.Substring(lastUnderscore + 1) }
					: new[] { dataset.Name };
				if (parts.Length == 2)
				{
					string tableName = parts[0];

					string addendum = "_" + parts[1];
					// A null filter counts every feature in the class.
					int count = ((IFeatureClass)dataset).FeatureCount(null);

					// Any other suffix, for example "_old", is ignored, and that table gets no
					// count line.
					if (addendum == "_changed")
					{
						geändertCount[tableName] = count;
					}
					else if (addendum == "_new")
					{
						neuCount[tableName] = count;
					}
					else if (addendum == "_omitted")
					{
						gelöschtCount[tableName] = count;
					}
				}
			}

			// Details des geänderten auslesen
			var attributChangeStats = new Dictionary<string, Dictionary<string, int>>();
			ITable changesTable = GdbUtils.OpenDatasetFromWorkspaceAsTable(resultWorkspace, "Aenderungen");
			int fldAttribut = changesTable.FindField("Attribut");

			// Example: three rows for the element's table with Attribut X and one with Y give X: 3
			// and Y: 1.
			foreach (var elementKey in elementsToCompare)
			{
				var element = structure[elementKey];
				var changeCounts = new Dictionary<string, int>();
				// An entry is stored even when no rows match, so the lookup in the output loop
				// always finds one.
				attributChangeStats[element.DBName] = changeCounts;

				string q = FogQueryConstructor.FieldEquals("Tabellenname", element.DBName);
				var qf = GdbUtils.CreateQueryFilter(string.Empty, q);

				using (var searchCursor = FOGCursor.MakeSearchCursor(changesTable, qf, true))
				{
					foreach (IRow row in searchCursor.Rows)
					{
						string attribute = (string)row.Value[fldAttribut];
						if (!changeCounts.ContainsKey(attribute))
						{
							changeCounts[attribute] = 0;
						}

						changeCounts[attribute]++;
					}
				}
			}

			var sb = new StringBuilder();

			foreach (var elementKey in elementsToCompare)
			{
				var element = structure[elementKey];
				var changeDict = attributChangeStats[element.DBName];
				var orderedChangeDict = this.GetSortedAttributeCounts(changeDict);

				sb.AppendLine(element.DisplayName);
				sb.AppendLine(shifting + Resources.COUNT);
				// A count line appears only when the matching feature class exists. An existing
				// class with no features prints 0.
				if (neuCount.ContainsKey(element.DBName))
				{
					sb.AppendLine($"{shifting}{shifting}{Resources.NEW}: {neuCount[element.DBName]}");
				}

				if (gelöschtCount.ContainsKey(element.DBName))
				{
					sb.AppendLine($"{shifting}{shifting}{Resources.OMITTED}: {gelöschtCount[element.DBName]}");
				}

				if (geändertCount.ContainsKey(element.DBName))
				{
					sb.AppendLine($"{shifting}{shifting}{Resources.CHANGED}: {geändertCount[element.DBName]}");
				}

				// Elements without rows in the changes table get no attribute section.
				if (orderedChangeDict.Count > 0)
				{
					sb.AppendLine(shifting + Resources.ATTRIBUTES);
					foreach (var vals in orderedChangeDict)
					{
						sb.AppendLine($"{shifting}{shifting}{vals.AttributeName}: {vals.Count}");
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Copies the tallies into a list and sorts it ascending by count, so X: 3 and Y: 1 come
		/// out as Y then X. The order of equal counts is not fixed.
		/// </summary>
		private List<AttributeChangeCount> GetSortedAttributeCounts(Dictionary<string, int> changeDictionary)
		{
			var ret = new List<AttributeChangeCount>();
			foreach (var kvPair in changeDictionary)
			{
				ret.Add(new AttributeChangeCount { AttributeName = kvPair.Key, Count = kvPair.Value });
			}
			//Sort
			ret.Sort();

			return ret;
		}

		#endregion Count Text

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Methods

		/// <summary>
		/// Instances compare by Count alone. The attribute name plays no part in the order.
		/// </summary>
		private class AttributeChangeCount : IComparable
		{
			#region Public Methods and Operators

			#region IComparable

			/// <summary>
			/// Vergleich auf dem Änderungsattribut
			/// </summary>
			/// <param name="obj"></param>
			/// <returns></returns>
			public int CompareTo(object obj)
			{
				return this.Count.CompareTo(((AttributeChangeCount)obj).Count);
			}

			#endregion IComparable

			#endregion Public Methods and Operators

			#region Public Properties

			public string AttributeName { get; set; }

			public int Count { get; set; }

			#endregion Public Properties
		}
	}
}
