/*
 * Fetches all records of a field as one list from the gateway and maps the response to
 * IFieldRecord objects with AutoMapper. On failure it notifies the user and returns null.
 * FieldRecordsManager uses this as the default provider for list queries, because the
 * type-specific providers throw on listing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Network.Requests.FieldsRecords;
using MidaDex.Mobile.Core.Network.Responses.FieldRecords;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using AutoMapper;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldRecordsProvider : IFieldRecordsProvider
    {
        private readonly IGateway _gateway;
        private readonly IMapper _mapper;

        public FieldRecordsProvider(IGateway gateway, IMapper mapper)
        {
            _gateway = gateway;
            _mapper = mapper;
        }

        /// <summary>
        /// fieldId is the only parameter sent. Null is returned only on a failed response.
        /// </summary>
        public async Task<IList<IFieldRecord>> QueryFor(Guid fieldId)
        {
            IGetFieldRecordsRequest request = _gateway.Builder.Create<IGetFieldRecordsRequest>()
                .With(x => x.SetFieldId(fieldId))
                .Build();

            IGetFieldRecordsResponse response = await _gateway.MakeRequestAsync<IGetFieldRecordsResponse>(request);
            if (response.IsOk)
            {
                return _mapper.Map<IList<IFieldRecord>>(response.Result);
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

    }
}
