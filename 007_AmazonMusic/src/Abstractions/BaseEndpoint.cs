using AmazonMusic.Builders.AnonymousSearch.Base;
using AmazonMusic.Exceptions;
using IxmeRen.Lib.AmazonMusic.Exceptions;
using IxmeRen.Lib.AmazonMusic.Models.AnonymousSearch;
using IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library;

namespace AmazonMusic.Abstractions;

/// <summary>
/// What every endpoint shares: the user, the request sender, the renewal of run-out tokens, the
/// reading of paged lists and the anonymous catalogue search.
/// </summary>
public abstract class BaseEndpoint
{
    protected BaseEndpoint(AmazonUser amazonUser)
    {
        User = amazonUser;
        Request = new AmazonRequest(amazonUser);
    }

    protected AmazonUser User { get; }

    protected UserInfo UserInfo => User.UserInfo;

    protected AmazonRequest Request { get; }

    /// <summary>
    /// Runs the call; when the session's tokens ran out, renews them once and runs it again.
    /// </summary>
    protected async Task<T> Invoke<T>(Func<Task<T>> call)
    {
        try
        {
            return await call();
        }
        catch (AmazonRefreshingTokenException)
        {
            await User.RefreshUserInfoAsync();
            return await call();
        }
    }

    /// <summary>
    /// Reads a list page by page, the first with a null token and each later one with the token
    /// of the page before, until a page names no next page, is empty, or repeats its token.
    /// </summary>
    protected async Task<List<TResult>> ExecutePagedLibraryRequest<TResult, TItem>(
        Func<string, Task<LibraryPage<TItem>>> fetchPage, Func<TItem, TResult> convert)
    {
        var result = new List<TResult>();
        string token = null;
        do
        {
            var page = await fetchPage(token);
            if (page?.Items == null || page.Items.Count == 0)
                break;

            result.AddRange(page.Items.Select(convert));
            token = page.NextToken == token ? null : page.NextToken;
        } while (!string.IsNullOrEmpty(token));

        return result;
    }

    /// <summary>
    /// The catalogue rows that the built search finds; a failed search throws
    /// AnonymousSearchException naming the title.
    /// </summary>
    protected async Task<List<AnonymousSearchItem>> AnonymousSearch(AnonymousRequestBuilderBase builder, string title)
    {
        try
        {
            var response = await Request.ExecuteWebClientTextRequest<LibraryResponse<AnonymousSearchItem>>(builder.Url, builder.Build());
            return response?.GetTemplateItems() ?? new List<AnonymousSearchItem>();
        }
        catch (Exception e) when (e is not AnonymousSearchException)
        {
            throw new AnonymousSearchException($"Search for \"{title}\" failed", e);
        }
    }
}
