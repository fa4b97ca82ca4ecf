using System;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project
{
	/// <summary>
	/// The adding element operation that can be undone and redone with support in <see cref="IEditor"/> undo-redo mechanism.
	/// </summary>
	public sealed class FogElementAddingOperation : IOperation
	{
		private readonly IElement[] m_elements;
		private readonly ApplicationContext m_appContext;

		/// <summary>
		/// Initializes a new instance of the <see cref="FogElementAddingOperation"/> class.
		/// </summary>
		/// <param name="application">The ArcGIS application object.</param>
		/// <param name="elements">The elements to add or remove from active view.</param>
		public FogElementAddingOperation(IApplication application, IElement[] elements)
		{
            m_appContext = new ApplicationContext(application);
			m_elements = elements;
		}

		#region IOperation Members

		/// <summary>
		/// Indicates whether Redo operation can be performed.
		/// </summary>
		public Boolean CanRedo { get { return true; } }

		/// <summary>
		/// Indicates whether Undo operation can be performed.
		/// </summary>
		public Boolean CanUndo { get { return true; } }

		/// <summary>
		/// Applies this operation.
		/// </summary>
		public void Do()
		{
			// Do and Redo share one path: add the elements and refresh the map.
			Redo();
		}

		/// <summary>
		/// Gets the <see cref="MenuString"/> for the operation.
		/// </summary>
		public String MenuString { get { return Resources.MENU_STRING; } }

		/// <summary>
		/// Reapplies this operation that has been previously undone.
		/// </summary>
		public void Redo()
		{
			m_appContext.DefaultMapContext.AddElements(m_elements);
            m_appContext.DefaultMapContext.Refresh();
		}

		/// <summary>
		/// Removes changes that were previously introduced by <see cref="IOperation.Do"/> method.
		/// </summary>
		public void Undo()
		{
			// Undo removes exactly the elements that were added, from the same map context.
			foreach (IElement element in m_elements)
				m_appContext.DefaultMapContext.DeleteElement(element);

			m_appContext.DefaultMapContext.Refresh();
		}
		#endregion

	}
}
