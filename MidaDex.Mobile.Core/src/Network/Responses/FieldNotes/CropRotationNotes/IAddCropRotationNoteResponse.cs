using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
	/// <summary>
	/// Typed answer of AddCropRotationNoteHttpResponse; Result holds the CropRotationNote.
	/// </summary>
	public interface IAddCropRotationNoteResponse : IResponse<CropRotationNote>
	{
	}
}
