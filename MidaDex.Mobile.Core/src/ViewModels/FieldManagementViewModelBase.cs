/*
 * Holds the form state and validation shared by the add and edit field pages: name, description,
 * area and a selected field category from a list loaded once at construction. ConfirmCommand wraps
 * the virtual ConfirmCommandHandler, which subclasses override to save; the base version completes
 * at once and does nothing. Validate checks the selection, the name, name uniqueness against all
 * stored fields and then the area, stopping at the first failure after one user notification.
 * Subclasses can narrow the set of fields the uniqueness check sees by overriding
 * ValidateNameIsUnique.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Group ViewModels for Add and Edit Fields together 
    /// </summary>
    public class FieldManagementViewModelBase : ViewModelBaseWithAds
    {
        protected readonly IMainManagementService MainManagementService;
        private readonly IFieldManagementViewModelBaseNotificationService _notificationService;
        private readonly IFieldsManager _fieldsManager;

        private FieldCategory _selectedItem;
        /// <summary>
        /// Keeps each category's IsSelected flag in step with this property: the previous item is
        /// cleared and the new one set, so a change made through here leaves one item marked, or
        /// none when set to null.
        /// </summary>
        public FieldCategory SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                {
                    return;
                }
                if (_selectedItem != null)
                {
                    _selectedItem.IsSelected = false;
                }

                if (value != null)
                {
                    value.IsSelected = true;
                }
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
            }
        }
        public IList<FieldCategory> Items { get; }

        public FieldManagementViewModelBase(IFieldTypeService fieldTypeService, IMainManagementService mainManagementService,
            IFieldManagementViewModelBaseNotificationService notificationService, IFieldsManager fieldsManager)
        {
            MainManagementService = mainManagementService;
            _notificationService = notificationService;
            _fieldsManager = fieldsManager;
            Items = fieldTypeService.GetFieldCategories();
            // The command is built in the constructor so it exists before the view binds; it calls
            // the virtual handler, so a subclass override is what runs.
            ConfirmCommand = new EdgeAsyncCommand(ConfirmCommandHandler);
        }

        private ICommand _confirmCommand;
        public ICommand ConfirmCommand
        {
            get => _confirmCommand;
            set
            {
                if (Equals(_confirmCommand, value))
                {
                    return;
                }

                _confirmCommand = value;
                RaisePropertyChanged(() => ConfirmCommand);
            }
        }

        protected virtual Task ConfirmCommandHandler()
        {
            return Task.FromResult(true);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                // Ordinal comparison means an edit that only changes letter case still counts as a
                // new value and raises the change.
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        private string _description;
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        private double? _area;
        public double? Area
        {
            get => _area;
            set
            {
                if (Equals(_area, value))
                {
                    return;
                }
                _area = value;
                RaisePropertyChanged(() => Area);
            }
        }

        protected virtual bool ValidateNameIsUnique(IList<Field> fields)
        {
            // Compares names case-insensitively by invariant lowercasing, skips fields whose name
            // is null, and treats a null list as empty. Example: a stored "Oak Field" and Name
            // "oak field" both lower to "oak field", Any is true, so the result is false. Name
            // must not be null here, which Validate ensures by checking it first.
            return !(fields?.Select(p => p.Name) ?? new List<string>()).Any(n => n != null && n.ToLowerInvariant().Equals(Name.ToLowerInvariant()));
        }

        public async Task<bool> Validate()
        {
            if (SelectedItem == null || SelectedItem.Type == Model.Enums.FieldTypeEnum.Undefined)
            {
                await _notificationService.NotifyUserThatHeHasToSelectFieldType();
                return false;
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                await _notificationService.NotifyUserThatHeHasToNameField();
                return false;
            }

            // The query runs only after the type and name checks pass, so forms already known to
            // be invalid do not trigger it.
            var fields = await _fieldsManager.QueryAll();
            if (!ValidateNameIsUnique(fields))
            {
                await _notificationService.NotifyUserThatFieldNameMustBeUnique();
                return false;
            }

            // An empty area is allowed; a given area must be above zero, so 0 or -5 is rejected
            // while 0.1 passes.
            if (Area.HasValue)
            {
                if (Area.Value <= 0)
                {
                    await _notificationService.NotifyUserThatAreaIsIncorrect();
                    return false;
                }
            }

            return true;
        }
    }
}
