/*
 * Base for model types, whose selection flag starts as true.
 */
namespace IxmeRen.Lib.MusicFinland.Model;

public class ModelBase
{
    public bool IsSelected { get; set; } = true;
}
