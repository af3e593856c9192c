/*
 * Message-only exception that the repository throws when GetByIdAsync finds no matching key.
 */
namespace IxmeRen.Db.Exceptions;

public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(string message) : base(message)
    {
    }
}
