using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace IxmeRen.ViewModels.Models.AutoSyncModels;

/// <summary>
/// The JSON of the auto-sync's reports and web hooks. The music items are ReactiveObjects, which are data contracts
/// without marked members, so their plain values (title, artist, album, ...) are written here by name.
/// </summary>
public static class AutoSyncJson
{
    private static readonly JsonSerializerSettings Settings = new()
    {
        ContractResolver = new MusicItemsContractResolver(),
        Formatting = Formatting.Indented
    };

    public static string Serialize(object value) => JsonConvert.SerializeObject(value, Settings);

    /// <summary>
    /// The value that the file holds; the default value when the file is missing or holds none.
    /// </summary>
    public static T Load<T>(string path) where T : new() =>
        File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path), Settings) ?? new T() : new T();

    public static void Save(string path, object value)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
        File.WriteAllText(path, Serialize(value));
    }

    private sealed class MusicItemsContractResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization) =>
            typeof(IxmeRenModelBase).IsAssignableFrom(type)
                ? base.CreateProperties(type, MemberSerialization.OptOut)
                    .Where(x => x.Writable && (x.PropertyType!.IsPrimitive || x.PropertyType == typeof(string))).ToList()
                : base.CreateProperties(type, memberSerialization);
    }
}
