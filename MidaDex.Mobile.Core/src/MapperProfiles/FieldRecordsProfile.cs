/*
 * Registers FieldRecordsDtoToListResolver as the whole conversion from a FieldRecordsDto to a list
 * of IFieldRecord.
 */
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using AutoMapper;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class FieldRecordsProfile : Profile
    {
        public FieldRecordsProfile()
        {
            CreateMap<FieldRecordsDto, IList<IFieldRecord>>()
                .ConvertUsing<FieldRecordsDtoToListResolver>();
        }
    }
}
