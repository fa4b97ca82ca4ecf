/*
 * Builds the settings node for labelling area elements. It creates one labelling context and one
 * labelling task per area element type, both keyed by element name, and hands them to two child
 * settings for content and format. It then seeds each context's expression with the task's default
 * label. On Apply, each task is bound to the current project's element, and annotations are
 * regenerated only where the context was modified. The constructor order matters: contexts, then
 * tasks, then subsettings, then defaults.
 */
using Fog.Application.Settings;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Areas
{
    using FOG.Interfaces;
    using System.Windows.Forms;

    using global::Fog.Application.Settings;

    using Properties;

    /// <inheritdoc />
    /// <summary>
    /// <para type="description">Kontextmenüeinstellungen für die Beschriftung der Flächen.</para>
    /// </summary>
    internal class He7AreaLabellingSettings : FogSettings
    {
        #region Public Properties

        /// <summary>
        /// Gets the labeling tasks.
        /// </summary>
        /// <value>
        /// The labeling tasks.
        /// </value>
        public IList<AreaLabelingTask> LabelingTasks { get; protected set; }

        /// <summary>
        /// Update context.
        /// </summary>
        /// <value>
        /// The labeling context.
        /// </value>
        public ILabelingContextCollection LabelingContexts { get; protected set; }

        #endregion Public Properties

        #region Public Constructors

        /// <inheritdoc />
        /// <summary>
        /// <para type="description">Konstruktor für die Flächenbeschriftungseinstellungen.</para>
        /// </summary>
        public He7AreaLabellingSettings(IFogProject project)
            : base(project.ConfigurationManager.Extension)
        {
            Name = "Areas";
            // Contexts must exist before the subsettings are built and before ApplyDefaults looks
            // them up by name.
            InitializeLabelingContexts();
            LabelingTasks = new List<AreaLabelingTask>();
            var structure = project.Structure;
            InitializeLabelingTasks(structure);
            // The subsettings get the same task list and context collection instances that Apply
            // later reads, so all of them work on shared objects.
            InitializeSubsettings(project);
            // Runs last because it needs both the filled task list and the context collection.
            ApplyDefaults();
        }

        /// <summary>
        /// Trägt die Standardeinstellungen in die Beschriftungsaufgaben für die Flächenbeschriftung ein.
        /// </summary>
        private void ApplyDefaults()
        {
            foreach (var labelingTask in LabelingTasks)
            {
                // Tasks and contexts are matched by element name, so every task's name needs a
                // context added in InitializeLabelingContexts.
                var context = LabelingContexts[labelingTask.ElementName];
                // The task writes its default label entries into the context's expression object.
                labelingTask.FillDefaultLabelExpression(context.Expression);
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                return Resources.SETTINGS_AREAS;
            }
        }

        /// <inheritdoc />
        protected override Control CreateControl()
        {
            return null;
        }

        /// <summary>
        /// Erstellt den Inhalt für einen Kontext.
        /// </summary>
        /// <param name="elementName">Der Elementname vom Typ <see cref="string" />.</param>
        /// <returns>Ein Objekt vom Typ <see cref="ILabelingContext" />.</returns>
        protected ILabelingContext CreateSimpleAreaContext(string elementName)
        {
            // Every context gets its own new expression and single-colour format, so no two
            // element types share an expression or format instance.
            return new LabelingContext(elementName)
            {
                Expression = new LabelContainerExpression(),
                Format = new SingleColorLabelingFormat()
            };
        }

        /// <inheritdoc />
        public override void Apply()
        {
            // Base settings are applied before any annotations are rebuilt.
            base.Apply();
            foreach (var labelingTask in LabelingTasks)
            {
                // The element is resolved from the repository's current project rather than from
                // the project passed to the constructor.
                var targetElement = Extension.ProjectRepository.CurrentProject.Structure[labelingTask.ElementName];
                // Binding happens for every task, even those the following check then skips.
                var generator = labelingTask.BindGeneratorToDataset(targetElement);
                var context = LabelingContexts[labelingTask.ElementName];
                // Annotations are rebuilt only when both hold. For example, an unedited context,
                // or a generator that cannot generate a legend, leaves that element's labels
                // untouched.
                if (!context.IsModified || !generator.CanGenerateLegend)
                    continue;
                generator.InitializeLabelingSettings(context.Expression, context.Format);
                generator.ConstructAnnotations();
                // Clearing the flag makes the next Apply skip this element until its context is
                // edited again.
                context.SetUnmodified();
            }
        }

        /// <summary>
        /// Erstellt die Unterteileinstellungen.
        /// </summary>
        private void InitializeSubsettings(IFogProject project)
        {
            // Content settings are added before format settings, and both receive the shared tasks
            // and contexts.
            AddSubSettings(new He7AreaLabelingContentSettings(project, LabelingTasks, LabelingContexts));
            AddSubSettings(new AreaLabelingFormatSettings(project, LabelingTasks, LabelingContexts));

        }

        /// <summary>
        /// Erstellt die Beschriftungsaufgaben.
        /// </summary>
        private void InitializeLabelingTasks(IFogStructure structure)
        {
            // Clear keeps the same list instance instead of replacing it, so any holder of the
            // list sees the new tasks.
            LabelingTasks.Clear();
            // The structure keys here match the context names, one task per area element type,
            // eight in all.
            LabelingTasks.Add(new He7CatchmentAreaLabelingTask(structure["Catchment"]));
            LabelingTasks.Add(new He7SanitaryCatchmentLabelingTask(structure["SanitaryCatchment"]));
            LabelingTasks.Add(new He7BuildingSiteAreaLabelingTask(structure["Building"]));
            LabelingTasks.Add(new He7RoadSiteAreaLabelingTask(structure["Road"]));
            LabelingTasks.Add(new He7GreenSiteAreaLabelingTask(structure["Green"]));
            LabelingTasks.Add(new He7WatersSiteAreaLabelingTask(structure["Water"]));
            LabelingTasks.Add(new He7VirtualSiteAreaLabelingTask(structure["VirtualArea"]));
            LabelingTasks.Add(new He7PointRunoffSourceLabelingTask(structure["PointSource"]));
        }

        /// <summary>
        /// Initialisiert alle Kontexte.
        /// </summary>
        private void InitializeLabelingContexts()
        {
            LabelingContexts = new LabelingContextCollection();
            // The order differs from the task list (Green before Road), which is harmless because
            // lookups go by name.
            LabelingContexts.AddContext(CreateSimpleAreaContext("Catchment"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("SanitaryCatchment"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("Building"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("Green"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("Road"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("Water"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("VirtualArea"));
            LabelingContexts.AddContext(CreateSimpleAreaContext("PointSource"));
        }
        #endregion Public Methods
    }
}
