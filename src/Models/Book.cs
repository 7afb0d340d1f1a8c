/*
 * Catalog book. Its Name also identifies it in stored bookmarks.
 */
using System.Collections.Generic;

namespace CALNEVIO.Models
{
    public class Book
    {
        public string Name { get; set; }
        public string Image { get; set; }
        public List<Chapter> Chapters { get; set; }
    }
}
