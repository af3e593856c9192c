// Stand-in for the EmbedIO package (Unosquare), which no registry here serves: controllers whose
// methods answer the verb and path named in their WebApiHandler attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Unosquare.Labs.EmbedIO.Constants;

namespace Unosquare.Labs.EmbedIO.Modules;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class WebApiHandlerAttribute : Attribute
{
    public WebApiHandlerAttribute(HttpVerbs verb, string path)
    {
        Verb = verb;
        Path = path;
    }

    public HttpVerbs Verb { get; }

    public string Path { get; }
}

public abstract class WebApiController
{
    protected WebApiController(IHttpContext context)
    {
        HttpContext = context;
    }

    public IHttpContext HttpContext { get; }
}

public class WebApiModule
{
    private readonly List<(WebApiHandlerAttribute Handler, Type Controller, MethodInfo Method)> _routes = new();

    public void RegisterController<T>() where T : WebApiController
    {
        foreach (var method in typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Instance))
        {
            foreach (var handler in method.GetCustomAttributes<WebApiHandlerAttribute>())
            {
                _routes.Add((handler, typeof(T), method));
            }
        }
    }

    /// <summary>
    /// Runs the first handler whose verb and path (case-insensitive) match the request, on a new
    /// controller for that request; false when none matches.
    /// </summary>
    internal async Task<bool> HandleRequestAsync(IHttpContext context)
    {
        Enum.TryParse<HttpVerbs>(context.Request.HttpMethod, true, out var verb);
        var path = context.Request.Url.AbsolutePath;

        var route = _routes.FirstOrDefault(r =>
            (r.Handler.Verb == HttpVerbs.Any || r.Handler.Verb == verb)
            && string.Equals(r.Handler.Path, path, StringComparison.OrdinalIgnoreCase));

        if (route.Method == null) return false;

        var controller = Activator.CreateInstance(route.Controller, context);
        var result = route.Method.Invoke(controller, null);

        if (result is Task<bool> answered) return await answered.ConfigureAwait(false);
        if (result is Task task) await task.ConfigureAwait(false);

        return result is not bool handled || handled;
    }
}
