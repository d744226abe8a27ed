/*
 * Describes one display column: the property key, header text, position, an optional format
 * string, a default-sort flag, an enum flag and the value type.
 */
using System;

namespace TelriRo.Core.Models.ViewModels;

public class DisplayData
{
	public required string Key { get; init; }
	public required string Header { get; init; }
	public required int Order { get; init; }
	public string? Format { get; set; }
	public required bool IsDefaultSortColumn { get; set; }
	public required bool IsEnum { get; set; }
	public required Type Type { get; set; }
}
