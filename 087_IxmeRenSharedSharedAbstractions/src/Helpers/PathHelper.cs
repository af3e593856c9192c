/*
 * Compares and normalizes file system paths. NormalizePath removes the root, upper-cases the text
 * and turns backslashes into forward slashes, and the relative-path checks split that form on '/'.
 * IsRelativeTo matches a '../'-style path against the tail of an absolute one. The folder–file
 * helpers compare only the last two segments, and AreEqual resolves both inputs to full paths and
 * ignores case.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IxmeRen.Shared.SharedAbstractions.Exceptions;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.SharedAbstractions.Models;

namespace IxmeRen.Shared.SharedAbstractions.Helpers
{
    public static class PathHelper
    {
        private const char WindowsSeparator = '\\';
        private const char UnixSeparator = '/';
        private static readonly char[] Separators = {WindowsSeparator, UnixSeparator};

        private const string RelativeSegment = "..";

        public static bool AreEqual(string firstPath, string secondPath)
        {
            if (string.IsNullOrEmpty(firstPath)) throw new ArgumentNullException(nameof(firstPath));
            if (string.IsNullOrEmpty(secondPath)) throw new ArgumentNullException(nameof(secondPath));

            // GetFullPath resolves relative inputs against the current directory, and case is
            // ignored on every platform.
            return string.Equals(
                Path.GetFullPath(firstPath),
                Path.GetFullPath(secondPath),
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Both inputs are normalized first, so the root, letter case and separator style do not
        /// affect the result.
        /// </summary>
        public static bool IsRelativeTo(string absolutePath, string relativePath) => IsRelativeTo(
            NormalizePath(absolutePath),
            NormalizePath(relativePath));

        public static bool IsRelativeTo(NormalizedPath absolutePath, NormalizedPath relativePath)
        {
            if (absolutePath == null)
            {
                throw new ArgumentNullException(nameof(absolutePath));
            }

            if (relativePath == null)
            {
                throw new ArgumentNullException(nameof(relativePath));
            }

            // A path is relative only if its normalized text contains "../"; backslash input
            // passes only after NormalizePath has converted it.
            if (!IsPathRelative(relativePath))
            {
                throw new ArgumentException($"Path {relativePath.Normalized} is not relative",
                    nameof(relativePath));
            }

            string absoluteNormalized = absolutePath.Normalized;
            string relativeNormalized = relativePath.Normalized;

            // Leading ".." segments are dropped, so "../../MUSIC/ROCK" gives [MUSIC, ROCK]. A ".."
            // after the first concrete segment is kept and matched below.
            string[] relativePathSegments = relativeNormalized.Split('/')
                .SkipWhile(x => x == RelativeSegment)
                .ToArray();

            // Reached when the path is made only of ".." segments, such as "../..".
            if (!relativePathSegments.Any())
            {
                throw new RelativePathContainsNoConcreteSegmentException(relativeNormalized);
            }

            // The absolute path is cut to begin at the first segment equal to the relative path's
            // first concrete segment, and it is empty if no segment matches.
            string[] absolutePathSegments = absoluteNormalized.Split('/')
                .SkipWhile(x => x != relativePathSegments.First())
                .ToArray();

            // Equal counts mean the relative path must reach the end of the absolute one. For
            // MUSIC/ROCK/SONG.MP3, "../ROCK/SONG.MP3" gives [ROCK, SONG.MP3] on both sides and
            // matches, while "../ROCK" does not.
            if (relativePathSegments.Length != absolutePathSegments.Length)
            {
                return false;
            }

            for (var i = 0; i < absolutePathSegments.Length; i++)
            {
                // A ".." inside the concrete part matches any segment at that position; other
                // segments must match exactly, which relies on the upper-casing.
                if (relativePathSegments[i] == RelativeSegment)
                {
                    continue;
                }

                if (absolutePathSegments[i] != relativePathSegments[i])
                {
                    return false;
                }
            }

            return true;
        }

        public static bool IsPathRelative(NormalizedPath path) => path.Normalized.Contains("../");

        // Convert to upper-case, forward-slash path, and remove root
        public static NormalizedPath NormalizePath(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException(nameof(path));
            }

            // The root from Path.GetPathRoot, such as "C:\" on Windows or "/" on Unix, goes to
            // ReplaceFirstOccurrence with an empty replacement.
            if (Path.IsPathRooted(path))
            {
                string pathRoot = Path.GetPathRoot(path);
                path = path.ReplaceFirstOccurrence(pathRoot, string.Empty);
            }

            string normalized = path.ToUpperInvariant();

            // Backslashes are converted only when no forward slash is present, so mixed text such
            // as "A\B/C" keeps its backslashes.
            bool containsWindowsSeparator = normalized.Contains(WindowsSeparator);
            if (!normalized.Contains(UnixSeparator))
            {
                if (containsWindowsSeparator)
                {
                    normalized = normalized.Replace(WindowsSeparator, UnixSeparator);
                }
            }

            // Runs of slashes collapse to one: "A//B///C" becomes "A/B/C".
            normalized = Regex.Replace(normalized, @"[/]{2,}", "/");

            // Original holds the path after the root step, not the caller's input.
            return new NormalizedPath(path, normalized);
        }

        public static bool TrySplitToFolderFilePair(string path, out FolderFilePair pair)
        {
            pair = null;
            // Splits on both separator kinds, drops empty segments and takes the last two in
            // reverse, so index 0 is the file and index 1 its folder. For example,
            // "C:\Music\Rock\song.mp3" gives folder "Rock" and file "song.mp3".
            string[] lastTwoPathElements = path.Split(Separators, StringSplitOptions.RemoveEmptyEntries)
                .Reverse()
                .Take(2)
                .ToArray();

            // A path with fewer than two segments, such as "song.mp3", cannot form a pair, and
            // pair stays null.
            if (lastTwoPathElements.Length != 2)
            {
                return false;
            }

            pair = new FolderFilePair(lastTwoPathElements[1], lastTwoPathElements[0]);
            return true;
        }

        /// <summary>
        /// The result is false if either path has fewer than two segments. Otherwise the folder and
        /// file names must match exactly, with case, whatever comes before them.
        /// </summary>
        public static bool AreEqualByFolderFilePair(string firstPath, string secondPath) =>
            TrySplitToFolderFilePair(firstPath, out var firstPair) &&
            TrySplitToFolderFilePair(secondPath, out var secondPair) &&
            firstPair.Equals(secondPair);
    }
}
