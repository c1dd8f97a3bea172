/*
 * Supplies the text-note parts of the shared add/edit form: ShowNote and ApplyTo copy Title and
 * Content between a Note and the form, and Validate gates the base class's save. Title is checked
 * before Content, so when both are blank the user only hears about the title.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Form of a text note: a title and its content, both required.
    /// </summary>
    public abstract class FieldNoteViewModelBase : FieldNoteFormViewModelBase<Note>
    {
        private readonly IAddFieldNoteViewModelNotificationService _NotificationService;
        private string _Title;
        private string _Content;

        public string Title
        {
            get => _Title;
            set
            {
                // Ordinal comparison means only an exact text change raises PropertyChanged; a
                // change of case alone still counts as a change.
                if (string.Equals(_Title, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _Title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string Content
        {
            get => _Content;
            set
            {
                if (string.Equals(_Content, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _Content = value;
                RaisePropertyChanged(() => Content);
            }
        }

        protected FieldNoteViewModelBase(IFieldAttachmentsManager<Note> fieldAttachmentsManager,
            IAddFieldNoteViewModelNotificationService notificationService)
            : base(fieldAttachmentsManager)
        {
            _NotificationService = notificationService;
        }

        public override bool Validate()
        {
            // IsNullOrWhiteSpace rejects null, empty and spaces-only text, so a title of "   "
            // fails here.
            if (string.IsNullOrWhiteSpace(Title))
            {
                _NotificationService.NotifyUserThatTitleCannotBeEmpty();
                return false;
            }

            if (string.IsNullOrWhiteSpace(Content))
            {
                _NotificationService.NotifyUserThatBodyCannotBeEmpty();
                return false;
            }

            return true;
        }

        protected override void ShowNote(Note note)
        {
            // Setting through the properties rather than the fields raises PropertyChanged, so the
            // bound form shows the loaded note.
            Title = note.Title;
            Content = note.Content;
        }

        protected override void ApplyTo(Note note)
        {
            note.Title = Title;
            note.Content = Content;
        }
    }
}
