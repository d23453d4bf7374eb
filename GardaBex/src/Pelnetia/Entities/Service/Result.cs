
namespace GardaBex.Pelnetia.Entities.Service
{
    /// <summary>
    /// Wraps any payload type with a numeric status code and a description.
    /// </summary>
    public class Result<T>
    {
        public T content { get; set; }
        public int statusCode { get; set; }
        public string statusDescription { get; set; }
    }
}
