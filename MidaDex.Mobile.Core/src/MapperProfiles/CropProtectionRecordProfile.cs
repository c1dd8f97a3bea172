/*
 * Maps crop protection records between the DTO's single DateTime and the record's separate date
 * and time parts, in both directions.
 */
using System;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using AutoMapper;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class CropProtectionRecordProfile : Profile
    {
        public CropProtectionRecordProfile()
        {
            // ReverseMap adds the record-to-DTO direction; rebuilding keeps only whole seconds and
            // the date's Kind, so 10:15:30.500 on the DTO comes back as 10:15:30.
            CreateMap<CropProtectionRecordDto, CropProtectionRecord>()
                .ForMember(m => m.ProtectionTime, o => o.MapFrom(p => p.ProtectionDateTime.TimeOfDay))
                .ForMember(m => m.ProtectionDate, o => o.MapFrom(p => p.ProtectionDateTime.Date))
                .ReverseMap()
                .ForMember(m => m.ProtectionDateTime, o => o.MapFrom(p => new DateTime(
                    p.ProtectionDate.Year,
                    p.ProtectionDate.Month,
                    p.ProtectionDate.Day,
                    p.ProtectionTime.Hours,
                    p.ProtectionTime.Minutes,
                    p.ProtectionTime.Seconds,
                    p.ProtectionDate.Kind
                )));
        }
    }
}
