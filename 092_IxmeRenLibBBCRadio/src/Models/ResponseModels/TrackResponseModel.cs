/*
 * One item of the snippet JSON, carrying its HTML fragment.
 */
namespace IxmeRen.Lib.BBCRadio.Models.ResponseModels;

public class TrackResponseModel
{
    public string? Id { get; set; }
    public string? Html { get; set; }
}
