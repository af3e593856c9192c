using RestSharp;

namespace IxmeRen.Helper.LiveOne;

/// <summary>
/// One parameter of a request: a header, a query or form value, or the body.
/// </summary>
public class RequestParameter
{
    public RequestParameter(string name, object value, ParameterType type)
    {
        Name = name;
        Value = value;
        Type = type;
    }

    public string Name { get; }
    public object Value { get; }
    public ParameterType Type { get; }
}
