/*
 * Marks a DTO that carries a settable list of tracks.
 */
using IxmeRen.Lib.Tidl.Models.Dto;
using System.Collections.Generic;

namespace IxmeRen.Lib.Tidl.Models.Dto.Base.Interfaces;

public interface ITidalDtoWithTracks
{
    List<TidalTrackDto> Tracks { get; set; }
}
