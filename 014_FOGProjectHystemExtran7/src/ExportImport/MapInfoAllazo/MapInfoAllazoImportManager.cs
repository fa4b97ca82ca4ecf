/*
 * Runs a complete ALLAZO import into a project structure. Import picks the four .DAT files by name
 * prefix. PrepareImport copies each to a temporary .DBF and creates a typed importer for it. The
 * importers fill one native object model, which also receives the special profiles from a separate
 * file. Manholes without coordinates are shifted, and the model is written into the geodatabase
 * inside an edit operation. The model spatial index is dropped before writing and rebuilt
 * afterwards. Finally, a metadata file geodatabase is created in the project folder, with one
 * layer per file under an "ALLAZO" group, and collected warnings are shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.ExportImport;
using FOG.Project.Services;
using FOG.Project.Structure;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	/// <summary>
	/// Drives a ALLAZO import into the project's structure: finds the four .DAT files, imports
	/// them, shifts manholes without coordinates, then adds metadata layers under a "ALLAZO"
	/// group.
	/// </summary>
	public class MapInfoAllazoImportManager
	{
		/// <summary>
		/// The metadata geodatabase is created under the project path when an import finishes.
		/// </summary>
		public const string MetaDataGeodatabaseName = "AllazoMetadata.gdb";

		readonly IFogStructure m_structure;

		public MapInfoAllazoImportManager(IFogStructure structure)
		{
			m_structure = structure;
			m_appContext = new ApplicationContext(m_structure.Application);
			// The application document must be an ArcMap IMxDocument; its focus map supplies the
			// map context used for group layers.
			IMap focusMap = ((IMxDocument) structure.Application.Document).FocusMap;
			m_mapContext = m_appContext.GetMapContext(focusMap);
		}

		#region Importieren

		/// <summary>
		/// importiert die ALLAZO-Daten zu dem Modell
		/// </summary>
		/// <param name="directoryPath">das Verzeichnis, in dem die Daten liegen (v_schacht*.DAT, f_schacht*.DAT, etc.)</param>
		public void Import(string directoryPath, string specialProfileIdbfPath)
		{
			string manholeFilename = null;
			string ficticiousManholeFilename = null;
			string manholeStructureFilename = null;
			string pipeFilename = null;

			var directory = new DirectoryInfo(directoryPath);
			// Files are matched by a case-sensitive name prefix. If several files share a prefix,
			// the last one enumerated wins. A kind with no file stays null and makes the private
			// Import throw ArgumentNullException.
			var fileInfos = directory.GetFiles("*.DAT");
			foreach (FileInfo fileInfo in fileInfos)
			{
				if (fileInfo.Name.StartsWith("f_schacht"))
				{
					ficticiousManholeFilename = fileInfo.FullName;
				}
				else if (fileInfo.Name.StartsWith("v_schacht"))
				{
					manholeFilename = fileInfo.FullName;
				}
				else if (fileInfo.Name.StartsWith("sonderbauwerk"))
				{
					manholeStructureFilename = fileInfo.FullName;
				}
				else if (fileInfo.Name.StartsWith("haltung"))
				{
					pipeFilename = fileInfo.FullName;
				}
			}

			// Zooming and the warning dialog follow only a successful import, and warnings appear
			// after the map extent is updated.
			var messages = Import(specialProfileIdbfPath, manholeFilename, ficticiousManholeFilename, manholeStructureFilename, pipeFilename);
			ZoomToManholeLayerExtent();
			ShowWarningMessages(messages);
		}

		private IFogSimpleMessages Import(string specialProfileIdbfPath, string manholeFileName, string ficticiousManholeFileName, string manholeStructureFileName, string pipeFileName)
		{
			if (manholeFileName == null) throw new ArgumentNullException("manholeFileName");
			if (ficticiousManholeFileName == null) throw new ArgumentNullException("ficticiousManholeFileName");
			if (manholeStructureFileName == null) throw new ArgumentNullException("manholeStructureFileName");
			if (pipeFileName == null) throw new ArgumentNullException("pipeFileName");

			// The same options choose which feature classes get their spatial index dropped and
			// drive the final native-model import.
			var importOptions = new ImportFromHe7NativeOptions {ImportMode = He7NativeImportExportMode.All};
			importOptions.AddSpecialCrossSectionsSection();
			importOptions.AddStreetsSection();
			importOptions.AddManholeSection();
			importOptions.AddPipeSection();
			importOptions.AddConnectionPointSection();
			importOptions.AddOutletSection();
			importOptions.AddGroupSection();

			IList<IFeatureClass> featureClassesToImportInto = GetFeatureClassesToImportInto(importOptions);

			var indexOptimizer = new FogSpatialIndexOptimizer();
			// The spatial index is dropped so that bulk writes skip index maintenance; the finally
			// block rebuilds it even when the import fails.
			indexOptimizer.DropModelSpatialIndex(m_structure, featureClassesToImportInto);

			var messages = new FogSimpleMessages();

			using(IFogProgressBar progress = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
			{
				// The four weights cover, in order, the four CreateShareCoverer calls below:
				// loading special profiles, adding rows, importing the native model and updating
				// the spatial index.
				progress.PrepareWeightedTaskSharing(5, 65, 25, 5);

				MapInfoAllazoImporter importer = null, importer2 = null, importer3 = null, importer4 = null;
				try
				{
					// Each PrepareImport makes a temporary .DBF copy; the finally block deletes
					// every copy that was created, even after a failure.
					importer = PrepareImport<AllazoRealManholeImporter>(manholeFileName, "v_schach");
					importer2 = PrepareImport<AllazoFicticiousManholeImporter>(ficticiousManholeFileName, "f_schach");
					importer3 = PrepareImport<AllazoSonderbauwerkImporter>(manholeStructureFileName, "sonderba");
					importer4 = PrepareImport<AllazoPipeImporter>(pipeFileName, "haltung");

					using(IHe7NativeObjectModel nativeObjectModel = new He7NativeObjectModel())
					{
						using (var cover = progress.CreateShareCoverer())
						{
							using (IHe7NativeObjectModel profileObjectModel = new He7NativeObjectModel())
							{
								// Special profiles are loaded into a separate model, and only the
								// SonderprofilDO objects are copied into the model that receives
								// the table rows.
								profileObjectModel.Load(specialProfileIdbfPath, cover);

								foreach (SonderprofilDO profile in profileObjectModel.GetList<SonderprofilDO>())
								{
									nativeObjectModel.NativeObjectModel.Add(profile);
								}
							}
						}
						using (IFogProgressBar progressBar = progress.CreateShareCoverer())
						{
							// The bar's total is the sum of rows in all four files, so it advances
							// through the four importers in sequence.
							int sum = importer.RowCount + importer2.RowCount + importer3.RowCount + importer4.RowCount;
							progressBar.Initialize("ALLAZO Import", sum);

							// A single name logger is shared by all four importers.
							var nameLogger = new UniqueNameLogger();
							importer.ProgressBar = progressBar;
							// Rows are added in a fixed order: real manholes, fictitious manholes,
							// special structures, then pipes.
							messages.AddMessages(importer.AddDataToEvdaniaSystem(nativeObjectModel.NativeObjectModel, nameLogger));
							importer2.ProgressBar = progressBar;
							messages.AddMessages(importer2.AddDataToEvdaniaSystem(nativeObjectModel.NativeObjectModel, nameLogger));
							importer3.ProgressBar = progressBar;
							messages.AddMessages(importer3.AddDataToEvdaniaSystem(nativeObjectModel.NativeObjectModel, nameLogger));
							importer4.ProgressBar = progressBar;
							messages.AddMessages(importer4.AddDataToEvdaniaSystem(nativeObjectModel.NativeObjectModel, nameLogger));
							// The shift runs after all four importers, so the minimum coordinates
							// include every node they added.
							ShiftManholesWithoutCoordinatesToLowerLeftCorner(nativeObjectModel.NativeObjectModel);
						}

						using (IFogProgressBar progressBar = progress.CreateShareCoverer())
						{
							ImportFromHe7NativeObjectModel(nativeObjectModel, importOptions, "mapinfo import", progressBar);
						}
					}
				}
				finally
				{
					if (importer2 != null)
					{
						FileSystemContext.Default.DeleteFile(importer2.Filename);
					}
					if (importer != null)
					{
						FileSystemContext.Default.DeleteFile(importer.Filename);
					}
					if (importer3 != null)
					{
						FileSystemContext.Default.DeleteFile(importer3.Filename);
					}
					if (importer4 != null)
					{
						FileSystemContext.Default.DeleteFile(importer4.Filename);
					}

					using (IFogProgressBar progressBar = progress.CreateShareCoverer())
					{
						indexOptimizer.ProgressBar = progressBar;
						indexOptimizer.UpdateModelSpatialIndex2(m_structure, featureClassesToImportInto);
					}
				}

				// This step is reached only if the try block completed without throwing. Every
				// metadata feature class uses the spatial reference of the Manhole element.
				var metaDataWorkspace = GdbUtils.CreateWorkspace(Path.Combine(m_structure.Project.ProjectPath, MetaDataGeodatabaseName), WorkspaceType.FileGdb);

				ISpatialReference sr = ((IFogDbContext<IFogElement>)m_structure)["Manhole"].ESRISpatialReference;
				var pointFeatureClass = importer2.CreateMetaDataFeatureClass(metaDataWorkspace, sr);
				var connectionPointFeatureClass = importer.CreateMetaDataFeatureClass(metaDataWorkspace, sr);
				var specialFeatureClass = importer3.CreateMetaDataFeatureClass(metaDataWorkspace, sr);
				var lineFeatureClass = importer4.CreateMetaDataFeatureClass(metaDataWorkspace, sr);
				// An existing "ALLAZO" group is reused, so repeated imports do not add a second
				// group.
				IGroupLayer mapinfoGroup = AddLayerGroupToViewIfNotExists("ALLAZO");

				CreateFeatureLayer(((IDataset)connectionPointFeatureClass).Name, connectionPointFeatureClass, mapinfoGroup, messages);
				CreateFeatureLayer(((IDataset)pointFeatureClass).Name, pointFeatureClass, mapinfoGroup, messages);
				CreateFeatureLayer(((IDataset)specialFeatureClass).Name, specialFeatureClass, mapinfoGroup, messages);
				CreateFeatureLayer(((IDataset)lineFeatureClass).Name, lineFeatureClass, mapinfoGroup, messages);
			}
			return messages;
		}

		private MapInfoAllazoImporter PrepareImport<T>(string filename, string dbfFileName) where T : MapInfoAllazoImporter
		{
			// The .TAB file is expected next to the .DAT file with the same base name.
			string tabFile = Path.ChangeExtension(filename, ".TAB");

			// The copy goes to a fixed name in the temp folder and overwrites any earlier copy.
			// For example, "v_schach" becomes <temp>\v_schach.DBF.
			string temp = Path.Combine(Path.GetTempPath(), dbfFileName + ".DBF");
			FileSystemContext.Default.CopyOrOverwriteFile(filename, temp);
			// T must have a public constructor that takes the temporary .DBF path and the .TAB
			// path.
			var importer = (MapInfoAllazoImporter)Activator.CreateInstance(typeof(T), temp, tabFile);
			importer?.Initialize();
			return importer;
		}
		
		private void ImportFromHe7NativeObjectModel(IHe7NativeObjectModel nativeModel,
			ImportFromHe7NativeOptions options, string editDescription,
			IFogProgressBar progressBar)
		{
			// Errors in the import are caught here and shown to the user, not rethrown.
			// Cancellation produces an info message; any other exception produces an error dialog.
			// In both cases editing is aborted, and the caller continues afterwards.
			IFogWorkspaceEditingOperation editOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
			editOperation.StartEditing();
			try
			{
				var manager = new ImportFromHe7NativeManager(m_structure.Project) { ProgressDialog = progressBar };
				manager.ImportFromHeNativeModel(nativeModel, options);
			}
			catch (OperationAbortedException)
			{
				m_appContext.ShowInfoMessage(Common.Properties.Resources.USER_CANCELED);
				editOperation.AbortEditing();
			}
			catch (Exception exception)
			{
				m_appContext.ShowUnknownErrorMessage(exception);
				editOperation.AbortEditing();
			}

			editOperation.StopEditing(editDescription);
		}

		private IList<IFeatureClass> GetFeatureClassesToImportInto(ImportFromHe7NativeOptions importOptions)
		{
			var result = new List<IFeatureClass>();

			using(IHe7NativeImportContext context = new He7NativeImportContext { ImportOptions = importOptions })
			{
				List<IHe7NativeSectionImporter> importers = CollectImporters(context);
				// Section importers without a target element or feature class add nothing to the
				// list.
				result.AddRange(importers.Where(importer => importer.ElementToImportInto != null && importer.ElementToImportInto.ESRIFeatureClass != null).Select(importer => importer.ElementToImportInto.ESRIFeatureClass));
			}
			// ConnectionLine is added explicitly, next to the classes that come from the enabled
			// sections.
			result.Add(((IFogDbContext<IFogElement>)m_structure)["ConnectionLine"].ESRIFeatureClass);

			return result;
		}

		private List<IHe7NativeSectionImporter> CollectImporters(IHe7NativeImportContext context)
		{
			var importers = new List<IHe7NativeSectionImporter>();

			foreach(IHeConvertSectionOptions options in context.EnabledConverterOptions)
			{
				// Each converter type must have a constructor that takes the structure; it is
				// created only to learn which feature class it writes to.
				var importer = (IHe7NativeSectionImporter)Activator.CreateInstance(options.SectionConverterType, m_structure);
				importer.Context = context;
				importers.Add(importer);
				importer.Options = options;
			}

			return importers;
		}

		#endregion

		#region Importe nachbearbeiten

		private void ZoomToManholeLayerExtent()
		{
			IEnvelope envelope = GdbUtils.GetCommonEnvelope(((IFogDbContext<IFogElement>)m_structure)["Manhole"].ESRIFeatureClass);
			// The common envelope of all manholes is projected into the focus map's spatial
			// reference before the extent is set.
			envelope.Project(m_appContext.FocusMap.SpatialReference);
			m_appContext.DefaultMapContext.SetMapExtent(envelope, 5);
			m_appContext.DefaultMapContext.Refresh();
		}
		
		#region Fehlermeldungen

		private void ShowWarningMessages(IFogSimpleMessages messages)
		{
			// The dialog is shown only when at least one warning was collected.
			if (messages.Count == 0)
				return;

			using (var form = new DetailedWarningForm
			{
				Buttons = MessageBoxButtons.OK
			})
			{
				form.Width += 100;
				form.Warnings = messages.ToList();
				form.ShowDialog(m_structure.Project.OwnerHWnd);
			}
		}

		#endregion

		#endregion

		private IGroupLayer AddLayerGroupToViewIfNotExists(string layerName)
		{
			IGroupLayer groupLayer = m_mapContext.FindGroupLayer(layerName);
			if (groupLayer == null)
			{
				groupLayer = CartoUtils.CreateGroupLayer(layerName, true, true);
				m_mapContext.Map.AddLayer(groupLayer);
			}
			return groupLayer;
		}

		private void CreateFeatureLayer(string name, IFeatureClass featureClass, IGroupLayer groupLayer, IFogSimpleMessages messages)
		{
			try
			{
				IFeatureLayer layer = CartoUtils.CreateFeatureLayer(name, featureClass);
				groupLayer.Add(layer);
				groupLayer.Expanded = true;
				IMxDocument document = (IMxDocument) m_structure.Application.Document;
				document.UpdateContents();
				document.ActivatedView.Refresh();
			}
			catch (Exception)
			{
				// A layer that fails to load is reported as a warning and does not stop the
				// remaining layers.
				messages.Add("Fehler beim Laden des Layers " + name);
			}
		}

		/// <summary>
		/// Fills missing coordinates with the smallest X and smallest Y found among the nodes. The
		/// two axes are handled independently. For example, nodes (10,20), (5,–) and (–,–) give
		/// minX 5 and minY 20, so the last two both become (5,20).
		/// </summary>
		private void ShiftManholesWithoutCoordinatesToLowerLeftCorner(EvdaniaSystem evdaniaSystem)
		{
			List<KnotenDO> nodes = evdaniaSystem.GetList<KnotenDO>();
			double minX = double.MaxValue;
			double minY = double.MaxValue;

			foreach (KnotenDO node in nodes)
			{
				if (node.XKoordinate.HasValue)
					minX = Math.Min(minX, node.XKoordinate.Value);
				if (node.YKoordinate.HasValue)
					minY = Math.Min(minY, node.YKoordinate.Value);
			}

			foreach (KnotenDO node in nodes)
			{
				if (!node.XKoordinate.HasValue)
					node.XKoordinate = minX;
				if (!node.YKoordinate.HasValue)
					node.YKoordinate = minY;
			}
		}

		private readonly ApplicationContext m_appContext;
		private readonly MapContext m_mapContext;
	}
}
