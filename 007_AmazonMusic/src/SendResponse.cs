/*
 * Has no JsonProperty attributes, so the camelCase property names themselves are the JSON keys
 * matched.
 */
using System.Collections.Generic;

namespace AmazonMusic
{
	public class SendResponse
	{
		public List<string> ineligibleAsins { get; set; }

		public List<string> scheduledAsins { get; set; }
	}
}
