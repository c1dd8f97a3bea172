/*
 * Registers FieldRecordsSummaryToGroupedListResolver to turn a list of field summaries into a list
 * of per-field record groups.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using AutoMapper;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class FieldRecordsSummaryProfile : Profile
    {
        public FieldRecordsSummaryProfile()
        {
            CreateMap<IList<FieldRecordsSummaryDto>, IList<FieldsRecordsList>>()
                .ConvertUsing<FieldRecordsSummaryToGroupedListResolver>();
        }
    }
}
