/*
 * Shared view model for a list of one kind of note attached to a single field; subclasses supply
 * the add and edit flows. Prepare stores the field id, then Initialize looks the field up through
 * the fields manager, shows its name and loads the notes from the attachments manager. Messenger
 * notifications for added or edited notes reload the whole list. Deletion asks the user first,
 * deletes through the manager and reloads. Dispose releases the message subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    public abstract class FieldNotesListViewModelBase<T> :
        ViewModelBaseWithAds,
        IMvxViewModel<FieldNotesListViewModelBase<T>.InitParams>,
        IDisposable
        where T : class, IEntity
    {
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }

        protected readonly IFieldsManager FieldsManager;
        protected readonly IFieldAttachmentsManager<T> FieldAttachmentsManager;
        protected readonly INotesGeneralNotificationService NotificationService;
        protected readonly IMvxMessenger Messenger;
        /// <summary>
        /// Holding the tokens keeps the messenger subscriptions alive. Dispose disposes and clears
        /// them, after which no more messages trigger refreshes.
        /// </summary>
        protected readonly IList<MvxSubscriptionToken> SubscriptionTokens = new List<MvxSubscriptionToken>();
        protected Guid FieldId;


        private string _fieldName;
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                if (string.Equals(_fieldName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _fieldName = value;
                RaisePropertyChanged(() => FieldName);
            }
        }

        private IList<T> _notes;
        public IList<T> Notes
        {
            get { return _notes; }
            set
            {
                // Compares by reference, so a list with the same items but a new instance still
                // raises the change.
                if (Equals(_notes, value))
                {
                    return;
                }
                _notes = value;
                RaisePropertyChanged(() => Notes);
            }
        }

        private IEdgeAsyncCommand _addNoteCommand;
        public IEdgeAsyncCommand AddNoteCommand
        {
            get { return _addNoteCommand; }
            set
            {
                if (Equals(_addNoteCommand, value))
                {
                    return;
                }
                _addNoteCommand = value;
                RaisePropertyChanged(() => AddNoteCommand);
            }
        }

        private IEdgeAsyncCommand<IEntity> _editNoteCommand;
        public IEdgeAsyncCommand<IEntity> EditNoteCommand
        {
            get { return _editNoteCommand; }
            set
            {
                if (Equals(_editNoteCommand, value))
                {
                    return;
                }
                _editNoteCommand = value;
                RaisePropertyChanged(() => EditNoteCommand);
            }
        }

        public IEdgeAsyncCommand<IEntity> DeleteNoteCommand { get; }

        protected FieldNotesListViewModelBase(IFieldsManager fieldsManager,
            IFieldAttachmentsManager<T> fieldAttachmentsManager,
            INotesGeneralNotificationService notificationService,
            IMvxMessenger messenger)
        {
            FieldsManager = fieldsManager;
            FieldAttachmentsManager = fieldAttachmentsManager;
            NotificationService = notificationService;
            Messenger = messenger;
            AddNoteCommand = new EdgeAsyncCommand(AddNoteCommandHandler);
            EditNoteCommand = new EdgeAsyncCommand<IEntity>(EditNoteCommandHandler);
            DeleteNoteCommand = new EdgeAsyncCommand<IEntity>(DeleteNoteCommandHandler);
            // Any AttachmentAddedMessage or NoteEditedMessage triggers a reload, whatever field or
            // note type it concerns; the message content is not read.
            SubscriptionTokens.Add(Messenger.Subscribe<AttachmentAddedMessage>(NoteAddedMessageHandler));
            SubscriptionTokens.Add(Messenger.Subscribe<NoteEditedMessage>(NoteEditedMessageHandler));
        }


        public void Prepare(InitParams parameter)
        {
            // Runs before Initialize in the MvvmCross lifecycle, so Initialize and every later
            // call read this field id.
            FieldId = parameter.FieldId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // QueryAll usually answers from the fields manager's cache. A null result or an
            // unknown id leaves the name and Notes unset and loads nothing.
            var fields = await FieldsManager.QueryAll();
            var field = fields?.FirstOrDefault(f => f.Id == FieldId);
            if (field == null)
            {
                return;
            }
            FieldName = field.Name;
            await RefreshNotes();
        }

        private async void NoteEditedMessageHandler(NoteEditedMessage message)
        {
            await RefreshNotes();
        }

        private async void NoteAddedMessageHandler(AttachmentAddedMessage message)
        {
            await RefreshNotes();
        }

        protected abstract Task EditNoteCommandHandler(IEntity payload);

        protected virtual async Task DeleteNoteCommandHandler(IEntity payload)
        {
            // The payload is matched by Id against the currently shown Notes; an id not in the
            // list ends the command silently.
            var note = Notes.FirstOrDefault(n => n.Id == payload.Id);
            var noteDeleted = false;
            if (note == null)
            {
                return;
            }
            // The delete call runs only after the user confirms. A refusal or a failed delete
            // leaves the list unchanged and shows no message.
            if (await NotificationService.AskUserIfHeWantsToDeleteNote())
            {
                // The field id from Prepare and the note id together identify the attachment to
                // remove.
                noteDeleted = await FieldAttachmentsManager.Delete(FieldId, note.Id.Value);
            }
            if (noteDeleted)
            {
                // Reloads through the attachments manager instead of removing the note locally, so
                // the shown list comes from the manager again.
                await RefreshNotes();
                NotificationService.NotifyUserThatNoteWasDeleted();
            }


        }

        protected abstract Task AddNoteCommandHandler();

        private async Task RefreshNotes()
        {
            // Replaces Notes with whatever the attachments manager returns for this field. The
            // setter raises a change only when that is a different list instance.
            Notes = await FieldAttachmentsManager.QueryFor(FieldId);
        }

        /// <summary>
        /// Only unsubscribes from the messenger; the injected managers are not disposed here.
        /// </summary>
        public void Dispose()
        {
            foreach (var token in SubscriptionTokens)
            {
                token.Dispose();
            }
            SubscriptionTokens.Clear();
        }
    }
}
