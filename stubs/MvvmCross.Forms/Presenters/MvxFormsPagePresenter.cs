// Stand-in of MvvmCross.Forms's page presenter (called members only), written from the callers: turns a
// navigation into Forms pages (master-detail root, master, detail, push, tabs, modal) and closes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    /// <summary>
    /// Finds the page of a view model by the generic argument of MvxContentPage&lt;T&gt;,
    /// MvxTabbedPage&lt;T&gt; or MvxMasterDetailPage&lt;T&gt; in the Forms application's assembly (and
    /// <see cref="ViewAssemblies"/>), builds it on the main thread, binds the view model and shows it as
    /// the page's presentation attribute says. Every change to the pages runs on the main thread
    /// (Device.BeginInvokeOnMainThread).
    /// </summary>
    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        private static readonly Type[] _PageDefinitions =
        {
            typeof(MvxContentPage<>), typeof(MvxTabbedPage<>), typeof(MvxMasterDetailPage<>)
        };

        private readonly object _SyncRoot = new object();
        private Dictionary<Type, Type> _PageTypes;
        private Application _FormsApplication;

        public MvxFormsPagePresenter(Application formsApplication = null)
        {
            _FormsApplication = formsApplication;
        }

        /// <summary>The application whose MainPage is presented; Application.Current when not set.</summary>
        public Application FormsApplication
        {
            get => _FormsApplication ?? Application.Current;
            set => _FormsApplication = value;
        }

        /// <summary>Assemblies searched for pages besides the Forms application's own.</summary>
        public IList<Assembly> ViewAssemblies { get; } = new List<Assembly>();

        public Task<bool> Show(MvxViewModelInstanceRequest request)
        {
            return OnMainThread(() => ShowPage(request));
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            return OnMainThread(() => ClosePage(viewModel));
        }

        #region Show

        private async Task<bool> ShowPage(MvxViewModelInstanceRequest request)
        {
            var application = FormsApplication ?? throw new InvalidOperationException("No Forms application to present pages in");
            var pageType = FindPageType(request.ViewModelType)
                           ?? throw new InvalidOperationException($"No page found for {request.ViewModelType.FullName}");

            var page = CreatePage(pageType);
            ((IMvxPage)page).ViewModel = request.ViewModelInstance;
            request.ViewModelInstance.ViewCreated();

            var attribute = pageType.GetCustomAttributes(typeof(MvxPagePresentationAttribute), true).FirstOrDefault() as MvxPagePresentationAttribute
                            ?? (page is MasterDetailPage
                                ? new MvxMasterDetailPagePresentationAttribute(MasterDetailPosition.Root)
                                : (MvxPagePresentationAttribute)new MvxContentPagePresentationAttribute());

            switch (attribute)
            {
                case MvxMasterDetailPagePresentationAttribute masterDetail:
                    await ShowMasterDetail(application, page, masterDetail);
                    break;
                case MvxModalPresentationAttribute modal:
                    await application.MainPage.Navigation.PushModalAsync(modal.WrapInNavigationPage ? new NavigationPage(page) : page);
                    break;
                case MvxTabbedPagePresentationAttribute tab when tab.Position == TabbedPosition.Tab:
                    ShowTab(application, page, tab);
                    break;
                default:
                    await Push(application, page, attribute);
                    break;
            }

            return true;
        }

        private static Page CreatePage(Type pageType)
        {
            try
            {
                return (Page)Activator.CreateInstance(pageType);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static async Task ShowMasterDetail(Application application, Page page, MvxMasterDetailPagePresentationAttribute attribute)
        {
            if (attribute.Position == MasterDetailPosition.Root)
            {
                var oldRoot = application.MainPage;
                var newRoot = page as MasterDetailPage
                              ?? throw new InvalidOperationException($"{page.GetType().FullName} is not a MasterDetailPage");
                // Forms wants both parts before the root joins the application: empty placeholders
                // until the master and the first detail are shown (a plain detail is replaced, not pushed onto).
                if (newRoot.Master == null)
                    newRoot.Master = new ContentPage { Title = string.IsNullOrEmpty(newRoot.Title) ? "Menu" : newRoot.Title };
                if (newRoot.Detail == null)
                    newRoot.Detail = new ContentPage();
                application.MainPage = newRoot;
                DestroyPages(oldRoot);
                return;
            }

            var root = application.MainPage as MasterDetailPage
                       ?? throw new InvalidOperationException("Master and detail pages need a MasterDetailPage root as the application's MainPage");

            if (attribute.Position == MasterDetailPosition.Master)
            {
                var oldMaster = root.Master;
                if (string.IsNullOrEmpty(page.Title))
                    page.Title = "Menu";
                root.Master = attribute.WrapInNavigationPage ? new NavigationPage(page) { Title = page.Title } : page;
                DestroyPages(oldMaster);
                return;
            }

            if (attribute.NoHistory || !(root.Detail is NavigationPage detailNavigation))
            {
                var oldDetail = root.Detail;
                root.Detail = attribute.WrapInNavigationPage ? new NavigationPage(page) : page;
                DestroyPages(oldDetail);
            }
            else
            {
                await detailNavigation.PushAsync(page);
            }

            root.IsPresented = false;
        }

        private static void ShowTab(Application application, Page page, MvxTabbedPagePresentationAttribute attribute)
        {
            var tabbedPage = TopPage(application) as TabbedPage
                             ?? throw new InvalidOperationException($"No TabbedPage on top to add {page.GetType().Name} to");
            if (!string.IsNullOrEmpty(attribute.Icon))
                page.IconImageSource = attribute.Icon;
            tabbedPage.Children.Add(page);
        }

        private static async Task Push(Application application, Page page, MvxPagePresentationAttribute attribute)
        {
            if (application.MainPage == null)
            {
                application.MainPage = new NavigationPage(page);
                return;
            }

            var navigation = TopNavigationPage(application)
                             ?? throw new InvalidOperationException($"No NavigationPage on top to push {page.GetType().Name} onto");
            await navigation.PushAsync(page);

            if (attribute.NoHistory)
            {
                var between = navigation.Navigation.NavigationStack.Skip(1).Where(p => p != page).ToList();
                foreach (var dropped in between)
                {
                    navigation.Navigation.RemovePage(dropped);
                    DestroyPages(dropped);
                }
            }
        }

        #endregion

        #region Close

        private async Task<bool> ClosePage(IMvxViewModel viewModel)
        {
            var application = FormsApplication;
            if (application?.MainPage == null)
                return false;

            var modalStack = application.MainPage.Navigation.ModalStack.ToList();
            for (var i = modalStack.Count - 1; i >= 0; i--)
            {
                var modal = modalStack[i];
                if (IsBoundTo(modal, viewModel) || (modal is NavigationPage wrapper && IsBoundTo(wrapper.RootPage, viewModel)))
                {
                    if (i != modalStack.Count - 1)
                        return false;

                    await application.MainPage.Navigation.PopModalAsync();
                    DestroyPages(modal);
                    return true;
                }

                var closedInModal = await CloseInside(modal, viewModel);
                if (closedInModal.HasValue)
                    return closedInModal.Value;
            }

            var root = application.MainPage is MasterDetailPage masterDetail ? masterDetail.Detail : application.MainPage;
            return await CloseInside(root, viewModel) ?? false;
        }

        /// <summary>Null when the view model's page is not inside <paramref name="container"/>; false for a navigation root.</summary>
        private static async Task<bool?> CloseInside(Page container, IMvxViewModel viewModel)
        {
            if (container is NavigationPage navigation)
            {
                var stack = navigation.Navigation.NavigationStack.ToList();
                var index = stack.FindIndex(p => IsBoundTo(p, viewModel));
                if (index == 0)
                    return false;
                if (index > 0)
                {
                    if (index == stack.Count - 1)
                        await navigation.PopAsync();
                    else
                        navigation.Navigation.RemovePage(stack[index]);
                    DestroyPages(stack[index]);
                    return true;
                }

                foreach (var page in stack)
                {
                    var closedInPage = RemoveTab(page, viewModel);
                    if (closedInPage.HasValue)
                        return closedInPage;
                }

                return null;
            }

            if (IsBoundTo(container, viewModel))
                return false;

            return RemoveTab(container, viewModel);
        }

        private static bool? RemoveTab(Page page, IMvxViewModel viewModel)
        {
            if (!(page is TabbedPage tabbedPage))
                return null;

            var tab = tabbedPage.Children.FirstOrDefault(c => IsBoundTo(c, viewModel));
            if (tab == null)
                return null;

            tabbedPage.Children.Remove(tab);
            DestroyPages(tab);
            return true;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Pages are matched to view models here only through the generic argument of
        /// MvxContentPage&lt;T&gt;, MvxTabbedPage&lt;T&gt; or MvxMasterDetailPage&lt;T&gt;. The
        /// matching types come from one scan of ViewAssemblies plus the Forms application's
        /// assembly, made on the first call and cached, so assemblies added later are never
        /// searched. The MvvmCross presenter instead asks its views container, which setup fills
        /// from the view assemblies and which also pairs pages with view models by name.
        /// </summary>
        private Type FindPageType(Type viewModelType)
        {
            lock (_SyncRoot)
            {
                if (_PageTypes == null)
                {
                    var assemblies = ViewAssemblies.ToList();
                    if (FormsApplication != null)
                        assemblies.Add(FormsApplication.GetType().GetTypeInfo().Assembly);

                    _PageTypes = new Dictionary<Type, Type>();
                    foreach (var type in assemblies.Distinct().SelectMany(a => a.GetTypes()))
                    {
                        var key = type.IsAbstract || !typeof(IMvxPage).IsAssignableFrom(type) ? null : ViewModelTypeOf(type);
                        if (key != null)
                            _PageTypes[key] = type;
                    }
                }

                return _PageTypes.TryGetValue(viewModelType, out var pageType) ? pageType : null;
            }
        }

        private static Type ViewModelTypeOf(Type pageType)
        {
            for (var type = pageType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && _PageDefinitions.Contains(type.GetGenericTypeDefinition()))
                    return type.GetGenericArguments()[0];
            }

            return null;
        }

        /// <summary>The page the user sees: top modal, else the main page, through details and navigation stacks.</summary>
        private static Page TopPage(Application application)
        {
            var page = application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;
            while (true)
            {
                if (page is MasterDetailPage masterDetail)
                    page = masterDetail.Detail;
                else if (page is NavigationPage navigation)
                    page = navigation.CurrentPage;
                else
                    return page;
            }
        }

        private static NavigationPage TopNavigationPage(Application application)
        {
            var page = application.MainPage?.Navigation.ModalStack.LastOrDefault() ?? application.MainPage;
            if (page is MasterDetailPage masterDetail)
                page = masterDetail.Detail;
            return page as NavigationPage;
        }

        private static bool IsBoundTo(Page page, IMvxViewModel viewModel)
        {
            return page is IMvxPage mvxPage && ReferenceEquals(mvxPage.ViewModel, viewModel);
        }

        /// <summary>Tells the view models of a removed page (and the pages inside it) that their view is gone.</summary>
        private static void DestroyPages(Page page)
        {
            switch (page)
            {
                case null:
                    return;
                case NavigationPage navigation:
                    foreach (var child in navigation.Navigation.NavigationStack.ToList())
                        DestroyPages(child);
                    break;
                case MasterDetailPage masterDetail:
                    DestroyPages(masterDetail.Master);
                    DestroyPages(masterDetail.Detail);
                    break;
                case TabbedPage tabbed:
                    foreach (var child in tabbed.Children.ToList())
                        DestroyPages(child);
                    break;
            }

            (page as IMvxPage)?.ViewModel?.ViewDestroy(true);
        }

        private static Task<T> OnMainThread<T>(Func<Task<T>> action)
        {
            if (!Device.IsInvokeRequired)
                return action();

            var completion = new TaskCompletionSource<T>();
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    completion.SetResult(await action());
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            });
            return completion.Task;
        }

        #endregion
    }
}
