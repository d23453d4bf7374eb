using GardaBex.Pelnetia.Entities.SA2;

namespace GardaBex.Pelnetia.Entities.DataTransferObjects
{
    /// <summary>
    /// A person with the sa2 id of the club the person belongs to.
    /// </summary>
    public class PersonDTO : Person
    {
        public string organizationId { get; set; }
    }
}
