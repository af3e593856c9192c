namespace IxmeRen.ViewModels.ViewModels.ContactSupport;

/// <summary>
/// A subject that a support letter can be sent under, as the contact support page lists it.
/// </summary>
public class SupportSubject
{
    public SupportSubject(string title)
    {
        Title = title;
    }

    public string Title { get; }

    public override string ToString() => Title;
}
