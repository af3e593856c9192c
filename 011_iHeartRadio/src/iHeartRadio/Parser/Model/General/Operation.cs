/*
 * Generic wrapper around a single Data payload; T must be a reference type.
 */
namespace iHeartRadio.Parser.Model.General
{
    public class Operation<T> where T : class
    {
		public T Data { get; set; }
    }
}
