using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Defines the error checking item.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IErrorCheckingItem" />
    public sealed class ErrorCheckingItem : IErrorCheckingItem
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the name of the feature class.
        /// </summary>
        /// <value>
        /// The name of the feature class.
        /// </value>
        public string FeatureClass
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to ask for recreation.
        /// </summary>
        /// <value>
        /// <c>true</c> if [need recreate]; otherwise, <c>false</c>.
        /// </value>
        public bool NeedRecreate
        {
            // When true, the user is asked whether to recreate the feature class.
            get; set;
        }

        /// <summary>
        /// Gets or sets the feature layer.
        /// </summary>
        /// <value>
        /// The feature layer.
        /// </value>
        public string FeatureLayer
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get; set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorCheckingItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="featureClass">The feature class.</param>
        /// <param name="needRecreate">if set to <c>true</c> [need recreate].</param>
        /// <param name="featureLayer">The feature layer.</param>
        /// <param name="title">The title.</param>
        public ErrorCheckingItem(string name, string featureClass, bool needRecreate, string featureLayer, string title)
        {
            // The shorter constructors pass the feature layer name again as the title.
            Name = name;
            FeatureClass = featureClass;
            NeedRecreate = needRecreate;
            FeatureLayer = featureLayer;
            Title = title;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorCheckingItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="featureClass">The feature class.</param>
        /// <param name="needRecreate">if set to <c>true</c> [need recreate].</param>
        /// <param name="featureLayer">The feature layer.</param>
        public ErrorCheckingItem(string name, string featureClass, bool needRecreate, string featureLayer)
            : this(name, featureClass, needRecreate, featureLayer, featureLayer)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorCheckingItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="featureClass">The feature class.</param>
        /// <param name="featureLayer">The feature layer.</param>
        public ErrorCheckingItem(string name, string featureClass, string featureLayer)
            : this(name, featureClass, false, featureLayer, featureLayer)
        {
        }
    }
}
