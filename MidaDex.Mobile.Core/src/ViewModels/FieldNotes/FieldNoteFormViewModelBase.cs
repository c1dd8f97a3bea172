using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Add and edit forms of the field notes. Editing loads the note first; saving adds or edits
    /// through the manager, which tells the lists, and closes the form once the server took it.
    /// </summary>
    public abstract class FieldNoteFormViewModelBase<T> :
        ViewModelBaseWithAds,
        IMvxViewModel<FieldNoteFormViewModelBase<T>.InitParams>
        where T : class, IEntity, new()
    {
        public class InitParams
        {
            public Guid FieldId { get; }
            public Guid? NoteId { get; }

            /// <param name="noteId">The note to edit; null when a note is added.</param>
            public InitParams(Guid fieldId, Guid? noteId = null)
            {
                FieldId = fieldId;
                NoteId = noteId;
            }
        }

        protected readonly IFieldAttachmentsManager<T> FieldAttachmentsManager;
        protected Guid FieldId;
        /// <summary>
        /// Set by Prepare before Initialize; null when a note is added.
        /// </summary>
        protected Guid? NoteId;
        private T _EditedNote;
        private IEdgeAsyncCommand _SaveCommand;
        private IEdgeAsyncCommand _CancelCommand;

        public IEdgeAsyncCommand SaveCommand
        {
            get => _SaveCommand;
            set
            {
                if (Equals(_SaveCommand, value))
                {
                    return;
                }

                _SaveCommand = value;
                RaisePropertyChanged(() => SaveCommand);
            }
        }

        public IEdgeAsyncCommand CancelCommand
        {
            get => _CancelCommand;
            set
            {
                if (Equals(_CancelCommand, value))
                {
                    return;
                }

                _CancelCommand = value;
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        protected FieldNoteFormViewModelBase(IFieldAttachmentsManager<T> fieldAttachmentsManager)
        {
            FieldAttachmentsManager = fieldAttachmentsManager;
            SaveCommand = new EdgeAsyncCommand(SaveCommandHandler);
            CancelCommand = new EdgeAsyncCommand(CancelCommandHandler);
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
            NoteId = parameter.NoteId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            if (!NoteId.HasValue)
            {
                return;
            }

            _EditedNote = await FieldAttachmentsManager.QuerySingleFor(FieldId, NoteId.Value);
            if (_EditedNote == null)
            {
                await NavigationService.Close(this);
                return;
            }

            ShowNote(_EditedNote);
        }

        /// <summary>
        /// Checks the form, telling the user about the first problem found.
        /// </summary>
        public abstract bool Validate();

        /// <summary>
        /// Copies the note into the form.
        /// </summary>
        protected abstract void ShowNote(T note);

        /// <summary>
        /// Copies the form into the note.
        /// </summary>
        protected abstract void ApplyTo(T note);

        private async Task SaveCommandHandler()
        {
            if (!Validate())
            {
                return;
            }

            T saved;
            if (NoteId.HasValue)
            {
                if (_EditedNote == null)
                {
                    return;
                }

                ApplyTo(_EditedNote);
                saved = await FieldAttachmentsManager.EditFor(FieldId, _EditedNote);
            }
            else
            {
                var note = new T();
                ApplyTo(note);
                saved = await FieldAttachmentsManager.AddFor(FieldId, note);
            }

            // The form stays open with the entered values when the save fails.
            if (saved != null)
            {
                await NavigationService.Close(this);
            }
        }

        private async Task CancelCommandHandler()
        {
            await NavigationService.Close(this);
        }
    }
}
