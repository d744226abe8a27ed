/*
 * Holds an employee's name, phone and role as required init-only values; EnumDataType makes
 * validation reject a Role outside UserRole.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class EmployeeView : ViewModel
    {
        public required string Name { get; init; }
        public required string Phone { get; init; }
        [EnumDataType(typeof(UserRole))]
        public required UserRole Role { get; init; }
    }
}
