/*
 * Row of a card-description table: an integer key, an ATR regex pattern and a required
 * description.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaroFen.Tortenix.DbProvider.Models
{
    public class DefaultCardInfo
    {
        [Key]
        public int RecordID { get; set; }

        [Required]
        public string ATRPattern { get; set; }

        [Required]
        public string CardDescription { get; set; }
    }
}
