/*
 * Item kinds and attribute kinds together, numbered from zero in declaration order.
 */
using System;

namespace IxmeRen.Enum
{
	public enum MediaType
	{
		PlayList,
		Track,
		Album,
		Artist,
		Count,
		Duration,
		Fans,
		ReleaseDate,
	}
}
