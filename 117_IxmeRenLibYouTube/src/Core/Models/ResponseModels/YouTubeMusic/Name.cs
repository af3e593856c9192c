#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

// ReSharper disable once InconsistentNaming
public class Name : TextModel { }
