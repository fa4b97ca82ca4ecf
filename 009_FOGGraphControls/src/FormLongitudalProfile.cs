/*
 * Dockable longitudinal profile window. Its implementation is the one registered for
 * ILongitudinalProfileDataset, and each implementation it creates is handed to the extension's
 * profile manager.
 */
using FOG.Common.Properties;
using FOG.GraphControls.ArcMapCommons;
using FOG.Interfaces;

namespace FOG.GraphControls
{
	/// <summary>
	/// Прикрепляемое окно продольного профиля; менеджер профилей получает каждое новое окно профиля.
	/// </summary>
	public class FormLongitudalProfile : FogDockableWindowForm
	{
		public FormLongitudalProfile()
			: base("FormLongitudalProfile", Resources.CAPTION_PROFILE_WINDOW)
		{
		}

		protected override IFogDockableWindowImpl GetImplementation(IDockableWindowImplementations implementations)
		{
			return implementations.GetImplementation<ILongitudinalProfileDataset>();
		}

		protected override void OnImplementationCreated(IBelnoTra extension, IFogDockableWindowImpl implementation)
		{
			// A manager that does not implement IFogProfileManagerImpl is skipped without error.
			IFogProfileManagerImpl profileManager = extension.ProfileManager as IFogProfileManagerImpl;
			if (profileManager != null)
				profileManager.OnNewProfileWindowImplementation(implementation);
		}
	}
}
