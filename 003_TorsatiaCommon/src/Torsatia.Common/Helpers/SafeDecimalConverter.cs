using System.Globalization;
using Newtonsoft.Json;

namespace Torsatia.Common.Helpers;

/// <summary>
/// Reads a decimal from a number or a numeric string; any other value keeps the property's existing value.
/// </summary>
public class SafeDecimalConverter : JsonConverter<decimal>
{
    public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        string? text = Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
        return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value) ? value : existingValue;
    }

    public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
    {
        writer.WriteValue(value);
    }
}
