/*
 * Builds an He7 native object model from the project and saves it to a database file.
 * MakeHeNativeObjectModel creates one section exporter per section option, opens or creates the
 * model, and lets each exporter fill it. It then switches the model's checks back on and runs
 * clean-up passes that patch zero values, drop dangling group assignments and empty groups, and
 * fill derived fields. Export wraps this: it decides whether the target file is replaced, then
 * saves, and it deletes a file it created if anything throws. Every later step and the save read
 * the model through the ObjectModel property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Validation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
	/// <summary>
	/// Subclasses can change how the model is opened or created, and whether a database file is
	/// created, through the virtual members below.
	/// </summary>
	internal class ExportToHe7NativeManager
	{
		private readonly IFogProject m_project;

		/// <summary>
		/// Factory codes on the left are swapped for the codes on the right before the EPSG lookup;
		/// for example, factory code 31492 is looked up as 31466. Codes not listed are used
		/// unchanged.
		/// </summary>
		private readonly Dictionary<int, int> m_esriToEpsgMapping = new Dictionary<int, int>
		{
			{31491, 5520},
			{31492, 31466},
			{31493, 31467},
			{31494, 31468},
			{31495, 31469},
			{102329, 4647},
			{102360, 5650}
		};

		public IFogProgressBar ProgressDialog { get; set; }

		public IHe7NativeObjectModel ObjectModel { get; set; }

		/// <summary>
		/// When false, Export still deletes a file that is to be replaced but does not call
		/// ObjectModel.New, so Save works on whatever target the model already has.
		/// </summary>
		protected virtual bool CanCreateDatabase => true;

		public ExportToHe7NativeManager(IFogProject project)
		{
			m_project = project;
		}

		public IFogMessages Export(string filePath, ExportToHe7NativeOptions exportOptions, IHe7SpecialExportOptions specialExportOptions)
		{
			// Captured before anything runs, so the catch block removes only a file that this call
			// created.
			bool fileExistedBefore = FileSystemContext.Default.FileExists(filePath);
			try
			{
				IFogMessages result = MakeHeNativeObjectModel(filePath, exportOptions, specialExportOptions);
				// This is checked after the model is built in memory, so an existing file is
				// deleted only once every section has exported without throwing.
				if (TargetDatasetMustBeRecreated(filePath, exportOptions.ExportMode))
				{
					if (File.Exists(filePath))
					{
						FileSystemContext.Default.DeleteFile(filePath);
					}
					if (CanCreateDatabase)
					{
						ObjectModel.New(filePath);
					}
				}
				ObjectModel.Save();
				return result;
			}
			catch (Exception)
			{
				if (!fileExistedBefore)
				{
					FileSystemContext.Default.DeleteFile(filePath);
				}
				throw;
			}
		}

		public IFogMessages MakeHeNativeObjectModel(string filePath, ExportToHe7NativeOptions exportOptions, IHe7SpecialExportOptions specialExportOptions)
		{
			IFogProgressBar fogProgressBar = ProgressDialog ?? new DummyProgressBar();
			// Three weights, matching the three share coverers opened below in the same order:
			// preparation, opening and export.
			fogProgressBar.PrepareWeightedTaskSharing(1, 5, 20);
			IFogMessages fogMessages = new FogMessages();
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			bool newModel;
			List<MetagruppenzuordnungDO> metagruppenzuordnungen;
			using (IQueryFilterPool fogQueryFilterPool = new FogQueryFilterPool())
			{
				int progressStepsRequired = 0;
				List<IHe7NativeSectionExporter> sectionExporters = new List<IHe7NativeSectionExporter>();
				// A single filter pool and a single unique-ID collector are shared by all
				// exporters, so IDs handed out by one section are seen by the next.
				IFogUniqueIdCollector fogUniqueIdCollector = m_project.Structure.NamingPolitics.CreateUniqueIdCollector();
				using (IFogProgressBar preparationProgress = fogProgressBar.CreateShareCoverer())
				{
					preparationProgress.Initialize(Resources.PREPARING_EXPORT_TO_HE7_NATIVE, exportOptions.SectionOptionsCollection.Count());
					foreach (IHeConvertSectionOptions sectionOptions in exportOptions.SectionOptionsCollection)
					{
						// The option's type must have a constructor that accepts the project and
						// must implement IHe7NativeSectionExporter; otherwise the creation or the
						// cast throws.
						IHe7NativeSectionExporter heNativeSectionExporter = (IHe7NativeSectionExporter)Activator.CreateInstance(sectionOptions.SectionConverterType, m_project);
						heNativeSectionExporter.SetFilterPool(fogQueryFilterPool);
						heNativeSectionExporter.SetUniqueIdCollector(fogUniqueIdCollector);
						sectionExporters.Add(heNativeSectionExporter);
						heNativeSectionExporter.ExportMode = exportOptions.ExportMode;
						heNativeSectionExporter.Options = sectionOptions;
						heNativeSectionExporter.SpecialExportOptions = specialExportOptions;
						// The summed estimates set the step count of the export share below.
						progressStepsRequired += heNativeSectionExporter.EstimateProgressStepsRequired();
						preparationProgress.Step();
					}
				}
				using (IFogProgressBar openingProgress = fogProgressBar.CreateShareCoverer())
				{
					openingProgress.Initialize(Resources.OPENING_HE_MODEL, 1.0);
					ObjectModel = GetObjectModel(filePath, exportOptions, out newModel);
					if (newModel)
					{
						// Only a newly created model gets a coordinate system. A model with no
						// authority code (zero or less) is left without one.
						ProjectionInfo projectionInfo = TryGetProjectionInfo();
						if (projectionInfo != null && projectionInfo.AuthorityCode > 0)
						{
							((ExtranSystem)ObjectModel.NativeObjectModel).Koordinatenbezugssystem = projectionInfo;
						}
					}
					// Rename checks, reference setting and validation stay off while the exporters
					// fill the model. They are switched back on below, before the clean-up passes.
					ObjectModel.DoRenameCheck = false;
					ObjectModel.SetReferences = false;
					ObjectModel.DoValidation = false;
					openingProgress.Step();
				}
				using (IFogProgressBar exportProgress = fogProgressBar.CreateShareCoverer())
				{
					exportProgress.Initialize(string.Empty, progressStepsRequired);
					foreach (IHe7NativeSectionExporter currentExporter in sectionExporters)
					{
						currentExporter.ProgressDialog = exportProgress;
						exportProgress.Message = currentExporter.Name + " ...";
						// Each string an exporter returns becomes one warning in the result.
						foreach (string item in currentExporter.Export(ObjectModel))
						{
							fogMessages.Add(new FogMessage
							{
								MessageType = FogMessageType.Warning,
								Text = item
							});
						}
						exportProgress.Step();
					}
				}
			}
			stopwatch.Stop();
			fogProgressBar.Message = Resources.SAVING_RESULTS_TO_HE7_NATIVE_DATABASE;
			ObjectModel.DoRenameCheck = true;
			ObjectModel.SetReferences = true;
			ObjectModel.DoValidation = true;
			foreach (RohrDO rohr in ObjectModel.NativeObjectModel.GetList<RohrDO>())
			{
				HaltungHystemDO haltungHystem = rohr.GetHaltungHystem();
				if (haltungHystem != null)
				{
					// A zero cs or cw value becomes 1.0; for example, csWert 0.0 is stored as 1.0,
					// while 0.5 stays 0.5.
					if (haltungHystem.csWert == 0.0)
					{
						haltungHystem.csWert = 1.0;
					}
					if (haltungHystem.cwWert == 0.0)
					{
						haltungHystem.cwWert = 1.0;
					}
				}
			}
			ObjectModel.NativeObjectModel.CheckAllReferences();
			// Only edges with no geometry are rebuilt.
			foreach (KanteDO kante in ObjectModel.NativeObjectModel.GetList((KanteDO k) => k.Geometry == null))
			{
				kante.UpdateGeometry();
			}
			FillCalculatedFields();
			metagruppenzuordnungen = ObjectModel.NativeObjectModel.GetList<MetagruppenzuordnungDO>();
			// Metagroup assignments without a group reference are removed.
			for (int i = 0; i < metagruppenzuordnungen.Count; i++)
			{
				if (metagruppenzuordnungen[i].GruppeRef == null)
				{
					ObjectModel.NativeObjectModel.Delete(metagruppenzuordnungen[i]);
				}
			}
			foreach (GruppenzuordnungDO gruppenzuordnung in ObjectModel.NativeObjectModel.GetList<GruppenzuordnungDO>())
			{
				// Every assignment's element reference is checked first, so the delete below
				// removes those whose reference ends up null.
				gruppenzuordnung.CheckElementRef();
			}
			ObjectModel.NativeObjectModel.DeleteAll((GruppenzuordnungDO gz) => gz.ElementRef == null);
			foreach (MetagruppeDO metagruppe in ObjectModel.NativeObjectModel.GetList<MetagruppeDO>())
			{
				metagruppe.UpdateGruppeName();
			}
			foreach (GruppeDO gruppe in ObjectModel.NativeObjectModel.GetList<GruppeDO>())
			{
				gruppe.SyncMetagruppe();
			}
			// Metagroups are filtered before groups because their condition reads the element
			// count through m.Gruppe.
			ObjectModel.NativeObjectModel.DeleteAll((MetagruppeDO m) => m.Gruppe.AnzahlElems == 0);
			ObjectModel.NativeObjectModel.DeleteAll((GruppeDO g) => g.AnzahlElems == 0);
			// Project name, comment and time zone are written only into a new model; an existing
			// database keeps its values. An empty time zone ID is not written.
			if (newModel)
			{
				ObjectModel.NativeObjectModel.Projektbezeichnung = m_project.Metadata.ModelName;
				(ObjectModel.NativeObjectModel as ExtranSystem)?.SetVariable("Kommentar", m_project.Metadata.Description);
				if (!string.IsNullOrEmpty(m_project.Metadata.TimeZoneId))
				{
					(ObjectModel.NativeObjectModel as ExtranSystem)?.SetVariable("Zeitbezugssystem", m_project.Metadata.TimeZoneId);
				}
			}
			return fogMessages;
		}

		private ProjectionInfo TryGetProjectionInfo()
		{
			// The Manhole element's spatial reference is used if it is projected; otherwise the
			// project's calculation spatial reference is used.
			IProjectedCoordinateSystem projectedCoordinateSystem = m_project.Structure["Manhole"].ESRISpatialReference as IProjectedCoordinateSystem ?? m_project.Structure.CalculationSpatialReference as IProjectedCoordinateSystem;
			if (projectedCoordinateSystem != null)
			{
				int epsgCode = projectedCoordinateSystem.FactoryCode;
				if (m_esriToEpsgMapping.ContainsKey(epsgCode))
				{
					epsgCode = m_esriToEpsgMapping[epsgCode];
				}
				try
				{
					// If the EPSG lookup throws, the code falls back to exporting the coordinate
					// system as a PRJ text file and parsing that text.
					return ProjectionInfo.FromEpsgCode(epsgCode);
				}
				catch (Exception)
				{
				}
				try
				{
					string tempFileName = Path.GetTempFileName();
					new SpatialReferenceEnvironmentClass().ExportESRISpatialReferenceToPRJFile(tempFileName, projectedCoordinateSystem);
					return ProjectionInfo.FromEsriString(File.ReadAllText(tempFileName));
				}
				catch (Exception)
				{
					// Returns null if both attempts fail or no projected coordinate system is
					// found; the caller then leaves the model's coordinate system unset.
					return null;
				}
			}
			return null;
		}

		private void FillCalculatedFields()
		{
			// In these loops, each object's calculation is wrapped on its own, so a failure is
			// traced and the next object is still processed.
			foreach (AussengebietDO aussengebiet in ObjectModel.NativeObjectModel.GetList<AussengebietDO>())
			{
				try
				{
					aussengebiet.CalcPosition(false);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			foreach (EinzeleinleiterDO einzeleinleiter in ObjectModel.NativeObjectModel.GetList<EinzeleinleiterDO>())
			{
				try
				{
					einzeleinleiter.BerechneZuflussModell();
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			ExtranSimulationManager extranSimulationManager = new ExtranSimulationManager();
			foreach (RohrDO rohr in ObjectModel.NativeObjectModel.GetList<RohrDO>())
			{
				try
				{
					rohr.KonstanterZufluss = rohr.GetKonstantenZufluss();
					extranSimulationManager.CheckRohr(rohr);
					// A NaN hydraulic radius is stored as 0.0.
					if (double.IsNaN(rohr.HydraulischerRadius))
					{
						rohr.HydraulischerRadius = 0.0;
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			foreach (SpeicherbauwerkDO speicherbauwerk in ObjectModel.NativeObjectModel.GetList<SpeicherbauwerkDO>())
			{
				try
				{
					VersickerungselementDO versickerungselementDO = speicherbauwerk as VersickerungselementDO;
					SpeicherschachtDO speicherschachtDO = speicherbauwerk as SpeicherschachtDO;
					// Infiltration troughs and stationary storage shafts are filled from the
					// bottom, so their full height starts at the invert (Sohlhoehe). All other
					// storage structures use the ground level.
					bool startsFromBottom = (versickerungselementDO != null && versickerungselementDO.Typ == EVersickerungselement.MuldenVersickerung) || (speicherschachtDO != null && speicherschachtDO.Typ == ESpeicherschacht.Stationaer);
					double fullHeight = startsFromBottom ? speicherbauwerk.Sohlhoehe : speicherbauwerk.Gelaendehoehe;
					// For bottom-filled structures the full height is raised to reach the top of
					// the table. For example, Sohlhoehe 100 and a last table key of 3 give 103.
					// Depth passed to the volume call is then 3; with ground level 105 and no
					// raise it would be 5.
					if (startsFromBottom && speicherbauwerk.Tabelle != null && speicherbauwerk.Tabelle.Count > 0 && fullHeight < speicherbauwerk.Tabelle.Last().Key + speicherbauwerk.Sohlhoehe)
					{
						fullHeight = speicherbauwerk.Tabelle.Last().Key + speicherbauwerk.Sohlhoehe;
					}
					speicherbauwerk.VolumenVollfuellung = extranSimulationManager.SpeicherschachtGetVolume(speicherbauwerk, fullHeight - speicherbauwerk.Sohlhoehe);
					speicherbauwerk.HoeheVollfuellung = fullHeight;
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			foreach (RegenwasserbehandlungDO regenwasserbehandlung in ObjectModel.NativeObjectModel.GetList((RegenwasserbehandlungDO r) => r.Typ == ERegenwasserbehandlungTyp.EinfacherPumpenschacht))
			{
				// The throttle rate is the larger of the minimum and area times maximum discharge
				// rate, with null discharge counted as 0. For example, minimum 2, area 0.5 and
				// rate 10 give 5; with a null rate the result is 2.
				regenwasserbehandlung.Drosselleistung = Math.Max(regenwasserbehandlung.MinDrosselleistung, regenwasserbehandlung.AngeschlFlaeche * regenwasserbehandlung.MaxAbflussspende.GetValueOrDefault());
			}
			foreach (RegenrasterDO regenraster in ObjectModel.NativeObjectModel.GetList<RegenrasterDO>())
			{
				regenraster.GetRepositoryInfo(null, null, forceRecalculation: true);
			}
			foreach (NotizDO notiz in ObjectModel.NativeObjectModel.GetList<NotizDO>())
			{
				notiz.ElementtypDisplay = notiz.ElementRef?.GetDisplayName();
			}
			// Allowed frequencies are copied from the risk class named on the node; if no class
			// has that name, both frequencies are cleared.
			foreach (KnotenDO knoten in from k in ObjectModel.NativeObjectModel.GetList<KnotenDO>()
				where k is ISchachtLangzeitExt
				select k)
			{
				ISchachtLangzeitExt schachtLangzeitExt = knoten as ISchachtLangzeitExt;
				RisikoklasseDO risikoklasse = ObjectModel.NativeObjectModel.GetByName<RisikoklasseDO>(schachtLangzeitExt.SchachtLangzeitExt_Risikoklasse);
				if (risikoklasse != null)
				{
					schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = risikoklasse.UeberflutHaeufigkeit;
					schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = risikoklasse.UeberstauHaeufigkeit;
				}
				else
				{
					schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = null;
					schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = null;
				}
			}
			try
			{
				new NetzStatistik().CreateFromData(ObjectModel.NativeObjectModel, null);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Turns each validation error of the model into a message carrying the error's own type.
		/// </summary>
		private void ValidateModel(IFogMessages messageList)
		{
			List<IHe7NativeObjectModelValidationError> errors = ObjectModel.Validate().ToList();
			if (errors.Any())
			{
				foreach (IHe7NativeObjectModelValidationError error in errors)
				{
					messageList.Add(new FogMessage
					{
						Text = error.ToString(),
						MessageType = error.Typ
					});
				}
			}
		}

		private IHe7NativeObjectModel GetObjectModel(string filePath, ExportToHe7NativeOptions exportOptions, out bool newModel)
		{
			// A FogValidationException passes through unchanged. An IOException is wrapped with
			// its own message, and any other exception is wrapped with the generic cannot-create
			// message.
			try
			{
				newModel = TargetDatasetMustBeRecreated(filePath, exportOptions.ExportMode);
				if (!newModel)
				{
					return OpenExistingObjectModel(filePath);
				}
				return CreateNewObjectModel();
			}
			catch (FogValidationException)
			{
				throw;
			}
			catch (IOException ex)
			{
				throw new FogExportImportException(ex.Message, ex);
			}
			catch (Exception innerException)
			{
				throw new FogExportImportException(Resources.CANT_CREATE_HE7_DATABASE, innerException);
			}
		}

		private bool TargetDatasetMustBeRecreated(string datasetPath, He7NativeImportExportMode exportMode)
		{
			// True when the file does not exist or the mode is NewOrReplace; in all other cases
			// the existing file is opened and added to.
			return !File.Exists(datasetPath) || exportMode == He7NativeImportExportMode.NewOrReplace;
		}

		protected virtual IHe7NativeObjectModel OpenExistingObjectModel(string datasetPath)
		{
			He7NativeObjectModel heNativeObjectModel = new He7NativeObjectModel();
			((IHe7NativeObjectDatabase)heNativeObjectModel).Load(datasetPath, null);
			return heNativeObjectModel;
		}

		protected virtual IHe7NativeObjectModel CreateNewObjectModel()
		{
			return new He7NativeObjectModel();
		}

		/// <summary>
		/// Opens the database only to read its coordinate system and disposes the model afterwards.
		/// </summary>
		public ProjectionInfo GetProjectionInfoFromExistingDatabase(string filePath)
		{
			using (IHe7NativeObjectModel heNativeObjectModel = OpenExistingObjectModel(filePath))
			{
				return ((ExtranSystem)heNativeObjectModel.NativeObjectModel).Koordinatenbezugssystem;
			}
		}
	}
}
