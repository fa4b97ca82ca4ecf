namespace FOG.Interfaces
{
    /// <summary>
    /// При изменении текущего момента времени.
    /// </summary>
    /// <param name="newTimeMoment">Новый момент времени.</param>
    public delegate void TimeMomentModified(long newTimeMoment);
}
