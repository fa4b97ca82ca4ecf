using ESRI.ArcGIS.Carto;
using FOG.Project.HystemExtran7.Settings.Labelling.Base;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Settings.Labelling.Areas
{
    using Properties;
    /// <inheritdoc />
    /// <summary>
    /// <para type="description">Control für Sonderflächentypen.</para>
    /// </summary>
    // ReSharper disable once RedundantExtendsListEntry
    internal class SingleAreaLabelContentControl : LabelExpressionConstructorControl
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the immutable generators.
        /// </summary>
        /// <value>
        /// The immutable generators.
        /// </value>
        public IList<ILabellingEntryGenerator> ImmutableGenerators { private get; set; }

        /// <summary>
        /// If this property is setted to <c>true</c> the control allows the definition of custom text.
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow free text]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowFreeText { private get; set; }

        /// <summary>
        /// If this property is setted to <c>true</c> the control allows the usage of attributes.
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow attributes]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowAttributes { private get; set; }

        /// <summary>
        /// Gets or sets the target layer fields for the labelling task.
        /// </summary>
        /// <value>
        /// The target layer fields.
        /// </value>
        public ILayerFields TargetLayerFields { private get; set; }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Updates the control with a new label expression.
        /// </summary>
        /// <param name="labelExpression">The label expression.</param>
        public void UpdateControl(ILabelExpression labelExpression)
        {
            // The expression has to be set before the base controls are rebuilt, since they are
            // built around it.
            LabelingExpression = labelExpression;
            // TargetLayerFields must be assigned beforehand, otherwise the base controls are built
            // without layer fields.
            InitializeBaseControls(TargetLayerFields);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <inheritdoc />
        protected override IList<ILabellingEntryGenerator> CollectGenerators()
        {
            // A new list is built on each call, so adding the optional generators never grows
            // ImmutableGenerators itself.
            var collection = new List<ILabellingEntryGenerator>();
            // ImmutableGenerators must be set before this runs; a null list makes AddRange throw.
            // The fixed fields always come first.
            collection.AddRange(ImmutableGenerators);
            // Free text comes after the fixed fields, and is offered only when this flag is set.
            if (AllowFreeText)
            {
                collection.Add(new FreeTextEntryGenerator(Resources.LABEL_FREE_TEXT, this));
            }
            // Attributes come last, and are offered only when this flag is set.
            if (AllowAttributes)
            {
                collection.Add(new AttributeFieldEntryGenerator(Resources.LABEL_AREA_ATTRIBUTE, this));
            }
            return collection;
        }

        #endregion Protected Methods
    }
}
