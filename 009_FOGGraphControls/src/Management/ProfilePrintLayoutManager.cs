using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DialogResult = System.Windows.Forms.DialogResult;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Output;

using FOG.Common;
using FOG.Common.Properties; 
using FOG.GraphControls.Controls.Layout;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Management
{
	/// <summary>
	/// Specifies the logic for profile printing. Independent from graph control to avoid the
	/// otherwise required dependancy on the ArcGis specific code in the base graph control.
	/// </summary>
	internal class ProfilePrintLayoutManager : IDisposable
	{
		#region SmartText dictionaries
		/// <summary>
		/// Keyed by SmartElementName, so a later smart text with the same name replaces an earlier
		/// one in this map, while the list keeps both.
		/// </summary>
		private Dictionary<string, ProfilePrintSmartText> m_smartTextsBySmartName;
		private IList<ProfilePrintSmartText> m_smartTexts;

		private void ReinitializeSmartTexts()
		{
			// Rebuilding replaces both collections together, so the list and the lookup by name
			// always describe the same set of smart texts.
			m_smartTexts = new List<ProfilePrintSmartText>
			{
				new ProfilePrintSmartText( Resources.PROFILE_PRINT_SMART_SECTION_NAME, Resources.PROFILE_PRINT_SMART_SECTION_NAME_DESCRIPTION,
					(IFogLongitudinalSection section) => { return section.Name; } ),
				new ProfilePrintSmartText( Resources.PROFILE_PRINT_SMART_TODAY, Resources.PROFILE_PRINT_SMART_TODAY_DESCRIPTION,
					(IFogLongitudinalSection section) => { return DateTime.Today.ToString("d"); } ),
				new ProfilePrintSmartText( Resources.PROFILE_PRINT_SMART_NOW, Resources.PROFILE_PRINT_SMART_NOW_DESCRIPTION,
					(IFogLongitudinalSection section) => { return DateTime.Now.ToString(""); } )
			};

			m_smartTextsBySmartName = new Dictionary<string, ProfilePrintSmartText>();
			foreach (var smartText in m_smartTexts)
			{
				m_smartTextsBySmartName[smartText.SmartElementName] = smartText;
			}
		}

		private IList<ProfilePrintSmartText> LayoutSmartTextsForBatchPrinting
		{
			get { return m_smartTexts; }
		}
		#endregion

		#region Private fields
		private const string BITMAP_ELEMENT_NAME = "LongitudinalProfile";
		private const int DEFAULT_EXPORT_DPI = 300;
		private const string PDF_EXTENSION = ".pdf";

		readonly IBelnoTra m_belnoTra;
		readonly ProfileManager m_profileManager;
		readonly ApplicationContext m_appContext;
		#endregion


		#region ProfilePrintLayoutManager
		public ProfilePrintLayoutManager(IBelnoTra belnoTra, ProfileManager profileManager)
		{
			m_belnoTra = belnoTra;
			m_profileManager = profileManager;
			m_appContext = new ApplicationContext(m_belnoTra.Application);

			m_belnoTra.ProjectRepository.OnCurrentProjectChanged += HandleDocumentChange;
			m_belnoTra.DocumentEvents.ActiveViewChanged += HandleActiveViewChange;

			InheritPreviousSessionLayoutElement();
		}

		private IMxDocument Document
		{
			get { return m_appContext.MxDocument; }
		}

		private IFogProject CurrentProject
		{
			get { return m_belnoTra.ProjectRepository.CurrentProject; }
		}
		#endregion

		#region Element association with Document
		/// <summary>
		/// Finds an independent profile element that is stored in ArcMap document.
		/// May be either from the previous session, of this session.
		/// </summary>
		public IElement FindProfileElementInLayout()
		{
			IElement element = null;

			// With no document loaded, the method returns null instead of throwing.
			var document = this.Document;
			if (document != null)
			{
				var graphicsContainer = (IGraphicsContainer)document.PageLayout;
				
				graphicsContainer.Reset();
				IElement profileElement;

				// The loop runs to the end, so when several elements carry the profile tag, the
				// last one wins.
				while ((profileElement = graphicsContainer.Next()) != null)
				{
					var elementProperties = (IElementProperties)profileElement;
					if (elementProperties.Type == BITMAP_ELEMENT_NAME)
					{
						element = profileElement;
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Checks whether we are inheriting the longitudinal profile element from last session,
		/// if yes we attach the profile provider to it so it can be updated, moved, resized etc.
		/// </summary>
		public void InheritPreviousSessionLayoutElement()
		{
			// Older tagged elements that are not independent profile elements are left unlinked
			// here; they are only replaced when the profile is next mirrored.
			var element = FindProfileElementInLayout() as IIndependentProfileGraphicElement;
			if (element != null)
			{
				AssociateElementWithProfileProvider((IElement)element);
			}

			// This runs even when no element was found, so the layout is redrawn on every project
			// change.
			RefreshProfileElementInLayout();
		}

		/// <summary>
		/// Changes the synchronization and other settings of the current profile element in "Page Layout"
		/// </summary>
		public void UpdateSynchronizationSettings()
		{
			var element = FindProfileElementInLayout() as IIndependentProfileGraphicElement;
			UpdateSynchronizationSettings(element);
		}
		#endregion

		/// <summary>
		/// Prints "independent" profile element in the document 
		/// </summary>
		public void MirrorProfileToLayoutElement()
		{
			try
			{
				// Nothing is inserted or replaced unless the page layout is the active view.
				if (!IsCurrentActiveViewLayout())
				{
					return;
				}

				var existingElement = FindProfileElementInLayout();
				IEnvelope envelope = null;

				// Replace the existing independent element with a new one - otherwise unable to update graph area.
				if (existingElement != null && IsOldProfileElement(existingElement))
				{
					// The old element's bounds are reused only when they have a real area, so an
					// empty or zero-width frame falls back to the default placement.
					envelope = existingElement.Geometry != null ? existingElement.Geometry.Envelope : null;
					if (envelope != null)
					{
						if (envelope.IsEmpty || envelope.Width == 0.0 || envelope.Height == 0.0)
						{
							envelope = null;
						}
					}

					// The old element is removed before the new one is added, so the layout never
					// holds two tagged profile elements at once.
					DeleteElement(existingElement);
					existingElement = null;
				}

				if (existingElement == null)
				{
					InsertProfileElementIntoLayout(envelope);
				}
				RefreshProfileElementInLayout();
			}
			catch (Exception exception)
			{
				m_appContext.ShowErrorMessage(Resources.ERROR_TRANSFER_PROFILE + Environment.NewLine + exception.Message);
			}
		}
		
		/// <summary>
		/// Turns the profile element selected in the layout, or else the one the profile is
		/// mirrored to, into plain graphics beside it, grouped, as the element's property page does
		/// by default.
		/// </summary>
		public void ConvertSelectedOrDefaultProfileElementToGraphics()
		{
			if (!IsCurrentActiveViewLayout())
			{
				return;
			}

			var element = (FindSelectedProfileElementInLayout() ?? FindProfileElementInLayout()) as IConvertableToGraphics;
			if (element == null)
			{
				throw new InvalidOperationException(Resources.NO_ELEMENT_FOUND_SUITABLE_FOR_CONVERTING_TO_GRAPHICS);
			}

			var activeView = (IActiveView)Document.PageLayout;
			element.ConvertToGraphics(activeView, new ConvertToGraphicsSettings { GroupGraphicsElements = true });
			activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
		}

		private IElement FindSelectedProfileElementInLayout()
		{
			IEnumElement selected = ((IGraphicsContainerSelect)Document.PageLayout).SelectedElements;
			selected.Reset();
			IElement element;
			while ((element = selected.Next()) != null)
			{
				if (element is IProfileGraphicElement)
				{
					return element;
				}
			}
			return null;
		}

		/// <summary>
		/// Exports the page layout to a PDF file for each longitudinal section the user chooses:
		/// the section is loaded into the profile, which the layout's profile element mirrors, and
		/// the layout's text elements named after a smart text show that text for the section.
		/// Without a profile element in the layout the user is asked whether to go on.
		/// </summary>
		public void BatchPrintExportProfiles()
		{
			IFogProject project = CurrentProject;
			if (FindProfileElementInLayout() == null &&
				m_appContext.ShowYesNoQuestion(Resources.WANT_TO_PROCEED_WITHOUT_PROFILE_ELEMENT_IN_LAYOUT) != DialogResult.Yes)
			{
				return;
			}

			ReinitializeSmartTexts();
			IList<IFogLongitudinalSection> sections;
			string outputFolder;
			using (var dialog = new ProfileBatchPrintDialog(project.Structure.LongitudinalSections.ToList(), LayoutSmartTextsForBatchPrinting)
				{
					OutputFolder = Path.GetDirectoryName(project.MxdFilePath)
				})
			{
				if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
				{
					return;
				}
				sections = dialog.SelectedSections;
				outputFolder = dialog.OutputFolder;
			}

			foreach (IFogLongitudinalSection section in sections)
			{
				m_profileManager.LoadSectionToLongitudinalProfile(section);
				RefreshProfileElementInLayout();

				var originalTexts = SetSmartTexts(section);
				try
				{
					ExportLayout(Path.Combine(outputFolder, section.Name + PDF_EXTENSION));
				}
				finally
				{
					foreach (var originalText in originalTexts)
					{
						originalText.Key.Text = originalText.Value;
					}
				}
			}
		}

		/// <summary>
		/// Gives each text element of the layout that is named after a smart text the smart text's
		/// value for the section; returns the texts it replaced.
		/// </summary>
		private Dictionary<ITextElement, string> SetSmartTexts(IFogLongitudinalSection section)
		{
			var originalTexts = new Dictionary<ITextElement, string>();
			var graphicsContainer = (IGraphicsContainer)Document.PageLayout;
			graphicsContainer.Reset();
			IElement element;
			while ((element = graphicsContainer.Next()) != null)
			{
				ProfilePrintSmartText smartText;
				var textElement = element as ITextElement;
				if (textElement != null && m_smartTextsBySmartName.TryGetValue(((IElementProperties)element).Name ?? string.Empty, out smartText))
				{
					originalTexts[textElement] = textElement.Text;
					textElement.Text = smartText.Action(section);
				}
			}
			return originalTexts;
		}

		private void ExportLayout(string fileName)
		{
			var activeView = (IActiveView)Document.PageLayout;
			IExport export = new ExportPDFClass();
			// The pixel bounds grow from the screen's export frame with the resolution.
			double scale = DEFAULT_EXPORT_DPI / export.Resolution;
			IEnvelope pixelBounds = new EnvelopeClass();
			pixelBounds.PutCoords(0, 0, activeView.ExportFrame.right * scale, activeView.ExportFrame.bottom * scale);
			export.ExportFileName = fileName;
			export.Resolution = DEFAULT_EXPORT_DPI;
			export.PixelBounds = pixelBounds;
			new PrintAndExportClass().Export(activeView, export, DEFAULT_EXPORT_DPI, false, null);
		}

		private void DeleteElement(IElement element)
		{
			((IGraphicsContainer)Document.PageLayout).DeleteElement(element);
		}

		private bool IsOldProfileElement(IElement element)
		{
			if (element == null)
			{
				return false;
			}

			return !(element is IIndependentProfileGraphicElement);
		}

		private void InsertProfileElementIntoLayout(IEnvelope envelope)
		{
			if (Document.ActiveView is IPageLayout)
			{
				var page = Document.PageLayout.Page;

				// Default placement: the printable bounds are shrunk to 85% about their centre and
				// YMax is then divided by 4. For example, bounds of 0 to 10 in height become 0.75
				// to 9.25, then YMax becomes 2.3125.
				if (page.PrintableBounds is IClone && envelope == null)
				{
					envelope = GeometryUtils.CreateCopy(page.PrintableBounds);

					envelope.Expand(0.85, 0.85, true);
					envelope.YMax = envelope.YMax / 4.0;
				}

				// Add a new profile element to the current page layout view
				IGraphicsContainer graphicsContainer = (IGraphicsContainer)Document.PageLayout;

				var element = CreateNewProfileElement();
				// The element must be linked to its drawers and mirror source before it gets its
				// geometry and is added to the layout.
				AssociateElementWithProfileProvider(element);

				element.Geometry = (IGeometry)envelope;

				// Add a tag to it - so we later can find it.
				var elProps = (IElementProperties)element;
				// The Type tag is what FindProfileElementInLayout matches, so changing this
				// constant orphans elements saved in earlier documents.
				elProps.Type = BITMAP_ELEMENT_NAME;
				elProps.Name = BITMAP_ELEMENT_NAME;

				// Index 0 places the element at the front of the graphics container.
				graphicsContainer.AddElement(element, 0);
				((IActiveView)Document.PageLayout).Refresh();
			}
		}

		private IElement CreateNewProfileElement()
		{
			var element = m_belnoTra.FogApplication.ExtensionEnvironment.CreateLongitudinalProfileDispayElement();
			UpdateSynchronizationSettings(element);

			return (IElement)element;
		}
		
		private void UpdateSynchronizationSettings(IIndependentProfileGraphicElement independentProfileElement)
		{
			if (independentProfileElement != null)
			{
				// Value is read directly, so both settings must be set before this runs.
				var profileLayoutSettings = (IProfileLayoutWorkAreaSettings)m_profileManager.Settings.WorkArea;
				
				independentProfileElement.SynchronizeByDataset = profileLayoutSettings.UseMapProfileData.Value;
				independentProfileElement.SynchronizeByExtent = profileLayoutSettings.UseMapProfileExtent.Value;
			}
		}

		/// <summary>
		/// Re-draws the "independent" profile.
		/// </summary>
		public void RefreshProfileElementInLayout()
		{
			if (IsCurrentActiveViewLayout())
			{
				// The profile manager is notified before the layout redraws, so the linked element
				// draws with current data.
				m_profileManager.OnGraphChanged();

				((IActiveView)Document.PageLayout).Refresh();
			}
		}

		/// <summary>
		/// Links profile independent element with the profile manager to allow them
		/// inform each other about any updates (this will allow for persistence of the
		/// profile layout elements between ArcMap sessions).
		/// </summary>
		/// <param name="profileElement">Profile element</param>
		private void AssociateElementWithProfileProvider(IElement profileElement)
		{
			var project = m_belnoTra.ProjectRepository.CurrentProject;
			
			var graphElement = (IIndependentProfileGraphicElement)profileElement;
			// Without a current project, the standard drawer factory is used so the element can
			// still draw.
			graphElement.DrawersFactory = project == null
				? (IProfileDrawersFactory)new Drawers.StandardLongitudinalProfileDrawerFactory() 
				: project.GuiConfiguration.LayoutProfileDrawersFactory;

			((IIndependentProfileGraphicElement)profileElement).MirrorSource = m_profileManager;
		}

		public bool IsCurrentActiveViewLayout()
		{
			var document = this.Document;
			return document != null && document.ActiveView is IPageLayout;
		}

		private void HandleActiveViewChange()
		{
			// Events are ignored until both a user and a project are present.
			if (m_belnoTra.ConfigurationManager.CurrentUser == null 
				|| m_belnoTra.ProjectRepository.CurrentProject == null)
			{
				return;
			}

			if (IsCurrentActiveViewLayout())
			{
				RefreshProfileElementInLayout();
			}
		}

		private void HandleDocumentChange()
		{
			if (m_belnoTra.ConfigurationManager.CurrentUser == null
				|| m_belnoTra.ProjectRepository.CurrentProject == null)
			{
				return;
			}
			InheritPreviousSessionLayoutElement();
		}

		public void Dispose()
		{
			// Only the project-changed handler is detached here; the active-view handler stays
			// subscribed.
			m_belnoTra.ProjectRepository.OnCurrentProjectChanged -= HandleDocumentChange;
		}
	}
}
