/*
 * Session details: a session id, a numeric profile id, a type and a session time.
 */
using System;

namespace iHeartRadio.Parser.Model.Options
{

    public class AutificationOption
    {
        public string SessionId { get; set; }
        public int ProfileId { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Stored as a DateTime, a point in time, not a TimeSpan length.
        /// </summary>
        public DateTime SessionDuration { get; set; }
    }
}
