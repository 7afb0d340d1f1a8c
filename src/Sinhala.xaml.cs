/*
 * Shows the Sinhala books from ApplicationHelper in a list page without a navigation bar, and
 * opens a Chapters page for whichever book the user picks from either list control.
 */
using CALNEVIO.Helpers;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Sinhala : ContentPage
    {
        public Sinhala()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            // The list is fetched again each time the page appears, so returning from Chapters
            // reloads it.
            var list = ApplicationHelper.GetAllSinhalaBooks();
            BindingContext = list;
            base.OnAppearing();
        }

        void listView_ItemSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            var selectedItem = e.SelectedItem as Models.Book;
            Navigation.PushAsync(new Chapters(selectedItem));
        }

        void CollectionView_SelectionChanged(System.Object sender, Xamarin.Forms.SelectionChangedEventArgs e)
        {
            // When the selection is cleared, CurrentSelection is empty and FirstOrDefault yields
            // null, so nothing is opened.
            var selectedItem = e.CurrentSelection.FirstOrDefault() as Models.Book;
            if (selectedItem == null)
                return;
            Navigation.PushAsync(new Chapters(selectedItem));
        }
    }
}
