/*
 * Maps PartnerDto to Partner by AutoMapper's default matching of member names.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using AutoMapper;

namespace MidaDex.Mobile.Core.MapperProfiles
{
    public class PartnerProfile : Profile
    {
        public PartnerProfile()
        {
            CreateMap<PartnerDto, Partner>();
        }
    }
}
