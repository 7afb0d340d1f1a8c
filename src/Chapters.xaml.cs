/*
 * Shows one book's chapters under the book's name, and its Bookmark toolbar item saves that book
 * through ApplicationHelper. The save is awaited inside an async void handler, so it runs without
 * blocking the page.
 */
using CALNEVIO.Helpers;
using CALNEVIO.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CALNEVIO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Chapters : ContentPage
    {
        readonly Book book;

        public Chapters(Book book)
        {
            InitializeComponent();

            this.book = book;
            // The book must not be null, because its Name is read here.
            Title = book.Name;
            chapters.ItemsSource = book.Chapters;
        }

        async void Bookmark_Clicked(object sender, EventArgs e)
        {
            await ApplicationHelper.AddBookMark(book);
        }
    }
}
