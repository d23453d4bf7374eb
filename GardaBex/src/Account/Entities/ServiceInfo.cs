/*
 * Account details decoded from the GET account response: identity fields, three password fields,
 * servicelevel, the two startlagSize values, the service expiry and a locked flag.
 */
using System;

namespace GardaBex.Account.Entities
{

    public class ServiceInfo
    {
        public string rubicId { get; set; }
        public string password { get; set; }
        public string fullname { get; set; }
        public string email { get; set; }
        public string sa2Id { get; set; }
        public string nifId { get; set; }
        public string termPassword { get; set; }
        public string adminPassword { get; set; }
        public int servicelevel { get; set; }
        public int startlagSizeFelt { get; set; }
        public int startlagSizeBane { get; set; }
        public DateTime serviceExpiry { get; set; }
        public bool locked { get; set; }
    }
}
