/*
 * Builds the request body that makes the current customer follow an artist. The follow is written
 * as a FOLLOWS edge from a CUSTOMER source to an ARTIST target. Source, Target and Edge are the
 * plain JSON shapes of that edge.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AmazonMusic
{
	public class Source
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
	}

	public class Target
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
	}
	
	public class Edge
	{
		[JsonProperty("source")]
		public Source Source { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }

		[JsonProperty("target")]
		public Target Target { get; set; }
	}
	public class FollowArtistByAsin : AmazonUser
	{
		/// <summary>
		/// Private, so Json.NET doesn't serialize the list itself, and only its first entry reaches
		/// the JSON.
		/// </summary>
		private List<string> _asinList;
		public FollowArtistByAsin( List<string> asinList )
		{
			_asinList = asinList;
		}
		[JsonProperty("deviceId")]
		public new string DeviceId3 => DeviceId;
		[JsonProperty("deviceType")]
		public new string DeviceType3 => DeviceType;
		[JsonProperty("musicTerritory")]
		public new string MusicTerritory3 => MusicTerritory;
		[JsonProperty("customerId")]
		public new string CustomerId3 => CustomerId;
		/// <summary>
		/// Rebuilt on each read with exactly one edge. Its target id is the first ASIN in the list,
		/// or null when the list is empty, and a null list throws when the property is read.
		/// </summary>
		[JsonProperty("edges")]
		public List<Edge> Edges =>
			new List<Edge>
			{
				new Edge
				{
					Source = new Source
					{
						Id = CustomerId,
						Type = "CUSTOMER"
					},
					Type = "FOLLOWS",
					Target = new Target
					{
						Id = _asinList.FirstOrDefault(),
						Type = "ARTIST"
					}
				}
			};
	}
}
