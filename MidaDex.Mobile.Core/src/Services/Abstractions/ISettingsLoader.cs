/*
 * Loads settings items asynchronously; the items are a type nested in SettingsViewModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using MidaDex.Mobile.Core.ViewModels.Settings;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface ISettingsLoader
    {
        Task<IList<SettingsViewModel.SettingsItem>> LoadSettingsAsync();
    }
} 
