/*
 * Describes one playlist entry; Json.NET maps its Path to the JSON key "info".
 */
using Newtonsoft.Json;
using System;

namespace IxmeRen.Lib.SamsungMusic.Models;
public class SamsungTrack
{
    public string Title { get; set; }
    public string Artist { get; set; }

    [JsonProperty("info")]
    public string Path { get; set; }
    public int Order { get; set; }
    public int Type { get; set; }
}
