/*
 * Carries three nullable dates; Id and IsActive are NotMapped, so the entity mapping never fills
 * or stores them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class DateView : ViewModel
    {
        [NotMapped]
        public int Id { get; set; }
        public DateTime? GmtMinus6 { get; set; }
        public DateTime? GmtMinus7 { get; set; }
        public DateTime? GmtMinus5 { get; set; }
        [NotMapped]
        public bool IsActive { get; set; }
    }
}
