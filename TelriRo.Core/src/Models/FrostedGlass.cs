/*
 * Stores a frosted glass option as an optional name and price.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class FrostedGlass : DatabaseModel
{
    public string? Name { get; set; }
    public float? Price { get; set; }
}
