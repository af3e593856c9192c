/*
 * Generic two-level envelope: reply data wraps an inner item list.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.You42.Models.Base;
public class ApiResponseBase<T>
{
    public DataResponse<T> Data { get; set; }
}

public class DataResponse<T>
{
    public List<T> Data { get; set; }
}
