// Stand-in for the phone: starts the app as the Android and iOS heads do, shows the current
// page as text and takes the user's taps and typing as commands.
using CALNEVIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Phone
    {
        readonly StringBuilder output = new StringBuilder();
        readonly Shell shell;
        readonly List<Element> entries;

        public Phone(string propertiesPath)
        {
            // On a phone, Forms.Init in the Android or iOS head sets Device.PlatformServices. Here
            // the host sets its own services, and their OpenUriAction prints the URI instead of
            // launching anything.
            Device.PlatformServices = new PlatformServices(line => output.AppendLine(line));
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile(propertiesPath));

            var app = new App();
            app.SendStart();
            shell = (Shell)app.MainPage;
            shell.SendAppearing();
            entries = ((IShellController)shell).GenerateFlyoutGrouping().SelectMany(group => group).ToList();
        }

        public string Start()
        {
            for (int i = 0; i < entries.Count; i++)
                output.AppendLine($"{i + 1}. {((BaseShellItem)entries[i]).Title}");
            return Run("open 1");
        }

        public string Run(string command)
        {
            var parts = command.TrimEnd('\r').Split(new[] { ' ' }, 2);
            var text = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "open" when Number(text, entries.Count) is int entry:
                    ((IShellController)shell).OnFlyoutItemSelectedAsync(entries[entry]).Wait();
                    ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
                    break;
                case "type" when Find<Entry>().FirstOrDefault() is Entry entry:
                    // Sets the whole text at once, so the page sees one change, where typing on a
                    // phone sends one per keystroke.
                    entry.Text = text;
                    break;
                case "tap" when Find<CollectionView>().FirstOrDefault() is CollectionView list
                        && Number(text, Items(list).Count) is int item:
                    list.SelectedItem = Items(list)[item];
                    break;
                case "tap" when Find<ListView>().FirstOrDefault() is ListView list
                        && Number(text, Cells(list).Count) is int item:
                    list.NotifyRowTapped(item, Cells(list)[item]);
                    break;
                case "press" when Find<Button>().FirstOrDefault(b => b.Text == text) is Button button:
                    ((IButtonController)button).SendClicked();
                    break;
                case "press" when shell.CurrentPage.ToolbarItems.FirstOrDefault(t => t.Text == text) is ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    break;
                case "back":
                    if (!shell.SendBackButtonPressed())
                        output.AppendLine("nothing to go back to");
                    break;
                default:
                    output.AppendLine($"can't '{command}': use open N, type TEXT, tap N, press TEXT or back");
                    break;
            }
            // The page is printed as lines of text instead of being drawn, and no layout or sizing
            // takes place.
            Print(shell.CurrentPage);
            var shown = output.ToString();
            output.Clear();
            return shown;
        }

        static int? Number(string text, int count)
        {
            return int.TryParse(text, out var n) && n >= 1 && n <= count ? n - 1 : (int?)null;
        }

        IEnumerable<T> Find<T>() => Tree(shell.CurrentPage).OfType<T>();

        static IEnumerable<Element> Tree(Element element)
        {
            return new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Tree));
        }

        static List<object> Items(ItemsView list) => list.ItemsSource?.Cast<object>().ToList() ?? new List<object>();

        static IReadOnlyList<Cell> Cells(ListView list) => ((ITemplatedItemsView<Cell>)list).TemplatedItems;

        void Print(Page page)
        {
            output.AppendLine($"== {page.Title} ==");
            if (page.ToolbarItems.Count > 0)
                output.AppendLine(string.Join(" ", page.ToolbarItems.Select(t => $"[{t.Text}]")));
            foreach (var line in Show(page))
                output.AppendLine(line);
        }

        // What an element shows, a line each; a list shows its items numbered, one line each.
        static IEnumerable<string> Show(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return Enumerable.Empty<string>();
            switch (element)
            {
                case Label label:
                    return new[] { label.Text };
                case Entry entry:
                    return new[] { string.IsNullOrEmpty(entry.Text) ? $"entry ({entry.Placeholder})" : $"entry \"{entry.Text}\"" };
                case Image image:
                    return new[] { "image " + (image.Source as FileImageSource)?.File };
                case WebView web:
                    return new[] { "video " + (web.Source as UrlWebViewSource)?.Url };
                case Button button:
                    return new[] { $"[{button.Text}]" };
                case ItemsView list:
                    return Numbered(Items(list).Select(item =>
                    {
                        var view = (View)list.ItemTemplate.CreateContent();
                        view.BindingContext = item;
                        return view;
                    }));
                case ListView list:
                    return Numbered(Cells(list).Select(cell => ((ViewCell)cell).View));
                default:
                    return ((IElementController)element).LogicalChildren.SelectMany(Show);
            }
        }

        static IEnumerable<string> Numbered(IEnumerable<View> items)
        {
            return items.Select((view, i) => $"{i + 1}. {string.Join(" | ", Show(view))}");
        }
    }
}
