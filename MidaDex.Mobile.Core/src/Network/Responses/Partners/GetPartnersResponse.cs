/*
 * Gateway response for IGetPartnersResponse whose result is a list of PartnerDto items.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Network.Responses.Partners
{
    public class GetPartnersResponse : BaseHttpResponse<IList<PartnerDto>>, IGetPartnersResponse
    {
    }
}
