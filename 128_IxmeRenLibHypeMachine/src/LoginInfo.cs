/*
 * Base for login descriptions: form fields to post and the target URL.
 */
using System.Collections.Specialized;

namespace IxmeRen.Lib.HypeMachine
{
    public abstract class LoginInfo
    {
        public NameValueCollection LoginValues { get; set; }

        public string LoginUrl { get; set; }
    }
}
