/*
 * Plain holder pairing a name with an array of string values.
 */
using System.Xml.Serialization;

namespace WelveVio
{
    public class StringValue
    {
        public string name { get; set; }
        public string[] content { get; set; }
    }
}
