/*
 * Internal contract for any type that can hand back a value of type T.
 */
namespace IxmeRen.MessageBoxManager.Base;

internal interface IResult<T>
{
    public T GetResult();
}
