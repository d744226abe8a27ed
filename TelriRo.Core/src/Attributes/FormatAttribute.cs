/*
 * Declares an attribute allowed only on properties that stores one format string, readable through
 * Format.
 */
using System;

namespace TelriRo.Core.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public class FormatAttribute : Attribute
{
	public FormatAttribute(string format)
	{
		Format = format;
	}

	public string Format { get; }
}
