/*
 * Stores an account as a timestamp plus a name on the DatabaseModel base; labels come from
 * ModelLocalizer resources, and no validation attribute constrains either value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class Account : DatabaseModel
    {
        #region Attributes
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Date_Label")]
        [Format("g")]
        public DateTime Date { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "AccountName_Label")]
        public string Name { get; set; }
        #endregion
    }
}
