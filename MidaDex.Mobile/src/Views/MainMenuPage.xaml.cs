/*
 * Acts as the menu in the master pane of a master-detail layout. On each tap it toggles the pane's
 * visibility, finds the page the detail area currently shows, and runs the view model's navigation
 * command only if the tapped entry would not reopen that same page. The tap handler is attached
 * while the page is visible and detached when it disappears.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.ViewModels;
using MidaDex.Mobile.Views.FieldRecords;
using MidaDex.Mobile.Views.Settings;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using System;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Master, WrapInNavigationPage = false, NoHistory = true)]
    public partial class MainMenuPage : MvxContentPage<MainMenuViewModel>
    {
        public MainMenuPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the removal in OnDisappearing, so each appearance attaches one handler.
            MainMenuListView.ItemTapped += OnItemTapped;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            MasterDetailPage masterDetailPage = (MasterDetailPage) Parent;
            // Flipping IsPresented hides the menu pane after a tap.
            masterDetailPage.IsPresented = !masterDetailPage.IsPresented;
            NavigationPage detailNav = masterDetailPage.Detail as NavigationPage;
            // When the detail is a NavigationPage, the page on top of its stack is compared.
            Type type = detailNav != null ? detailNav.CurrentPage.GetType() : masterDetailPage.Detail.GetType();
            if (CanSendCommand(e.Item as MainMenuEntry, type))
            {
                ViewModel?.NavigateToViewCommand.ExecuteAsync(e.Item as MainMenuEntry);
            }
        }

        private static bool CanSendCommand(MainMenuEntry menuItem, Type detailPage)
        {
            // For example, tapping FieldsList while FieldsPage is showing returns false and skips
            // navigation.
            switch (menuItem?.Type)
            {
                case MainMenuEntryType.FieldsList:
                    return detailPage != typeof(FieldsPage);
                case MainMenuEntryType.FieldsRecords:
                    return detailPage != typeof(FieldsRecordsPage);
                case MainMenuEntryType.MoreFields:
                    return detailPage != typeof(MoreFieldsPage);
                case MainMenuEntryType.Partners:
                    return detailPage != typeof(PartnersPage);
                case MainMenuEntryType.Settings:
                case MainMenuEntryType.LoginWithGoogle:
                case MainMenuEntryType.Logout:
                    return true;
                // A non-entry item and any unlisted type never navigate.
                case null:
                default:
                    return false;
            }
        }

        protected override void OnDisappearing()
        {
            MainMenuListView.ItemTapped -= OnItemTapped;
            base.OnDisappearing();
        }
    }
}
