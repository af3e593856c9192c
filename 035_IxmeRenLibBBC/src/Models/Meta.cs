/*
 * Carries the programme id read from one added-programme JSON item.
 */
namespace IxmeRen.Lib.BBC.Models;

public class Meta
{
    public string ProgrammeId { get; set; }
}
