using System;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;


namespace Fog.Extension
{
    /// <summary>
    /// Инициализирует интерфейс ArcMap.
    /// </summary>
    public abstract class FogArcMapUiInitializer
    {
        /// <summary>
        /// Called for each document that is created or opened while the extension is enabled, and
        /// again when the extension is switched to enabled, so it must tolerate being run many
        /// times.
        /// </summary>
        protected abstract void UpdateUi();

        public void Perform()
        {
            UpdateUi();
        }

        #region Helper Methods

        /// <summary>
        /// Добавляет контрол к одному из главных меню, если он ещё не добавлен.
        /// </summary>
        /// <param name="commandType">Тип интерфейса контрола.</param>
        /// <param name="menuProgId">Program ID меню.</param>
        private void AddCommandToOneOfMainMenuesIfNotExisted(Type commandType, string menuProgId)
        {
            // Returns silently when the main menu bar or the target menu cannot be found, so a
            // missing menu never stops startup.
            var commandBar = ApplicationContext.Current.GetCommandItem("esriArcMapUI.MxMenuBar") as ICommandBar;
            if (commandBar == null) {
                return;
            }

            // Меню, куда нам нужно добавить контролы.
            var helpMenuId = new UIDClass { Value = menuProgId };
            var helpMenu = commandBar.Find(helpMenuId, true) as ICommandBar;
            if (helpMenu == null) {
                return;
            }

            // проверяем, что меню ещё не добавлено - иначе - добавляем
            var menuId = new UIDClass { Value = commandType.GUID.ToString("B") };
            if (helpMenu.Find(menuId) == null) {
                // CommonUtils.Missing is passed as the index so the command is appended at the end
                // of the menu.
                helpMenu.Add(menuId, index: CommonUtils.Missing);
            }
        }

        /// <summary>
        /// Добавляет контрол к меню справки, если он ещё не добавлен.
        /// </summary>
        /// <param name="commandType">Тип интерфейса контрола.</param>
        protected void AddCommandToHelpMenuesIfNotExisted(Type commandType)
        {
            AddCommandToOneOfMainMenuesIfNotExisted(commandType, "esriArcMapUI.MxHelpMenu");
        }

        #endregion
    }
}
