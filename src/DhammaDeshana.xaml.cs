/*
 * Shows Deshana entries in the videoLinks list: the full list whenever the page appears, and a
 * filtered list as the search bar text changes.
 */
using CALNEVIO.Helpers;
using CALNEVIO.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DhammaDeshana : ContentPage
    {
        public DhammaDeshana()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Passes no search text, so the unfiltered list is assigned each time the page
            // appears.
            videoLinks.ItemsSource = GetAllDhammaDeshana();
        }

        List<Deshana> GetAllDhammaDeshana(string searchText = null)
        {
            var list = ApplicationHelper.GetDhammaDeshana();
            // Null, empty or whitespace-only text returns the whole list unfiltered.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return list;
            }

            // Trimmed, case-insensitive substring match on Date, Location or Time, so " MORN "
            // matches "Morning".
            return list.Where(c => c.Date.ToLower().Contains(searchText.Trim().ToLower())
            || c.Location.ToLower().Contains(searchText.Trim().ToLower())
            || c.Time.ToLower().Contains(searchText.Trim().ToLower())).ToList();
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            videoLinks.ItemsSource = GetAllDhammaDeshana(e.NewTextValue);
        }
    }
}
