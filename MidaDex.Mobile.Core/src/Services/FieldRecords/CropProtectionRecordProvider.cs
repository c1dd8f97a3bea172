/*
 * Sends crop protection record requests through the gateway and uses AutoMapper to convert between
 * the domain CropProtectionRecord and the CropProtectionRecordDto sent and received. Single query,
 * add and edit each build a request, await it, and on success map the result back to a domain
 * record. On failure they notify the user and return null. Listing and deleting through the
 * generic provider interface throw NotSupportedException. FieldRecordsManager gets its record
 * lists from the default records provider instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection;
using MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using AutoMapper;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class CropProtectionRecordProvider : ICropProtectionRecordProvider
    {
        private readonly IGateway _gateway;
        private readonly IMapper _mapper;

        public CropProtectionRecordProvider(IGateway gateway, IMapper mapper)
        {
            _gateway = gateway;
            _mapper = mapper;
        }

        /// <summary>
        /// Only the record id is sent; fieldId is ignored here.
        /// </summary>
        public async Task<IFieldRecord> QuerySingleFor(Guid fieldId, Guid attachmentId)
        {
            IGetCropProtectionRecordRequest request = _gateway.Builder.Create<IGetCropProtectionRecordRequest>()
                .With(x => x.SetRecordId(attachmentId))
                .Build();

            IGetCropProtectionRecordResponse response = await _gateway.MakeRequestAsync<IGetCropProtectionRecordResponse>(request);
            if (response.IsOk)
            {
                return _mapper.Map<CropProtectionRecordDto, CropProtectionRecord>(response.Result);
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// The attachment is cast to CropProtectionRecord before mapping, so any other IFieldRecord
        /// type throws InvalidCastException. FieldRecordsManager.AddFor catches that exception and
        /// returns false.
        /// </summary>
        public async Task<IFieldRecord> AddFor(Guid fieldId, IFieldRecord attachment)
        {
            IAddCropProtectionRecordRequest request = _gateway.Builder.Create<IAddCropProtectionRecordRequest>()
                .With(x => x.SetFieldId(fieldId))
                .And(x => x.SetPayload(_mapper.Map<CropProtectionRecordDto>((CropProtectionRecord)attachment)))
                .Build();

            IAddCropProtectionRecordResponse response = await _gateway.MakeRequestAsync<IAddCropProtectionRecordResponse>(request);
            if (response.IsOk)
            {
                return _mapper.Map<CropProtectionRecordDto, CropProtectionRecord>(response.Result);
            }

            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Like AddFor, this casts the attachment, and the record's identity travels inside the
        /// mapped payload.
        /// </summary>
        public async Task<IFieldRecord> Edit(IFieldRecord attachment)
        {
            IEditCropProtectionRecordRequest request = _gateway.Builder.Create<IEditCropProtectionRecordRequest>()
                .With(x => x.SetPayload(_mapper.Map<CropProtectionRecordDto>((CropProtectionRecord)attachment)))
                .Build();

            IEditCropProtectionRecordResponse response = await _gateway.MakeRequestAsync<IEditCropProtectionRecordResponse>(request);
            if (response.IsOk)
            {
                return _mapper.Map<CropProtectionRecordDto, CropProtectionRecord>(response.Result);
            }

            response.NotifyUserAboutResponseError();
            return null;
        }


        /// <summary>
        /// These explicit interface members can be reached only through
        /// IFieldAttachmentsProvider&lt;IFieldRecord&gt;, and calling either one throws.
        /// </summary>
        Task<IList<IFieldRecord>> IFieldAttachmentsProvider<IFieldRecord>.QueryFor(Guid fieldId)
        {
            throw new NotSupportedException();
        }

        Task<bool?> IFieldAttachmentsProvider<IFieldRecord>.Delete(Guid attachmentId)
        {
            throw new NotSupportedException();
        }
    }
}
