/*
 * Lists video links and narrows them by name as the search bar text changes, each time fetching a
 * fresh list and replacing the list's ItemsSource.
 */
using CALNEVIO.Helpers;
using CALNEVIO.Models;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PansilMaluwaDeshana : ContentPage
    {
        public PansilMaluwaDeshana()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Resets to the full, unfiltered list each time the page appears.
            videoLinks.ItemsSource = GetAllPansilMaluwaDeshana();
        }

        private List<PansilMaluwa> GetAllPansilMaluwaDeshana(string searchText = null)
        {
            var videoLinks = ApplicationHelper.GetVideoLinks();
            // Blank or whitespace text returns everything; otherwise a case-insensitive substring
            // match on the trimmed text, so " AB " matches "xaby".
            if (string.IsNullOrWhiteSpace(searchText))
                return videoLinks;
            else
                return videoLinks.Where(c => c.Name.ToLower().Contains(searchText.Trim().ToLower())).ToList();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            videoLinks.ItemsSource = GetAllPansilMaluwaDeshana(e.NewTextValue);
        }
    }
}
