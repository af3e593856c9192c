using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;

/// <summary>
/// An answer of the web player's page service: a list of methods for the player to run. The
/// first page of a list comes as a template whose widgets hold the items; a later page comes as
/// a method that appends items to the widget.
/// </summary>
public class LibraryResponse<T>
{
    [JsonProperty("methods")]
    public List<LibraryMethod<T>> Methods { get; set; } = new();

    /// <summary>
    /// The items of a first page: those of every widget of every template.
    /// </summary>
    public List<T> GetTemplateItems() =>
        Methods.Where(x => x.Template?.Widgets != null)
            .SelectMany(x => x.Template.Widgets)
            .SelectMany(x => x.Items ?? new List<T>())
            .ToList();

    /// <summary>
    /// The items of a later page: those that the methods append.
    /// </summary>
    public List<T> GetAppendedItems() =>
        Methods.SelectMany(x => x.Items ?? new List<T>()).ToList();

    /// <summary>
    /// The token of the page after this one, which the end-of-widget action carries; null on the
    /// last page.
    /// </summary>
    public string GetNextToken()
    {
        var actions = Methods.Select(x => x.OnEndOfWidget)
            .Concat(Methods.Where(x => x.Template?.Widgets != null).SelectMany(x => x.Template.Widgets).Select(x => x.OnEndOfWidget))
            .Where(x => x != null);

        return actions.Select(FindNextToken).FirstOrDefault(x => x != null);
    }

    /// <summary>
    /// The first "nextToken" string in the action, also inside a JSON text that one of its values
    /// holds.
    /// </summary>
    private static string FindNextToken(JToken token)
    {
        var tokens = token is JContainer container ? container.DescendantsAndSelf() : new[] { token };
        foreach (var item in tokens)
        {
            if (item is JProperty { Name: "nextToken" } property && property.Value.Type == JTokenType.String)
                return (string)property.Value;

            if (item is JValue { Type: JTokenType.String } value && ((string)value).TrimStart().StartsWith('{'))
            {
                try
                {
                    var inner = FindNextToken(JToken.Parse((string)value));
                    if (inner != null)
                        return inner;
                }
                catch (JsonReaderException)
                {
                }
            }
        }

        return null;
    }
}

public class LibraryMethod<T>
{
    [JsonProperty("interface")]
    public string Interface { get; set; }

    [JsonProperty("template")]
    public LibraryTemplate<T> Template { get; set; }

    [JsonProperty("items")]
    public List<T> Items { get; set; }

    [JsonProperty("onEndOfWidget")]
    public JToken OnEndOfWidget { get; set; }
}

public class LibraryTemplate<T>
{
    [JsonProperty("widgets")]
    public List<LibraryWidget<T>> Widgets { get; set; }

    [JsonProperty("templateData")]
    public TemplateData TemplateData { get; set; }
}

public class LibraryWidget<T>
{
    [JsonProperty("items")]
    public List<T> Items { get; set; }

    [JsonProperty("onEndOfWidget")]
    public JToken OnEndOfWidget { get; set; }
}

/// <summary>
/// What a page says about itself: its title and its own link.
/// </summary>
public class TemplateData
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("deeplink")]
    public string Deeplink { get; set; }
}

/// <summary>
/// One page of a list and the token of the next.
/// </summary>
public class LibraryPage<T>
{
    public List<T> Items { get; set; } = new();

    public string NextToken { get; set; }
}
