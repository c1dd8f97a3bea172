/*
 * Fetches the partner list through the gateway and maps the response into Partner models. Query
 * builds an IGetPartnersRequest that carries an ad quality derived from the current device info,
 * sends it and awaits the response. When the response is not OK it returns null rather than an
 * empty list, so callers can tell a failure from having no partners.
 */
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.Partners;
using MidaDex.Mobile.Core.Network.Responses.Partners;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using AutoMapper;
using SydeLio.Gateway;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
    public class PartnersDataProvider : IPartnersDataProvider
    {
        private readonly IGateway _gateway;
        private readonly IMapper _mapper;
        private readonly IDeviceInfoService _deviceInfoService;

        public PartnersDataProvider(IGateway gateway, IMapper mapper, IDeviceInfoService deviceInfoService)
        {
            _gateway = gateway;
            _mapper = mapper;
            _deviceInfoService = deviceInfoService;
        }

        public async Task<IList<Partner>> Query()
        {
            var request = _gateway.Builder.Create<IGetPartnersRequest>().With(x =>
            {
                // Device info is read while the request is being built, once for each call to
                // Query.
                x.SetAdQuality(_deviceInfoService.GetDeviceInfo().GetAdQuality());
            }).Build();

            var response = await _gateway.MakeRequestAsync<IGetPartnersResponse>(request);

            return response.IsOk ? _mapper.Map<IList<Partner>>(response.Result) : null;
        }
    }
}
