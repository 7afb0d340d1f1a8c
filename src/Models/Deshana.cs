/*
 * Past sermon: place, date and time as text, plus video link.
 */
namespace CALNEVIO.Models
{
    public class Deshana
    {
        public string Location { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string Url { get; set; }
    }
}
