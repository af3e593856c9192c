/*
 * Reads a JSON file holding an array of track objects and turns each one into an
 * IxmeRenSimpleTrack with its title, artist, album and album-art link. FilesMask limits file
 * choice to .json files.
 */
using IxmeRen.Enum;
using IxmeRen.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace IxmeRen.ViewModel.SectionViewModels
{
	public class JsonViewModel : FileViewModel
	{
		public JsonViewModel(MainViewModelBase m) : base(m)
		{
			Title = "Json";
			SourceType = DataSource.Json;
			LogoKey = LogoStyleKey.JsonLogo;
		}

		protected override string FilesMask => "(*.json)|*.json";

		public override List<IxmeRenSimpleTrack> LoadTracks(string path)
		{
			var ret = new List<IxmeRenSimpleTrack>();
			// Reads the whole file at once and expects a top-level JSON array; fields are matched
			// to Track properties by the JsonProperty names below.
			var items = JsonConvert.DeserializeObject<List<Track>>(File.ReadAllText(path));
			foreach (var item in items)
			{
				var s = new IxmeRenSimpleTrack
				{
					Title = item.Title,
					Artist = item.Artist,
					Album = item.Album,
					ImageLink = item.AlbumArt
				};
				ret.Add(s);
			}
			return ret;
		}

		public class Track
		{
			[JsonProperty("service")]
			public string Service { get; set; }
			[JsonProperty("uri")]
			public string Uri { get; set; }
			[JsonProperty("title")]
			public string Title { get; set; }
			[JsonProperty("artist")]
			public string Artist { get; set; }
			[JsonProperty("album")]
			public string Album { get; set; }
			[JsonProperty("albumArt")]
			public string AlbumArt { get; set; }
		}
	}
}
