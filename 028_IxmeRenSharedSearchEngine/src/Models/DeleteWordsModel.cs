/*
 * Two word lists that SortPriorityHelper.GetInappropriateWords fills from the version table.
 */
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.Models;

public class DeleteWordsModel
{
    public List<string> DeleteWords { get; set; } = new List<string>();

    public List<string> ReplaceWords { get; set; } = new List<string>();

    /// <summary>
    /// true appends to ReplaceWords and false to DeleteWords. Duplicates are kept.
    /// </summary>
    public void AddWords(bool value, string[] words)
    {
        if (value)
        {
            ReplaceWords.AddRange(words);
            return;
        }

        DeleteWords.AddRange(words);
    }
}
