using MidaDex.Mobile.Core.Model.Notes;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Cached access to the cost notes of fields.
	/// </summary>
	public interface ICostNotesManager : IFieldAttachmentsManager<CostNote>
	{
	}
}
