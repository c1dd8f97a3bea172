using MidaDex.Mobile.Core.Model.Notes;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Server access to the text notes of fields.
	/// </summary>
	public interface INotepadProvider : IFieldAttachmentsProvider<Note>
	{
	}
}
