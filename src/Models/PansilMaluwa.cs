/*
 * Named video entry with its video link.
 */
namespace CALNEVIO.Models
{
    public class PansilMaluwa
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
