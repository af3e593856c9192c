namespace IxmeRen.Lib.Tidl.Models.Dto.Base;

/// <summary>
/// What every item read from the service carries.
/// </summary>
public abstract class TidalDtoBase
{
    public string Id { get; set; }

    public string Title { get; set; }
}
