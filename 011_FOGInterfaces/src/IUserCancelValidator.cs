namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс обеспечивающий валидацию действий пользователя по отмене.
    /// Объект может выбрасывать исключение FOGCanceledByUsrException.
    /// </summary>
    public interface IUserCancelValidator
    {
        /// <summary>
        /// Нужно выбросить исключение если объект уже задавался вопросом о отмене.
        /// </summary>
        void ValidateCanceledOnce();

        /// <summary>
        /// Нужно выбросить исключение, если объект отменен, пользователем, вне зависимости
        /// от величины ссылки alodCancelling.
        /// </summary>
        void ValidateCanceledAlways();
    }
}
