/*
 * Contract for converting a list of paged response models into DTOs.
 */
using IxmeRen.Lib.Tidl.Models.Base;
using IxmeRen.Lib.Tidl.Models.Dto.Base;
using System.Collections.Generic;

namespace IxmeRen.Lib.Tidl.Helper.DtoConverters.Base;

internal interface IDtoConverter<TData, TDto>
    where TDto : TidalDtoBase
{
    List<TDto> ConvertToDto(List<RootDataModel<TData>> data);
}
