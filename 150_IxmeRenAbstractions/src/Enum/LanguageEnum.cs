namespace IxmeRen.Abstractions.Enum;

/// <summary>
/// The languages of the program's strings; each has a strings file of its name (Localization/Languages).
/// </summary>
public enum LanguageEnum
{
    English,
    Ukrainian,
    German,
    French,
    Russian,
    Italian,
    Portuguese,
    Dutch,
    Spanish
}
