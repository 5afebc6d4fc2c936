using QuaviRa.DataAccess;

namespace QuaviRa.ERP.MDM.Models
{
   /// <summary>
   /// Adds only the provider type string, and no value is checked here.
   /// </summary>
   public class MDMOrganizationSetting : OrganizationSetting
    {
        /// <summary>
        /// Type of the MDM Provider: EDM or REST
        /// </summary>
        public string MDMProviderType { get; set; }
    }
}
