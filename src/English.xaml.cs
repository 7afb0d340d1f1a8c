/*
 * Lists the English books and pushes a Chapters page for the book picked in either the ListView or
 * the CollectionView, and reloads the book list into BindingContext whenever the page appears.
 */
using CALNEVIO.Models;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CALNEVIO.Helpers;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class English : ContentPage
    {
        public English()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            // Fetched on every appearance, so the list is rebuilt after returning from Chapters.
            var books = ApplicationHelper.GetAllEnglishBooks();
            BindingContext = books;

            base.OnAppearing();
        }

        void listView_ItemSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            var book = e.SelectedItem as Book;
            Navigation.PushAsync(new Chapters(book));
        }

        void CollectionView_SelectionChanged(System.Object sender, Xamarin.Forms.SelectionChangedEventArgs e)
        {
            var book = e.CurrentSelection.FirstOrDefault() as Book;
            // An emptied selection yields null here, so nothing is pushed.
            if (book == null)
                return;
            Navigation.PushAsync(new Chapters(book));
        }
    }
}
