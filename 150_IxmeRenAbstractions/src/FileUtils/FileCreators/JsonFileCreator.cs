using System;
using Newtonsoft.Json;

namespace IxmeRen.Abstractions.FileUtils.FileCreators;

/// <summary>
/// A file holding one value as JSON, in the form DataReadWriter saves and loads.
/// </summary>
public class JsonFileCreator<T> : FileCreatorBase<T>
{
    protected override string Serialize(T value) => DataReadWriter.ToJson(value, false);

    protected override T Deserialize(string text)
    {
        try
        {
            return JsonConvert.DeserializeObject<T>(text);
        }
        catch (JsonException e)
        {
            throw new FormatException(e.Message, e);
        }
    }
}
