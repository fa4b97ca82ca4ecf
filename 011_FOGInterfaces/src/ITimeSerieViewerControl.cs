using FOG.Interfaces.Settings;
using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Интрефейс описыает контрол показа временных рядов.
    /// </summary>
    public interface ITimeSerieViewerControl
    {
        /// <summary>
        /// Настройки представления временной серии.
        /// </summary>
        ITSEditorControlSetting Settings { get; set; }

        /// <summary>
        /// Временная серия.
        /// </summary>
        IFOGTimeSeriesSet TimeSeriesDataSet { get; set; }

        /// <summary>
        /// Текущий шаг по времени.
        /// </summary>
        long CurrentTimeStep { get; set; }

        /// <summary>
        /// Событие изменения временного момента.
        /// </summary>
        event TimeMomentModified OnTimeMomentModified;

        /// <summary>
        /// Событие запроса закрытия окна.
        /// </summary>
        event EventHandler OnWindowCloseRequested;
        
        /// <summary>
        /// Ссылка на проект.
        /// </summary>
        IFogProject Project { get; set; }
        
        /// <summary>
        /// Вернуть/присвоить ссылку на Owner форму
        /// </summary>
        IFOGTimeViewerWindow ParentWindow { get; set; }

        /// <summary>
        /// Puts the control back into its initial state.
        /// </summary>
        void Reset();
    }
}
