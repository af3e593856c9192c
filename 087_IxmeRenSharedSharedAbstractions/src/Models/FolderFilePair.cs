/*
 * Holds the last folder name and file name of a path. Equality and hashing cover both strings, so
 * two pairs are equal only when Folder and File match exactly, including case.
 */
using System;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class FolderFilePair
    {
        #region Properties

        public string Folder { get; }
        public string File { get; }

        #endregion

        #region Constructors

        public FolderFilePair(string folder, string file)
        {
            Folder = folder;
            File = file;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            if (obj is not FolderFilePair pair)
            {
                return false;
            }

            return Equals(pair);
        }

        protected bool Equals(FolderFilePair other)
        {
            return Folder == other.Folder && File == other.File;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Folder, File);
        }

        #endregion

        #region Operators

        /// <summary>
        /// The static object.Equals handles nulls: two null operands are equal, a single null is
        /// not, and otherwise the override above is called.
        /// </summary>
        public static bool operator ==(FolderFilePair left, FolderFilePair right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(FolderFilePair left, FolderFilePair right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
