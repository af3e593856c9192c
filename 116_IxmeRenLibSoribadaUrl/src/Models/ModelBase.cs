/*
 * Base for the models, giving each a settable Name that starts as null.
 */
namespace IxmeRen.Lib.SoribadaUrl.Models;

public abstract class ModelBase
{
    public virtual string Name { get; set; } = default!;
}
