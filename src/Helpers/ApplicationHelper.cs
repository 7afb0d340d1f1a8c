/*
 * Builds the fixed catalogs of Sinhala books, English books, sermons and videos in memory, and
 * keeps bookmarks in Application.Current.Properties. A bookmark is stored only as the book's name:
 * AddBookMark appends names to a single newline-joined string, and GetBookMarks matches those
 * names back to catalog books. Every call builds new objects, so no list or book is shared between
 * callers.
 */
using CALNEVIO.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CALNEVIO.Helpers
{
    public static class ApplicationHelper
    {
        /// <summary>
        /// The value under this key is one string of names joined by newlines, e.g. two bookmarks
        /// store "Letting Go\nImpermanence".
        /// </summary>
        const string BookMarksKey = "BookMarks";

        public static List<Book> GetAllSinhalaBooks()
        {
            return new List<Book>
            {
                new Book
                {
                    // A name is also the stored bookmark key, so it must stay unique across both
                    // catalogs and must not contain a newline, which is the stored separator.
                    Name = "අතහැරීම",
                    Image = "book1.png",
                    Chapters = new List<Chapter>
                    {
                        new Chapter { Name = "පළමු පරිච්ඡේදය", Text = "ඇලී සිටින දේ අතහරින විට සිත සැහැල්ලු වේ." },
                        new Chapter { Name = "දෙවන පරිච්ඡේදය", Text = "අතහැරීම යනු අහිමි වීම නොව නිදහස ලැබීමයි." }
                    }
                },
                new Book
                {
                    Name = "අනිත්‍යය",
                    Image = "book2.png",
                    Chapters = new List<Chapter>
                    {
                        new Chapter { Name = "සියල්ල වෙනස් වේ", Text = "හටගත් සෑම දෙයක්ම නැති වී යයි." },
                        new Chapter { Name = "වෙනස පිළිගැනීම", Text = "වෙනස පිළිගත් සිතට දුකක් නැත." }
                    }
                },
                new Book
                {
                    Name = "සිහිය",
                    Image = "book3.png",
                    Chapters = new List<Chapter>
                    {
                        new Chapter { Name = "හුස්ම දෙස බැලීම", Text = "ආශ්වාස ප්‍රශ්වාස දෙස සිහියෙන් බලන්න." },
                        new Chapter { Name = "දවස පුරා සිහිය", Text = "කරන සෑම දෙයක්ම සිහියෙන් කරන්න." }
                    }
                }
            };
        }

        /// <summary>
        /// GetBookMarks searches these books after the Sinhala ones, so a name shared with a
        /// Sinhala book would resolve to the Sinhala book, since FirstOrDefault takes the first
        /// match.
        /// </summary>
        public static List<Book> GetAllEnglishBooks()
        {
            return new List<Book>
            {
                new Book
                {
                    Name = "Letting Go",
                    Image = "book4.png",
                    Chapters = new List<Chapter>
                    {
                        new Chapter { Name = "The Burden", Text = "What we hold on to, we carry. Put it down and the load is gone." },
                        new Chapter { Name = "The Open Hand", Text = "An open hand can receive; a closed fist cannot." }
                    }
                },
                new Book
                {
                    Name = "Impermanence",
                    Image = "book5.png",
                    Chapters = new List<Chapter>
                    {
                        new Chapter { Name = "All Things Change", Text = "Whatever arises passes away." },
                        new Chapter { Name = "Peace in Change", Text = "Seeing change clearly, the mind stops clinging." }
                    }
                }
            };
        }

        /// <summary>
        /// Date and Time are display strings, not parsed values.
        /// </summary>
        public static List<Deshana> GetDhammaDeshana()
        {
            return new List<Deshana>
            {
                new Deshana { Location = "Kandy", Date = "2020-05-07", Time = "6.00 PM", Url = "https://www.youtube.com/embed/kXaQ1Zf3bLs" },
                new Deshana { Location = "Colombo", Date = "2020-06-05", Time = "7.30 PM", Url = "https://www.youtube.com/embed/Pw5sM2cRt8E" },
                new Deshana { Location = "Galle", Date = "2020-07-04", Time = "9.00 AM", Url = "https://www.youtube.com/embed/Jd3nV7qLw0Y" },
                new Deshana { Location = "Anuradhapura", Date = "2020-08-03", Time = "4.00 PM", Url = "https://www.youtube.com/embed/Hc8tR1uXe6M" }
            };
        }

        public static List<PansilMaluwa> GetVideoLinks()
        {
            return new List<PansilMaluwa>
            {
                new PansilMaluwa { Name = "පන්සිල් මළුව 1 - සිල් සමාදන් වීම", Url = "https://www.youtube.com/embed/Qm4bZ8dYv2A" },
                new PansilMaluwa { Name = "පන්සිල් මළුව 2 - මෛත්‍රී භාවනාව", Url = "https://www.youtube.com/embed/Tg6pL1wKs9N" },
                new PansilMaluwa { Name = "පන්සිල් මළුව 3 - දානයේ ආනිසංස", Url = "https://www.youtube.com/embed/Vr2hF5jCx7U" },
                new PansilMaluwa { Name = "පන්සිල් මළුව 4 - සිහිය", Url = "https://www.youtube.com/embed/Lb9eW3nMz4K" }
            };
        }

        /// <summary>
        /// A name that is already stored returns a completed task without writing anything, so
        /// pressing Bookmark twice keeps one entry. Otherwise the name goes at the end, which keeps
        /// the order in which books were added. Example: with "Letting Go" stored, adding
        /// Impermanence stores "Letting Go\nImpermanence".
        /// </summary>
        public static Task AddBookMark(Book book)
        {
            var names = BookMarkNames();
            if (names.Contains(book.Name))
                return Task.CompletedTask;

            names.Add(book.Name);
            // Setting Properties changes only memory. SavePropertiesAsync writes them through the
            // platform's deserializer, which is what lets bookmarks outlast a restart.
            Application.Current.Properties[BookMarksKey] = string.Join("\n", names);
            return Application.Current.SavePropertiesAsync();
        }

        /// <summary>
        /// Each stored name is mapped, in stored order, to the first catalog book with that name.
        /// Names that match no book are dropped instead of failing. Example: stored
        /// "Impermanence\nGone" gives a list holding only Impermanence.
        /// </summary>
        public static List<Book> GetBookMarks()
        {
            var books = GetAllSinhalaBooks().Concat(GetAllEnglishBooks()).ToList();
            return BookMarkNames()
                .Select(name => books.FirstOrDefault(b => b.Name == name))
                .Where(b => b != null)
                .ToList();
        }

        /// <summary>
        /// A missing key gives an empty list. The cast expects the string that AddBookMark writes.
        /// </summary>
        static List<string> BookMarkNames()
        {
            return Application.Current.Properties.TryGetValue(BookMarksKey, out var names)
                ? ((string)names).Split('\n').ToList()
                : new List<string>();
        }
    }
}
