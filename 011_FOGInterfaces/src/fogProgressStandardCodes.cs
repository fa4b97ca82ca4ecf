namespace FOG.Interfaces
{
	/// <summary>
	/// Отражает ограничение на "стандартные" сообщения, когда речь идет о статусе выполнения действий, в случае если:
	/// Операция была закончена, была прервана или возникла ошибка.
	/// </summary>
	public enum fogProgressStandardCodes : int
	{
        /// <summary>
        /// операция была закончена.
        /// </summary>
	    fpscCompleted = -1,
        /// <summary>
        /// возникла ошибка.
        /// </summary>
        fpscError = -2,
        /// <summary>
        /// операция была прервана.
        /// </summary>
        fpscAborted = -3
	}
}
