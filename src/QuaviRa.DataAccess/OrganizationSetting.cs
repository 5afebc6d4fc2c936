namespace QuaviRa.DataAccess
{
    /// <summary>
    /// Where the data of an organization lives
    /// </summary>
    public class OrganizationSetting
    {
        /// <summary>
        /// ADO.NET provider invariant name, e.g. System.Data.SqlClient
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// Connection string of the organization's database
        /// </summary>
        public string ConnectionString { get; set; }
    }
}
