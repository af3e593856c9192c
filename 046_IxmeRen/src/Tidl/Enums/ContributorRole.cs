/*
 * Credit roles a contributor can hold, from composer to mastering engineer.
 */
namespace Tidl.Enums;

public enum ContributorRole
{
    COMPOSER,
    LYRICIST,
    PERFORMER,
    FEATURING,
    PRODUCER,
    REMIXER,
    ENSEMBLE_ORCHESTRA,
    CHOIR,
    CONDUCTOR,
    MIX_ENGINEER,
    MASTERING_ENGINEER
}
