/*
 * Drives the app through the text host and checks the printed screens after user commands. Each
 * test gets a new Phone backed by its own temporary properties file, deleted on dispose, so
 * bookmarks do not pass between tests. Creating a Phone resets global Device and DependencyService
 * state and makes a new Application.Current, which is why the tests run one at a time. Assertions
 * match the host's lines: numbered items, "== title ==" headers and bracketed toolbar items.
 */
using CALNEVIO;
using Host;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALNEVIO.Tests
{
    // Each test drives the app as a user does on stubs/Host, with the host's own commands.
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Nothing creates this file until a save happens, and File.Delete on a missing file does
        /// not throw, so tests that never bookmark still dispose cleanly.
        /// </summary>
        readonly string properties = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        readonly Phone phone;
        readonly string start;

        public AppTests()
        {
            phone = new Phone(properties);
            start = phone.Start();
        }

        public void Dispose() => File.Delete(properties);

        /// <summary>
        /// Keeps numbered item lines such as "2. image book2.png | ..." and drops headers and
        /// toolbar lines.
        /// </summary>
        static string[] Items(string shown) => shown.Split('\n').Where(line => Regex.IsMatch(line, @"^\d+\. ")).ToArray();

        // Clears the selection of the current page's list, as the phone may when it rebinds the list.
        static Page ClearSelection()
        {
            var shell = (Shell)Application.Current.MainPage;
            // Setting SelectedItem to the item that is already selected raises no
            // SelectionChanged, so without this step a second tap on the same book would open
            // nothing. Single() also fails unless the page holds exactly one CollectionView.
            shell.CurrentPage.Descendants().OfType<CollectionView>().Single().SelectedItem = null;
            return shell.CurrentPage;
        }

        [Fact]
        public void Start_shows_the_flyout_and_opens_the_Sinhala_books()
        {
            Assert.IsType<MainPage>(Application.Current.MainPage);
            // Start has already run "open 1", so its output is the flyout list followed by the
            // first page.
            Assert.StartsWith("1. අතහැරීම ලිපි\n2. Giving Up Articles\n3. පෙර පැවති ධර්ම දේශනා\n4. පන්සිල් මළුව\n5. Bookmarks\n6. Rate this app\n", start);
            Assert.Contains("1. image book1.png | අතහැරීම\n2. image book2.png | අනිත්‍යය\n3. image book3.png | සිහිය\n", start);
        }

        [Fact]
        public void Sinhala_book_opens_its_chapters_again_after_coming_back()
        {
            var chapters = phone.Run("tap 2");
            // The second book's handler pushed a Chapters page, whose Bookmark toolbar item prints
            // in brackets.
            Assert.StartsWith("== අනිත්‍යය ==\n[Bookmark]\n1. සියල්ල වෙනස් වේ | හටගත් සෑම දෙයක්ම නැති වී යයි.\n2. වෙනස පිළිගැනීම", chapters);
            Assert.Contains("3. image book3.png | සිහිය", phone.Run("back"));
            Assert.IsType<Sinhala>(ClearSelection());
            // An identical printout shows that a fresh Chapters page opened after the selection
            // was cleared.
            Assert.Equal(chapters, phone.Run("tap 2"));
        }

        [Fact]
        public void English_book_opens_its_chapters()
        {
            Assert.Equal(2, Items(phone.Run("open 2")).Length);
            Assert.StartsWith("== Letting Go ==\n[Bookmark]\n1. The Burden | What we hold", phone.Run("tap 1"));
            phone.Run("back");
            Assert.IsType<English>(ClearSelection());
        }

        [Fact]
        public void Sermons_filter_by_place_date_or_time_ignoring_case_and_spaces()
        {
            Assert.Equal(4, Items(phone.Run("open 3")).Length);
            // The command text after the first space is " KANDY ", and the filter ignores its case
            // and outer spaces.
            Assert.Equal(new[] { "1. Kandy | 2020-05-07 | 6.00 PM | video https://www.youtube.com/embed/kXaQ1Zf3bLs" }, Items(phone.Run("type  KANDY ")));
            // The partial date matches only Colombo's 2020-06-05.
            Assert.StartsWith("1. Colombo |", Assert.Single(Items(phone.Run("type 2020-06"))));
            Assert.StartsWith("1. Galle |", Assert.Single(Items(phone.Run("type 9.00 am"))));
            // A text of spaces alone acts as no filter and brings back all four entries.
            Assert.Equal(4, Items(phone.Run("type    ")).Length);
        }

        [Fact]
        public void Pansil_Maluwa_videos_filter_by_name()
        {
            Assert.Equal(4, Items(phone.Run("open 4")).Length);
            Assert.StartsWith("1. පන්සිල් මළුව 2 - මෛත්‍රී භාවනාව | video https://www.youtube.com/embed/", Assert.Single(Items(phone.Run("type මෛත්‍රී"))));
        }

        [Fact]
        public void Bookmarks_list_each_book_once_in_order_and_last_across_restarts()
        {
            phone.Run("tap 1");
            phone.Run("press Bookmark");
            // The second press must not add a duplicate.
            phone.Run("press Bookmark");
            phone.Run("open 2");
            phone.Run("tap 2");
            phone.Run("press Bookmark");
            var bookmarks = new[] { "1. image book1.png | අතහැරීම", "2. image book5.png | Impermanence" };
            // Bookmarks come back in the order they were added, across catalogs.
            Assert.Equal(bookmarks, Items(phone.Run("open 5")));
            Assert.StartsWith("== Impermanence ==", phone.Run("tap 2"));
            phone.Run("back");
            Assert.IsType<BookMarks>(ClearSelection());

            // A new Phone on the same file reloads the properties as a restart would, and the list
            // must be unchanged.
            var restarted = new Phone(properties);
            restarted.Start();
            Assert.Equal(bookmarks, Items(restarted.Run("open 5")));
        }

        [Fact]
        public void Rate_this_app_opens_the_store_page()
        {
            Assert.StartsWith("== Rate this app ==", phone.Run("open 6"));
            // The URI the platform was asked to open prints ahead of the page text.
            Assert.StartsWith("open https://play.google.com/store/apps/details?id=com.companyname.calnevio\n", phone.Run("press Rate this app"));
        }
    }
}
