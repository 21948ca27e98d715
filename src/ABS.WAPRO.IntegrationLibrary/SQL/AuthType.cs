namespace ABS.WAPRO.IntegrationLibrary.SQL
{
    /// <summary>
    /// Sposób logowania do serwera SQL
    /// </summary>
    public enum AuthType
    {
        /// <summary>
        /// The default held by DatabasesGridControl until ChangeSqlAccessType is called.
        /// </summary>
        Internal,
        Domain
    }
}
