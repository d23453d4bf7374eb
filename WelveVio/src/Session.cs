/*
 * One static token shared across the whole process, readable and writable anywhere.
 */
namespace WelveVio
{
    public class Session
    {
        public static string token { get; set; }
    };
}
