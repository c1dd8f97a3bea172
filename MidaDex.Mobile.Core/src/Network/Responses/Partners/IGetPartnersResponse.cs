using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Network.Responses.Partners
{
	/// <summary>
	/// Typed answer of GetPartnersResponse; Result holds the list of PartnerDto.
	/// </summary>
	public interface IGetPartnersResponse : IResponse<IList<PartnerDto>>
	{
	}
}
