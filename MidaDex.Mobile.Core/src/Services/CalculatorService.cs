/*
 * Sends calculator input to the server through the shared gateway and returns the server's list of
 * calculation results. CalculateConditionsAsync builds a typed request whose payload is the whole
 * CalculatorData object, awaits the typed response and branches on IsOk. Nothing is cached, and
 * the service holds no state besides its gateway and log writer.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Network;
using MidaDex.Mobile.Core.Network.Requests.Calculator;
using MidaDex.Mobile.Core.Network.Requests.Fields;
using MidaDex.Mobile.Core.Network.Responses.Calculator;
using MidaDex.Mobile.Core.Network.Responses.Fields;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils;
using SydeLio.Gateway;
using Newtonsoft.Json;

namespace MidaDex.Mobile.Core.Services
{
    public class CalculatorService : ICalculatorService
    {
        private const string TAG = "CalculatorService";
        private readonly IGateway _Gateway;
        private readonly ILogWriter _LogWriter;

        public CalculatorService(IGateway gateway,
            ILogWriter logWriter)
        {
            _Gateway = gateway;
            _LogWriter = logWriter;
        }

        /// <summary>
        /// Returns the server result on success. On failure it has already shown the error to the
        /// user and returns null, so callers must check for null.
        /// </summary>
        public async Task<IList<CalculatorResult>> CalculateConditionsAsync(CalculatorData calculatorData)
        {
            _LogWriter.WriteLog(TAG, "Preparing to calculate forcast on server");
            var request = _Gateway.Builder.Create<IGetCalculationForFieldHttpRequest>()
                .With(x =>
                {
                    x.SetPayload(calculatorData);
                })
                .Build();
            var response = await _Gateway.MakeRequestAsync<IGetCalculationForFieldHttpResponse>(request);
            if (response.IsOk)
            {
                _LogWriter.WriteLog(TAG, "Calculations downloaded.");
                return response.Result;
            }
            _LogWriter.WriteLog(TAG, "Failed to calculate data on server.");
            response.NotifyUserAboutResponseError();
            return null;
        }
    }
}
