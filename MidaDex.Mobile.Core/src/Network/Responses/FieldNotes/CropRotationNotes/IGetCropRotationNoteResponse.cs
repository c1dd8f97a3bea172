using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
	/// <summary>
	/// Typed answer of GetCropRotationNoteHttpResponse; Result holds the CropRotationNote.
	/// </summary>
	public interface IGetCropRotationNoteResponse : IResponse<CropRotationNote>
	{
	}
}
