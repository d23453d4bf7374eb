/*
 * Ties a person to one organization within one branch, by three ids.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class PersonBranchOrganization
    {
        public string personId { get; set; }
        public string branchId { get; set; }
        public string organizationId { get; set; }
    }
}
