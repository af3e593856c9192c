/*
 * Scores how alike two titles or names are, returning either a yes/no verdict at a percentage
 * accuracy or a value from 0 to 1. One family builds on FuzzySharp ratios computed after the two
 * Sentence values are normalized against each other. The other splits both strings into tokens,
 * pairs them by case-insensitive identity or a length-scaled Levenshtein distance, and weighs
 * matched against unmatched characters. Each scorer first asks
 * StringSimilarity.StringsEqualityCheck for an immediate verdict and uses it when one is given.
 * The string overloads only convert to Sentence and delegate.
 */
using System;
using FuzzySharp;
using System.Collections.Generic;
using System.Linq;


namespace IxmeRen.Shared.SearchEngine.StringProcessing;


public static class FuzzyStringSimilarity
{
    private const decimal ThresholdSentence = 0.35m;
    private const decimal ComparisonAccuracy = 65m;
    
    /// <summary>
    /// Shifts a 0–100 accuracy into a multiplier: 65 gives 0.65 + 0.5 = 1.15, 0 gives 0.5 and 100
    /// gives 1.5, so a higher accuracy raises every threshold it scales.
    /// </summary>
    private static decimal CalculateAccuracy(decimal comparisonAccuracy)
    {
        return comparisonAccuracy / 100m + 0.5m;
    }
    
    public static bool IsFuzzyEqual(Sentence first, Sentence second, decimal comparisonAccuracy = ComparisonAccuracy)
    {
        decimal accuracyValue = CalculateAccuracy(comparisonAccuracy);
        
        (first, second) = first.Normalize(second);
        
        // At the default accuracy the token score must reach 0.35 × 1.15 = 0.4025.
        return ThresholdSentence * accuracyValue <= CalculateFuzzyEqualValue(first, second);
    }
    
    public static bool IsFuzzyEqual(string first, string second, decimal comparisonAccuracy = ComparisonAccuracy)
    {
        return IsFuzzyEqual(first.ToSentence(), second.ToSentence(), comparisonAccuracy);
    }
    
    public static bool IsCommonEqual(Sentence first, Sentence second, decimal comparisonAccuracy = ComparisonAccuracy)
    {
        decimal accuracyValue = CalculateAccuracy(comparisonAccuracy);

        // A definite answer from the plain-string check is returned before normalization, so
        // normalization never gets the chance to reverse it.
        bool? stringsEqualityCheck = StringSimilarity.StringsEqualityCheck(first.ToString(), second.ToString());
        if (stringsEqualityCheck.HasValue)
        {
            return stringsEqualityCheck.Value;
        }
        
        (first, second) = first.Normalize(second);
        
        decimal[] values =
        [
            Fuzz.Ratio(first.ToString(), second.ToString()) / 100m,
            Fuzz.PartialRatio(first.ToString(), second.ToString()) / 100m,
            Fuzz.TokenSortRatio(first.ToString(), second.ToString()) / 100m,
            Fuzz.PartialTokenSortRatio(first.ToString(), second.ToString()) / 100m,
        ];

        // At accuracy 65 a ratio counts as high at 0.5 + 0.25 × 1.15 = 0.7875 or more, and every
        // ratio must be at least 0.2 + 0.2 × 1.15 = 0.43; both conditions must hold.
        int trueCount = values.Count(x => x >= 0.5m + 0.25m * accuracyValue);
        bool trueAtLeastTwo = trueCount >= 2;
        bool notAnyLess = !values.Any(x => x < 0.2m + 0.2m * accuracyValue);

        return trueAtLeastTwo && notAnyLess;
    }
    
    public static bool IsCommonEqual(string first, string second, decimal comparisonAccuracy = ComparisonAccuracy)
    {
        return IsCommonEqual(first.ToSentence(), second.ToSentence(), comparisonAccuracy);
    }

    public static bool IsStringsCommonEqual(string first, string second, uint comparisonAccuracy)
    {
        // The comparison is strict, so at accuracy 65 the averaged value must exceed 0.65, and
        // exactly 0.65 fails.
        return comparisonAccuracy < 100m * CalculateCommonEqualValue(first, second);
    }

    public static decimal CalculateFuzzyEqualValue(Sentence first, Sentence second)
    {
        var stringsEqualityCheck = StringSimilarity.StringsEqualityCheck(first.ToString(), second.ToString());
        
        if (stringsEqualityCheck.HasValue)
        {
            return stringsEqualityCheck.Value ? decimal.One : decimal.Zero;
        }
        
        string[] tokensFirst = SentenceTokenizator.GetTokens(first.ToString());
        string[] tokensSecond = SentenceTokenizator.GetTokens(second.ToString());

        // Matched weight counts the first side's token lengths, or both halves of a merged pair.
        // The score is matched / (total − matched), which reads as overlap over union: sides with
        // token lengths [5, 5] and [5] sharing one token give 5 / (15 − 5) = 0.5, and identical
        // sides give 1.
        int weightMatched = GetFuzzyEqualsTokens(tokensFirst, tokensSecond).Sum(TokenWeight);
        int weightTotal = tokensFirst.Sum(TokenWeight) + tokensSecond.Sum(TokenWeight);
        decimal denominator = weightTotal - weightMatched;
        decimal equalsValue = 0.0m;

        // The denominator reaches zero when both sides yield no tokens, and the score then stays
        // 0.
        if (denominator != 0.0m)
        {
            equalsValue = weightMatched / denominator;
        }

        return equalsValue < decimal.Zero ? decimal.Zero : equalsValue;
    }

    private static int TokenWeight(string token)
    {
        // Each token weighs at least 1, so a null or empty token still counts toward the total.
        return Math.Max(1, token?.Length ?? 0);
    }

    public static decimal CalculateFuzzyEqualValue(string first, string second)
    {
        return CalculateFuzzyEqualValue(first.ToSentence(), second.ToSentence());
    }

    /// <summary>
    /// Matching is greedy and one-to-one: each first-side token takes the earliest unused
    /// second-side token it equals. The used flags are then shared with the merge passes, so no
    /// token is counted twice.
    /// </summary>
    private static string[] GetFuzzyEqualsTokens(string[] tokensFirst, string[] tokensSecond)
    {
        List<string> equalsTokens = [];
        bool[] usedFirst = new bool[tokensFirst.Length];
        bool[] usedSecond = new bool[tokensSecond.Length];

        for (int i = 0; i < tokensFirst.Length; i++)
        {
            for (int j = 0; j < tokensSecond.Length; j++)
            {
                if (!usedSecond[j] && IsTokensFuzzyEqual(tokensFirst[i], tokensSecond[j]))
                {
                    equalsTokens.Add(tokensFirst[i]);
                    usedFirst[i] = true;
                    usedSecond[j] = true;
                    break;
                }
            }
        }

        MatchMergedAdjacentTokens(tokensFirst, usedFirst, tokensSecond, usedSecond, equalsTokens);
        // The merge pass runs in both directions, so a split name is caught whichever side it
        // appears on.
        MatchMergedAdjacentTokens(tokensSecond, usedSecond, tokensFirst, usedFirst, equalsTokens);
        return equalsTokens.ToArray();
    }

    // "Lady Gaga" vs "Ladygaga": joining two adjacent tokens into one can make them equal.
    // Both source tokens are counted as consumed (each with its own weight) so that coverage
    // stays consistent with the non-merged matching above.
    private static void MatchMergedAdjacentTokens(string[] tokensA, bool[] usedA, string[] tokensB, bool[] usedB, ICollection<string> equalsTokens)
    {
        for (int i = 0; i < tokensA.Length - 1; i++)
        {
            if (usedA[i] || usedA[i + 1])
            {
                continue;
            }

            string merged = tokensA[i] + tokensA[i + 1];
            for (int j = 0; j < tokensB.Length; j++)
            {
                if (!usedB[j] && IsTokensFuzzyEqual(merged, tokensB[j]))
                {
                    equalsTokens.Add(tokensA[i]);
                    equalsTokens.Add(tokensA[i + 1]);
                    usedA[i] = true;
                    usedA[i + 1] = true;
                    usedB[j] = true;
                    break;
                }
            }
        }
    }

    // Tokens count as equal when they are identical or close in edit (Levenshtein) distance,
    // relative to their length: longer tokens tolerate more edits.
    private static bool IsTokensFuzzyEqual(string firstToken, string secondToken)
    {
        if (firstToken.Equals(secondToken, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // The budget comes from the shorter token. A length gap above the budget already forces
        // the distance over it, so the table is skipped in that case.
        int budget = GetEditDistanceBudget(Math.Min(firstToken.Length, secondToken.Length));

        if (budget == 0 || Math.Abs(firstToken.Length - secondToken.Length) > budget)
        {
            return false;
        }

        return GetLevenshteinDistance(firstToken, secondToken) <= budget;
    }

    /// <summary>
    /// Tokens of 5 characters or fewer must match exactly, ignoring case. Lengths 6, 7–8 and 9 or
    /// more allow 1, 2 and 3 edits, so "beyonce" against "beyoncé" (length 7, distance 1) matches.
    /// </summary>
    private static int GetEditDistanceBudget(int length)
    {
        return length switch
        {
            <= 5 => 0,
            <= 6 => 1,
            <= 8 => 2,
            _ => 3,
        };
    }

    private static int GetLevenshteinDistance(string first, string second)
    {
        int firstLength = first.Length;
        int secondLength = second.Length;
        // Cell [i, j] holds the edit distance between the first i characters of one string and the
        // first j of the other. Characters are compared case-sensitively here, unlike the identity
        // check above.
        int[,] distances = new int[firstLength + 1, secondLength + 1];

        for (int i = 0; i <= firstLength; i++)
        {
            distances[i, 0] = i;
        }

        for (int j = 0; j <= secondLength; j++)
        {
            distances[0, j] = j;
        }

        for (int i = 1; i <= firstLength; i++)
        {
            for (int j = 1; j <= secondLength; j++)
            {
                int substitution = first[i - 1] == second[j - 1] ? 0 : 1;
                distances[i, j] = Math.Min(
                    Math.Min(distances[i - 1, j] + 1, distances[i, j - 1] + 1),
                    distances[i - 1, j - 1] + substitution);
            }
        }

        return distances[firstLength, secondLength];
    }
    
    public static decimal CalculateCommonEqualValue(Sentence first, Sentence second)
    {
        bool? stringsEqualityCheck = StringSimilarity.StringsEqualityCheck(first.ToString(), second.ToString());
        if (stringsEqualityCheck.HasValue)
        {
            return stringsEqualityCheck.Value ? 1.0m : 0.0m;
        }
        
        (first, second) = first.Normalize(second);
        
        decimal fuzz = (decimal)Fuzz.Ratio(first.ToString(), second.ToString()) / 100m;
        decimal fuzzSort = (decimal)Fuzz.TokenSortRatio(first.ToString(), second.ToString()) / 100m;

        // The result is the mean of the plain and token-sorted ratios, so ratios of 80 and 100
        // give 0.9.
        return (fuzz + fuzzSort) / 2;
    }

    public static decimal CalculateCommonEqualValue(string? first, string? second)
    {
        // Null inputs become empty strings, so a missing album or artist can still be scored and
        // sorted rather than throwing.
        first ??= string.Empty;
        second ??= string.Empty;

        return CalculateCommonEqualValue(first.ToSentence(), second.ToSentence());
    }
}
