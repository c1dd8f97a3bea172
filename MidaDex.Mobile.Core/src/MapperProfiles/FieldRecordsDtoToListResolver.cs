/*
 * Flattens a FieldRecordsDto into a list of IFieldRecord by mapping each crop protection entry
 * through the active mapper; only CropProtectionRecords is read.
 */
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using AutoMapper;
using System.Collections.Generic;
using System.Linq;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class FieldRecordsDtoToListResolver : ITypeConverter<FieldRecordsDto, IList<IFieldRecord>>
    {
        public IList<IFieldRecord> Convert(FieldRecordsDto source, IList<IFieldRecord> destination, ResolutionContext context)
        {
            return source.CropProtectionRecords
                .Select(x => context.Mapper.Map<CropProtectionRecord>(x))
                .ToList<IFieldRecord>();
        }
    }
}
