/*
 * Reuses the generic field attachments manager for cost notes, supplying a cost notes provider and
 * the messenger and adding no behaviour.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class CostNotesManager :  FieldAttachmentsManager<CostNote>, ICostNotesManager
    {
        public CostNotesManager(ICostNotesProvider provider, IMvxMessenger messenger) : base(provider, messenger)
        {
        }
    }
}
