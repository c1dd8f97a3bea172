/*
 * Hosts the notes screen for one field. The first time its view appears, it navigates to three
 * child list view models for plain notes, cost notes and crop rotation notes. Prepare copies the
 * field id and name from the navigation parameters, and ViewAppeared starts the child navigation,
 * passing each child the same field id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Notes;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    public class FieldNotesMainViewModel :
        ViewModelBase,
        IMvxViewModel<FieldNotesMainViewModel.InitParams>
    {
        private Guid _fieldId;
        private bool _childrenInitialized;

        public class InitParams
        {
            public Guid FieldId { get; set; }
            public string FieldName { get; }

            public InitParams(Guid fieldId, string fieldName)
            {
                FieldId = fieldId;
                FieldName = fieldName;
            }
        }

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

        public void Prepare(InitParams parameter)
        {
            _fieldId = parameter.FieldId;
            // The name comes straight from the caller, so this screen shows it without querying
            // the fields manager, unlike the child lists.
            FieldName = parameter.FieldName;
        }

        public override async void ViewAppeared()
        {
            base.ViewAppeared();
            await InitChildren();
        }

        private async Task InitChildren()
        {
            if (_childrenInitialized)
            {
                return;
            }
            // The three navigations run concurrently, and the flag is set only after all of them
            // finish. If any of them throws, the flag stays false and the next appearance tries
            // all three again.
            await Task.WhenAll(new List<Task>
            {
                NavigationService.Navigate<FieldNotesListViewModel, FieldNotesListViewModelBase<Note>.InitParams>(new FieldNotesListViewModelBase<Note>.InitParams(_fieldId)),
                NavigationService.Navigate<FieldCostNotesListViewModel, FieldNotesListViewModelBase<CostNote>.InitParams>(new FieldNotesListViewModelBase<CostNote>.InitParams(_fieldId)),
                NavigationService.Navigate<FieldCropRotationNotesListViewModel, FieldNotesListViewModelBase<CropRotationNote>.InitParams>(new FieldNotesListViewModelBase<CropRotationNote>.InitParams(_fieldId)),
            });
            _childrenInitialized = true;
        }
    }
}
