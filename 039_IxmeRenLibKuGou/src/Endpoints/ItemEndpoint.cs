/*
 * Base for single-item lookups, which request the subclass's root plus "info".
 */
namespace IxmeRen.Lib.KuGou.Endpoints;

public abstract class ItemEndpoint<T>
{
    protected abstract string EndpointRoot { get; }

    protected abstract string ParameterName { get; }

    /// <summary>
    /// The id query key comes from ParameterName, so "rank" becomes "rankid".
    /// </summary>
    protected virtual string IdParameterName => ParameterName + "id";

    public virtual Task<T> GetItemById(string id)
    {
        return BaseRequest.GetItemRequest<T>(EndpointRoot + "info", IdParameterName, id);
    }
}
