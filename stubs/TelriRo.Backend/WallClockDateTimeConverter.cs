// Part of the backend stand-in (stubs/TelriRo.Backend): dates as the shop's wall clock.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace TelriRo.Backend;

/// <summary>
/// The client sends dates with an offset (DateTime.Now) or without (dates picked in a form) and reads them
/// back as the tenant's local time. The date and time are kept as written, the offset dropped, and dates go
/// out without one.
/// </summary>
public class WallClockDateTimeConverter : JsonConverter<DateTime>
{
    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
        DateTimeOffset.Parse(reader.GetString()!, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).DateTime;

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) =>
        writer.WriteStringValue(DateTime.SpecifyKind(value, DateTimeKind.Unspecified));
}
