/*
 * Performs field add, edit, delete and list calls against the server, and keeps an in-memory list
 * of fields so that repeated listing does not hit the network. QueryAll fills the cache from the
 * server, while Add, Edit and Delete patch it after each successful call. When a call fails, or an
 * edit finds no cached match, the cache is reset to an empty list. Because an empty list counts as
 * not loaded, the next QueryAll then downloads everything again. Failed calls also report the
 * error to the user and return null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network.Requests.Fields;
using MidaDex.Mobile.Core.Network.Responses.Fields;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Core.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Services
{
    public class FieldsManager : IFieldsManager
    {
        private const string TAG = "FieldsManager";
        private readonly IGateway _Gateway;
        private readonly IDeviceInfoService _DeviceInfoService;
        private readonly ILogWriter _LogWriter;
        private readonly ISupportCommunicationHelperService _SupportCommunicationHelper;
        /// <summary>
        /// Empty means not loaded rather than no fields, so an account that truly has no fields
        /// gets a fresh download on every QueryAll.
        /// </summary>
        private IList<Field> _CachedItems;

        public FieldsManager(IGateway gateway,
            IDeviceInfoService deviceInfoService,
            ILogWriter logWriter,
            ISupportCommunicationHelperService supportCommunicationHelper)
        {
            _Gateway = gateway;
            _DeviceInfoService = deviceInfoService;
            _LogWriter = logWriter;
            _SupportCommunicationHelper = supportCommunicationHelper;
            _CachedItems = new List<Field>();
        }

        public async Task<Field> Add(Field field)
        {
            var request = _Gateway.Builder.Create<IAddFieldRequest>()
                .With(x =>
                {
                    x.SetPayload(field);
                })
                .Build();
            var response = await _Gateway.MakeRequestAsync<IAddFieldResponse>(request);
            if (response.IsOk)
            {
                // A newly added field joins a loaded cache without refetching; an empty one means
                // "not loaded", and the next QueryAll downloads the whole list.
                if (_CachedItems?.Count > 0)
                {
                    _CachedItems.Add(response.Result);
                }
                return response.Result;
            }
            var httpResponseMessage = response.ProtocolResponse as HttpResponseMessage;
            // HTTP 402 is read as the field limit being reached and is handed to the support
            // helper. When the helper returns true, the method returns null at once, keeping the
            // cache and skipping the generic error notice. Any other failure, or a false answer,
            // falls through to the reset below.
            if (httpResponseMessage != null && httpResponseMessage.StatusCode == HttpStatusCode.PaymentRequired)
            {
                var needPurchase = await _SupportCommunicationHelper.HandleMaxFieldsReached();
                if (needPurchase)
                {
                    return null;
                }
            }
            _LogWriter.WriteLog(TAG, "Failed to add Field. Clear cache to avoid data inconsistency");
            ClearCache();
            response.NotifyUserAboutResponseError();

            return null;
        }

        public async Task<Field> Edit(Field field)
        {
            var request = _Gateway.Builder.Create<IEditFieldRequest>()
                .With(x =>
                {
                    x.SetPayload(field);
                })
                .Build();
            var response = await _Gateway.MakeRequestAsync<IEditFieldResponse>(request);
            if (response.IsOk)
            {
                // Matches by Id and writes the server's copy into the same index, so the list
                // order seen by QueryAll callers stays stable.
                Field originalInCache =_CachedItems?.FirstOrDefault(p => p.Id == field.Id);
                if (originalInCache != null)
                {
                    var index = _CachedItems.IndexOf(originalInCache);
                    _CachedItems?.RemoveAt(index);
                    _CachedItems?.Insert(index, response.Result);
                }
                else
                {
                    // No match also happens when the cache was never loaded, since an empty list
                    // has no entries; resetting it then changes nothing.
                    _LogWriter.WriteLog(TAG, "Unexpected behavior. Edited item does not exist in cache. Clear cache to avoid data inconsistency");
                    ClearCache();
                }
                return response.Result;
            }
            _LogWriter.WriteLog(TAG, $"Failed to update Field (fieldID: {field?.Id}). Clear cache to avoid data inconsistency");
            ClearCache();
            response.NotifyUserAboutResponseError();
            return null;
        }

        public async Task<bool> Delete(Guid fieldId)
        {
            var request = _Gateway.Builder.Create<IDeleteFieldRequest>()
                .With(x =>
                {
                    x.SetFieldId(fieldId);
                })
                .Build();
            var response = await _Gateway.MakeRequestAsync<IRawResponse>(request);
            if (response.IsOk)
            {
                // Unlike Edit, a successful delete of a field that is not cached is not treated as
                // an error, and the cache is left as it is.
                Field originalInCache = _CachedItems?.FirstOrDefault(f => f.Id == fieldId);

                if (originalInCache != null)
                {
                    _CachedItems.Remove(originalInCache);
                }
                return true;
            }
            response.NotifyUserAboutResponseError();
            _LogWriter.WriteLog(TAG, "Failed to remove field. Clear cache to avoid data inconsistency");
            ClearCache();
            return false;
        }
     

        public async Task<IList<Field>> QueryAll()
        {
            if (_CachedItems != null)
            {
                _LogWriter.WriteLog(TAG, "Fields data already exist. Returning fields data");
                if (_CachedItems.Count > 0)
                {
                    // Returns a copy made by ToList, so callers cannot add to or remove from the
                    // cache itself; the Field objects inside are shared.
                    return _CachedItems.ToList();
                }
            }
            _LogWriter.WriteLog(TAG, "There are no cashed items. Preparing to download Fields data from server");
            var request = _Gateway.Builder.Create<IGetFieldsRequest>()
                .With(x =>
                {
                    // The list request is keyed by the installation id from the device info
                    // service.
                    x.SetDeviceId(_DeviceInfoService.GetInstallationId());
                })
                .Build();
            var response = await _Gateway.MakeRequestAsync<IGetFieldsResponse>(request);
            if (response.IsOk)
            {
                // The server list itself becomes the cache and a copy is returned. If that list is
                // empty, the cache stays in the not-loaded state.
                _CachedItems = response.Result;
                _LogWriter.WriteLog(TAG, "Fields data downloaded and cached.");
                return response.Result.ToList();
            }
            _LogWriter.WriteLog(TAG, "Fields data download from server.");
            response.NotifyUserAboutResponseError();
            return null;
        }

        /// <summary>
        /// Resets to an empty list rather than null, so the ?. checks elsewhere still see a list
        /// and the next QueryAll refetches.
        /// </summary>
        public void ClearCache()
        {
            _CachedItems = new List<Field>();
        }
    }
}
