/*
 * Derives a SprayStatus from one Weather value.
 */
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ISprayStatusHelperService
	{
		SprayStatus GetSprayStatus(Weather weather);
	}
}
