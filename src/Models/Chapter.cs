/*
 * One named chapter of a Book, with its text.
 */
namespace CALNEVIO.Models
{
    public class Chapter
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }
}
