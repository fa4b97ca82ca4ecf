namespace FOG.Common
{
    /// <summary>
    /// Release of COM objects called on the object itself.
    /// </summary>
    public static class ComObjectExtensions
    {
        /// <summary>
        /// Releases a COM object at once; null and plain .NET objects are left alone.
        /// </summary>
        public static void ReleaseComObject(this object comObject)
        {
            CommonUtils.ReleaseComObject(comObject);
        }
    }
}
