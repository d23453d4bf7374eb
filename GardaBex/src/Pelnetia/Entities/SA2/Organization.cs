
/*
 * Holds one organisation as the PELNETIA client reads it from a JSON response. It has no behaviour
 * of its own, and id, rubicOrganizationId and niF_OrganizationId are three separate identifiers
 * held side by side.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    #region Main Class
    /// <summary>
    /// Club, district or federation. federationOrganizationId is the sa2 id of the parent district.
    /// </summary>
    public class Organization
    {
        public string id { get; set; }
        public string rubicOrganizationId { get; set; }
        /// <summary>
        /// This is an int, unlike the string ids, so when a response leaves it out it reads as 0.
        /// </summary>
        public int niF_OrganizationId { get; set; }
        public string organizationName { get; set; }
        public string organizationShortName { get; set; }
        public string federationOrganizationId { get; set; }
        public OrganizationFederationType organizationFederationType { get; set; }
        public string address { get; set; }
        public string address2 { get; set; }
        public string zipCode { get; set; }
        public string city { get; set; }
        public string bankAccountNumber { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public string website { get; set; }
    }
    #endregion
}
