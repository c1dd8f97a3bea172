/*
 * Lists the current installation's field-record summaries through the gateway. Query builds a
 * request carrying the installation id, awaits the gateway, then maps the response or reports the
 * error.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Network.Requests.FieldsRecords;
using MidaDex.Mobile.Core.Network.Responses.FieldRecords;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using AutoMapper;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    /// <summary>
    /// Lists record summaries for this device, keyed by installation id rather than by field.
    /// </summary>
    public class FieldsRecordsProvider : IFieldsRecordsProvider
    {
        private readonly IGateway _gateway;
        private readonly IMapper _mapper;
        /// <summary>
        /// Supplies the installation id that decides whose records the server returns.
        /// </summary>
        private readonly IDeviceInfoService _deviceInfoService;

        public FieldsRecordsProvider(IGateway gateway, IMapper mapper, IDeviceInfoService deviceInfoService)
        {
            _gateway = gateway;
            _mapper = mapper;
            _deviceInfoService = deviceInfoService;
        }

        /// <summary>
        /// Null after a failed response, with the user already notified; mapped summaries
        /// otherwise.
        /// </summary>
        public async Task<IList<FieldsRecordsList>> Query()
        {
            // The installation id is read on every call rather than stored at construction, so
            // each query uses whatever value the service returns at that moment.
            IGetFieldsRecordsRequest request = _gateway.Builder.Create<IGetFieldsRecordsRequest>()
                .With(x => x.SetDeviceId(_deviceInfoService.GetInstallationId()))
                .Build();

            IGetFieldsRecordsResponse response = await _gateway.MakeRequestAsync<IGetFieldsRecordsResponse>(request);
            if (response.IsOk)
            {
                // AutoMapper turns the response DTO into FieldsRecordsList items, so a mapping for
                // this type pair must be configured or Map throws.
                return _mapper.Map<IList<FieldsRecordsList>>(response.Result);
            }

            response.NotifyUserAboutResponseError();
            return null;
        }
    }
}
