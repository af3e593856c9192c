/*
 * Plain Exception subclass that carries only a caller-supplied message.
 */
namespace IxmeRen.Db.Exceptions;

public class EntityAlreadyExistsException : Exception
{
    public EntityAlreadyExistsException(string message) : base(message)
    {
    }
}
