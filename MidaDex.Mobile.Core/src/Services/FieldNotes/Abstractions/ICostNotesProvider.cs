using MidaDex.Mobile.Core.Model.Notes;

namespace MidaDex.Mobile.Core.Services.FieldNotes.Abstractions
{
	/// <summary>
	/// Server access to the cost notes of fields.
	/// </summary>
	public interface ICostNotesProvider : IFieldAttachmentsProvider<CostNote>
	{
	}
}
