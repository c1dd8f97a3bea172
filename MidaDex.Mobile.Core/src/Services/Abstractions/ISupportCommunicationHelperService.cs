/*
 * Support contact actions; only HandleMaxFieldsReached is async and returns a bool.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ISupportCommunicationHelperService
	{
		Task<bool> HandleMaxFieldsReached();
		void CallSales(); 
		void SendEmail();
	}
}
