using MidaDex.Mobile.Core.Model.Notes;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Cached access to the text notes of fields.
	/// </summary>
	public interface INotepadManager : IFieldAttachmentsManager<Note>
	{
	}
}
