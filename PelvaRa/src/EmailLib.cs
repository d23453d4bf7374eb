namespace EmailLib
{
    /// <summary>
    /// One recipient: display name and e-mail address.
    /// </summary>
    public class Address
    {
        public string name { get; set; }
        public string address { get; set; }
    }
}
