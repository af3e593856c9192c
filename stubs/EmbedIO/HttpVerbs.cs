// Stand-in for the EmbedIO package (Unosquare), which no registry here serves: the HTTP verbs
// that a WebApiHandler answers.
namespace Unosquare.Labs.EmbedIO.Constants;

public enum HttpVerbs
{
    Any,
    Delete,
    Get,
    Head,
    Options,
    Patch,
    Post,
    Put
}
