/*
 * Display names and descriptions for two matching presets, exact and broad. The broad description
 * is static readonly because it embeds Environment.NewLine.
 */
using System;

namespace IxmeRen.Shared.Consts
{
    public static class UiTransferPresetConsts
    {
        public const string ExactMatchName = "Exact match";
        public const string ExactMatchDescription = "Exact match means less songs will be copied but you will get better transfer accuracy";

        public const string BroadMatchName = "Broad match";

        /// <summary>
        /// Yields two lines: the summary, then the parenthetical caveat.
        /// </summary>
        public static readonly string BroadMatchDescription = $"Broad match means more songs will be copied but you will get worse transfer accuracy{Environment.NewLine}(some songs could be copied with incorrect song title, not correct artist name)";
    }

}
