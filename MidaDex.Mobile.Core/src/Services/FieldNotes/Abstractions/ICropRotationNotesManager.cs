using MidaDex.Mobile.Core.Model.Notes;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Cached access to the crop rotation notes of fields.
	/// </summary>
	public interface ICropRotationNotesManager : IFieldAttachmentsManager<CropRotationNote>
	{
	}
}
