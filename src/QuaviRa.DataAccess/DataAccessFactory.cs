using QuaviRa.DataAccess.Client;

namespace QuaviRa.DataAccess
{
    public static class DataAccessFactory
    {
        /// <summary>
        /// Creates a client on the database of an organization
        /// </summary>
        public static IDataAccessClient CreateClient(OrganizationSetting settings)
        {
            // Every call builds a new client; nothing is cached.
            return new DataAccessClient(settings);
        }
    }
}
