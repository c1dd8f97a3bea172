/*
 * Binds the generic attachment manager to notes; all caching, provider calls and messages come
 * from FieldAttachmentsManager, with data from the injected notepad provider.
 */
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Services.FieldNotes
{
    public class NotepadManager : FieldAttachmentsManager<Note>, INotepadManager
    {
        public NotepadManager(INotepadProvider provider, IMvxMessenger messenger)
            : base(provider, messenger)
        {
        }
    }
}
