/*
 * Wraps text in a Sentence that keeps only its normalized form, so equality, hashing, prefix and
 * substring checks compare normalized strings and differently written inputs can match. The string
 * extension is a shortcut to the constructor. The tokenizer splits a raw string on spaces into
 * words of at least three characters.
 */
using System.Collections.Generic;

namespace IxmeRen.Shared.SearchEngine.StringProcessing
{
    public class Sentence
    {
        private readonly string _value;

        public Sentence(string value)
        {
            // Null is treated as empty, and every other input goes through
            // StringNormalization.Normalize, so _value never holds raw text.
            _value = StringNormalization.Normalize(value ?? string.Empty);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Sentence);
        }

        public bool Equals(Sentence sentence)
        {
            if (ReferenceEquals(sentence, null))
            {
                return false;
            }

            if (ReferenceEquals(this, sentence))
            {
                return true;
            }

            if (GetType() != sentence.GetType())
            {
                return false;
            }

            // Compares the normalized values ordinally, which matches GetHashCode so that equal
            // sentences hash alike in sets and dictionaries.
            return _value.Equals(sentence._value);
        }

        public static bool operator ==(Sentence left, Sentence right)
        {
            // Compares the normalized strings, and two null operands compare equal because both
            // sides become null.
            return string.Equals(left?.ToString(), right?.ToString());
        }

        public static bool operator !=(Sentence left, Sentence right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return _value;
        }

        public bool StartsWith(Sentence sentence)
        {
            return _value.StartsWith(sentence._value);
        }

        public bool Contains(Sentence sentence)
        {
            return _value.Contains(sentence._value);
        }

        public Sentence Replace(string oldValue, string newValue)
        {
            // The constructor normalizes the replaced text again, so the new characters follow the
            // same rules.
            return new Sentence(_value.Replace(oldValue, newValue));
        }
    }

    public static class StringToSentenceExtension
    {
        public static Sentence ToSentence(this string s)
        {
            return new Sentence(s);
        }
    }

    internal class SentenceTokenizator
    {
        private const int MinWordLength = 3;

        public static string[] GetTokens(string sentence)
        {
            var result = new List<string>();
            var words = sentence.Split(' ');
            foreach (var word in words)
            {
                // Drops short words and the empty entries that Split yields for consecutive
                // spaces, so "a big  cat" gives ["big", "cat"].
                if (word.Length < MinWordLength)
                {
                    continue;
                }

                result.Add(word);
            }

            return result.ToArray();
        }
    }
}
