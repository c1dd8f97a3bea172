/*
 * Typed response whose payload is a list of calculator results; all behavior comes from the
 * generic base.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Calculator
{
    public class GetCalculationForFieldHttpResponse : BaseHttpResponse<System.Collections.Generic.IList<CalculatorResult>>,
        IGetCalculationForFieldHttpResponse
    {
    }
}
