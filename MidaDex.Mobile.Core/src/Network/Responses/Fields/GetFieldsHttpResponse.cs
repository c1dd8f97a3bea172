/*
 * Gateway response for IGetFieldsResponse whose result is a list of Field objects.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
    public class GetFieldsHttpResponse : BaseHttpResponse<IList<Field>>, IGetFieldsResponse
    {
    }
}
