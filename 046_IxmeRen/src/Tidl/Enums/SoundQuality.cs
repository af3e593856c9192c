/*
 * Audio quality levels, declared from LOW through LOSSLESS_HD, with LOW as the default.
 */
namespace Tidl.Enums;

public enum SoundQuality
{
    LOW,
    HIGH,
    LOSSLESS,
    LOSSLESS_HD
}
