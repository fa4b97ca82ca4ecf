using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
	/// <summary>
	/// Reads the KOSTRA grid cells of an XML file into a model. Each element named Kostra is one
	/// cell; its attributes or child elements carry the values under the names of the cell's
	/// properties (Name, Zeile, Spalte, Typ, Jahresabschnitt, T1D15min, ...), numbers in invariant
	/// culture. A cell of a name already in the model replaces it.
	/// </summary>
	public class ImportKostraXml
	{
		private readonly EvdaniaSystem system;

		public ImportKostraXml(EvdaniaSystem system)
		{
			this.system = system;
		}

		/// <summary>
		/// Icon of the file dialog's owner window.
		/// </summary>
		public Icon Icon { get; set; }

		/// <summary>
		/// Asks for the file and reads it; false when the user cancels or the file holds no cell.
		/// </summary>
		public bool ReadKostraFile()
		{
			using (var dialog = new OpenFileDialog { Filter = "KOSTRA (*.xml)|*.xml", CheckFileExists = true })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return false;
				}
				return Lesen(dialog.FileName);
			}
		}

		private bool Lesen(string path)
		{
			var zellen = XDocument.Load(path).Descendants()
				.Where(e => e.Name.LocalName == "Kostra")
				.Select(ZelleLesen)
				.ToList();
			foreach (KostraDO zelle in zellen)
			{
				foreach (KostraDO alt in system.GetList<KostraDO>(k => k.Name == zelle.Name))
				{
					system.Delete(alt);
				}
				system.Add(zelle);
			}
			return zellen.Count > 0;
		}

		private static KostraDO ZelleLesen(XElement element)
		{
			var zelle = new KostraDO();
			foreach (PropertyInfo property in typeof(KostraDO).GetProperties().Where(p => p.CanWrite))
			{
				string text = (string)element.Attribute(property.Name) ?? (string)element.Element(element.Name.Namespace + property.Name);
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				Type typ = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				if (typ == typeof(string))
				{
					property.SetValue(zelle, text, null);
				}
				else if (typ.IsEnum)
				{
					property.SetValue(zelle, Enum.Parse(typ, text, true), null);
				}
				else if (typ == typeof(int) || typ == typeof(double))
				{
					property.SetValue(zelle, Convert.ChangeType(text, typ, CultureInfo.InvariantCulture), null);
				}
			}
			return zelle;
		}
	}
}
