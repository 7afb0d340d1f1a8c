/*
 * Lists the bookmarked books and opens the chapters of the one the user picks. The list is
 * reloaded from stored properties each time the page appears, so a book bookmarked on a Chapters
 * page shows up after coming back.
 */
using CALNEVIO.Helpers;
using CALNEVIO.Models;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookMarks : ContentPage
    {
        public BookMarks()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            books.ItemsSource = ApplicationHelper.GetBookMarks();
            base.OnAppearing();
        }

        void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var book = e.CurrentSelection.FirstOrDefault() as Book;
            // Clearing the selection also raises SelectionChanged with an empty CurrentSelection,
            // and that case opens nothing.
            if (book == null)
                return;
            Navigation.PushAsync(new Chapters(book));
        }
    }
}
