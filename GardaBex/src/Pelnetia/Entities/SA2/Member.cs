/*
 * Links a person to an organization and flags active athlete status.
 */
namespace GardaBex.Pelnetia.Entities.SA2
{
    public class Member
    {
        public string personId { get; set; }
        public string organizationId { get; set; }
        public bool isActiveAthlete { get; set; }
    }
}
