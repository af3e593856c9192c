/*
 * Holds an error flag and an error message as settable properties.
 */
namespace Zvooq
{
    public class ZvooqResponse
    {
        public bool IsError { get; set; }
        public string ErrorMessage { get; set; }
    }
}
