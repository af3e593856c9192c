/*
 * Contract for endpoints that return the items matching a keyword.
 */
namespace IxmeRen.Lib.KuGou.Endpoints;

internal interface ISearchable<T>
{
    Task<List<T>> SearchByKeyword(string keyword);
}
