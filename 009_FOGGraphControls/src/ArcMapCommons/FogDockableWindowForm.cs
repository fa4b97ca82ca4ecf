using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using Fog.Application;
using FOG.Interfaces;

namespace FOG.GraphControls.ArcMapCommons
{
	/// <summary>
	/// Окно, которое прикрепляемое окно ArcMap показывает внутри себя. Содержимое окна дает текущий проект:
	/// его реестр прикрепляемых окон создает реализацию, и ее элемент управления заполняет окно.
	/// </summary>
	public abstract class FogDockableWindowForm : UserControl
	{
		private readonly string m_caption;
		private IFogDockableWindowImpl m_implementation;
		private IApplication m_application;
		private IFogApplication m_fogApplication;
		private IBelnoTra m_extension;

		protected FogDockableWindowForm(string name, string caption)
		{
			Name = name;
			m_caption = caption;
		}

		/// <summary>
		/// Заголовок реализации, а без нее собственный заголовок окна.
		/// </summary>
		public string Caption
		{
			get { return m_implementation != null && m_implementation.Caption != null ? m_implementation.Caption : m_caption; }
		}

		public int ChildHwnd
		{
			get { return Handle.ToInt32(); }
		}

		public virtual object UserData
		{
			get { return m_implementation != null ? m_implementation.WindowUserData : null; }
		}

		protected IFogDockableWindowImpl Implementation
		{
			get { return m_implementation; }
		}

		/// <summary>
		/// hook - приложение ArcMap. Без открытого проекта окно остается пустым; при смене текущего проекта
		/// окно получает содержимое нового проекта.
		/// </summary>
		public virtual void OnCreate(object hook)
		{
			m_application = hook as IApplication;
			if (m_application == null)
				return;
			m_fogApplication = new FogApplicationFactory().CreateApplication();
			m_extension = m_fogApplication.ExtensionEnvironment.GetExtension(m_application);
			if (m_extension == null)
				return;
			m_extension.ProjectRepository.OnCurrentProjectChanged += ShowImplementationOfCurrentProject;
			ShowImplementationOfCurrentProject();
		}

		private void ShowImplementationOfCurrentProject()
		{
			RemoveImplementation();
			IFogProject project = ((IFogRepository)m_extension.ProjectRepository).CurrentProject;
			if (project == null)
				return;

			m_implementation = GetImplementation(project.DockableWindowImplementations);
			if (m_implementation == null)
				return;
			m_implementation.Initialize(m_fogApplication, m_application);
			Control control = m_implementation.ImplementingControl;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
			}
			OnImplementationCreated(m_extension, m_implementation);
		}

		public virtual void OnDestroy()
		{
			if (m_extension != null)
				m_extension.ProjectRepository.OnCurrentProjectChanged -= ShowImplementationOfCurrentProject;
			RemoveImplementation();
		}

		private void RemoveImplementation()
		{
			if (m_implementation != null && m_implementation.ImplementingControl != null)
			{
				Controls.Remove(m_implementation.ImplementingControl);
				m_implementation.ImplementingControl.Dispose();
			}
			m_implementation = null;
		}

		/// <summary>
		/// Реализация окна из реестра проекта.
		/// </summary>
		protected abstract IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations);

		protected virtual void OnImplementationCreated(IBelnoTra extension, IFogDockableWindowImpl implementation)
		{
		}
	}
}
