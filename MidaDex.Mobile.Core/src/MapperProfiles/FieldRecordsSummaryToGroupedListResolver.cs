/*
 * Builds one FieldsRecordsList per summary, in source order, pairing the field name with its crop
 * protection records mapped through the active mapper, which needs a DTO-to-record element map
 * such as the one CropProtectionRecordProfile declares.
 */
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using AutoMapper;
using System.Collections.Generic;
using System.Linq;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class FieldRecordsSummaryToGroupedListResolver : ITypeConverter<IList<FieldRecordsSummaryDto>, IList<FieldsRecordsList>>
    {
        public IList<FieldsRecordsList> Convert(IList<FieldRecordsSummaryDto> source, IList<FieldsRecordsList> destination, ResolutionContext context)
        {
            return source
                .Select(x => new FieldsRecordsList(
                    x.FieldName,
                    context.Mapper.Map<IList<CropProtectionRecord>>(x.CropProtectionRecords)
                )).ToList();
        }
    }

}
