/*
 * Three-way classification of a playlist's relation to its user.
 */
namespace IxmeRen.Shared.SharedAbstractions.Enums
{
    public enum PlaylistOwnership
    {
        Created,
        Generated,
        Followed
    }
}
