// Stand-in for the InstagramApiSharp package (not served by any registry here): the members that
// 135_IxmeRenLibSharaSocialNetworkInst calls. Instagram is a sign-in service, so this is a plain
// stand-in: it builds the client as asked, and every sign-in and upload answers that it failed,
// with a message saying that Instagram is not available in this build. Nothing is sent anywhere.
using System;
using System.Threading.Tasks;
using InstagramApiSharp.Classes;
using InstagramApiSharp.Classes.Models;
using InstagramApiSharp.Logger;

namespace InstagramApiSharp.Classes
{
    public class UserSessionData
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class ResultInfo
    {
        public ResultInfo(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public interface IResult<out T>
    {
        bool Succeeded { get; }
        T Value { get; }
        ResultInfo Info { get; }
    }

    internal sealed class FailedResult<T> : IResult<T>
    {
        internal const string NotAvailable = "Instagram is not available in this build";

        public bool Succeeded => false;
        public T Value => default;
        public ResultInfo Info { get; } = new(NotAvailable);
    }

    /// <summary>
    /// The pause between requests, drawn between the two bounds.
    /// </summary>
    public class RequestDelay
    {
        private RequestDelay(TimeSpan min, TimeSpan max)
        {
            Min = min;
            Max = max;
        }

        public TimeSpan Min { get; }
        public TimeSpan Max { get; }

        public static RequestDelay FromSeconds(int min, int max) =>
            new(TimeSpan.FromSeconds(min), TimeSpan.FromSeconds(max));
    }
}

namespace InstagramApiSharp.Classes.Models
{
    public enum InstaLoginResult
    {
        Success,
        BadPassword,
        Exception
    }

    public class InstaImage
    {
        public byte[] ImageBytes { get; set; }
    }

    public class InstaStoryMedia
    {
    }
}

namespace InstagramApiSharp.Logger
{
    public enum LogLevel
    {
        None,
        Exceptions,
        All
    }

    public interface IInstaLogger
    {
    }

    public class DebugLogger : IInstaLogger
    {
        public DebugLogger(LogLevel logLevel)
        {
            LogLevel = logLevel;
        }

        public LogLevel LogLevel { get; }
    }
}

namespace InstagramApiSharp.API.Processors
{
    public interface IStoryProcessor
    {
        Task<IResult<InstaStoryMedia>> UploadStoryPhotoAsync(InstaImage image, string caption, object uploadOptions = null);
    }

    internal sealed class StoryProcessor : IStoryProcessor
    {
        public Task<IResult<InstaStoryMedia>> UploadStoryPhotoAsync(InstaImage image, string caption, object uploadOptions = null) =>
            Task.FromResult<IResult<InstaStoryMedia>>(new FailedResult<InstaStoryMedia>());
    }
}

namespace InstagramApiSharp.API
{
    using InstagramApiSharp.API.Processors;

    public interface IInstaApi
    {
        IStoryProcessor StoryProcessor { get; }
        Task<IResult<InstaLoginResult>> LoginAsync();
    }

    internal sealed class InstaApi : IInstaApi
    {
        public IStoryProcessor StoryProcessor { get; } = new StoryProcessor();

        public Task<IResult<InstaLoginResult>> LoginAsync() =>
            Task.FromResult<IResult<InstaLoginResult>>(new FailedResult<InstaLoginResult>());
    }
}

namespace InstagramApiSharp.API.Builder
{
    using InstagramApiSharp.API;

    public interface IInstaApiBuilder
    {
        IInstaApiBuilder SetUser(UserSessionData user);
        IInstaApiBuilder UseLogger(IInstaLogger logger);
        IInstaApiBuilder SetRequestDelay(RequestDelay delay);
        IInstaApi Build();
    }

    public class InstaApiBuilder : IInstaApiBuilder
    {
        private UserSessionData _user;

        private InstaApiBuilder()
        {
        }

        public static IInstaApiBuilder CreateBuilder() => new InstaApiBuilder();

        public IInstaApiBuilder SetUser(UserSessionData user)
        {
            _user = user;
            return this;
        }

        /// <summary>
        /// The logger is ignored here, while the library's builder passes it to the client it
        /// builds.
        /// </summary>
        public IInstaApiBuilder UseLogger(IInstaLogger logger) => this;

        /// <summary>
        /// The delay is ignored here, while the library's builder keeps it for the client.
        /// </summary>
        public IInstaApiBuilder SetRequestDelay(RequestDelay delay) => this;

        public IInstaApi Build()
        {
            if (_user == null)
                throw new ArgumentNullException(nameof(_user), "User session data must be set before Build");

            return new InstaApi();
        }
    }
}
