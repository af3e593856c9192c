/*
 * Maps one User element of an XML account list onto its attributes, and defines equality by Id
 * alone, so two accounts with the same Id count as the same account whatever their other fields
 * hold.
 */
using System.Xml.Serialization;

namespace IxmeRen.Lib.Plex.Models.UserModels
{
    [Serializable]
    public class ManagedAccount : IEquatable<ManagedAccount>
    {
        /// <summary>
        /// Init-only, so the hash code built from it cannot change after the object is created.
        /// </summary>
        [XmlAttribute(AttributeName = "id")] public int Id { get; init; }

        [XmlAttribute(AttributeName = "uuid")] public string? Uuid { get; set; }

        [XmlAttribute(AttributeName = "admin")] public int Admin { get; set; }

        [XmlAttribute(AttributeName = "guest")] public int Guest { get; set; }

        [XmlAttribute(AttributeName = "restricted")] public int Restricted { get; set; }

        [XmlAttribute(AttributeName = "restrictionProfile")] public string? RestrictionProfile { get; set; }

        [XmlAttribute(AttributeName = "hasPassword")] public bool HasPassword { get; set; }

        [XmlAttribute(AttributeName = "protected")] public int Protected { get; set; }

        [XmlAttribute(AttributeName = "title")] public string? Title { get; set; }

        [XmlAttribute(AttributeName = "username")] public string? Username { get; set; }

        [XmlAttribute(AttributeName = "email")] public string? Email { get; set; }

        [XmlAttribute(AttributeName = "thumb")] public string? Thumb { get; set; }

        /// <summary>
        /// Returns false for null and true for the same instance; otherwise it compares Id only, so
        /// for example accounts with Id 5 and titles A and B are equal.
        /// </summary>
        public bool Equals(ManagedAccount? other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return Id == other.Id;
        }

        public override bool Equals(object? obj)
        {
            return obj is ManagedAccount oth && Equals(oth);
        }

        /// <summary>
        /// Returning Id keeps equal accounts in the same hash bucket, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// Goes through object.Equals, which gives true for two nulls, false when only one side is
        /// null, and otherwise calls the Equals override.
        /// </summary>
        public static bool operator ==(ManagedAccount? left, ManagedAccount? right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ManagedAccount? left, ManagedAccount? right)
        {
            return !Equals(left, right);
        }
    }
}
