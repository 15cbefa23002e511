/*
 * Reads and writes a JSON object that maps string keys to TradeCount values for Json.NET. On read,
 * each property may be either a bare integer count or a full TradeCount object, and both load into
 * one ConcurrentDictionary. On write, the dictionary is passed back to the serializer, which emits
 * the object form, so written data reads back through the object branch.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;

namespace Torsatia.Common.Models
{
    public class PositionsListConverter : JsonConverter<ConcurrentDictionary<string,TradeCount>>
    {
        public override ConcurrentDictionary<string, TradeCount> ReadJson(JsonReader reader, Type objectType, ConcurrentDictionary<string, TradeCount> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null yields a new empty dictionary rather than null or existingValue, so
            // callers get a usable dictionary either way.
            if (reader.TokenType == JsonToken.Null)
            {
                return new ConcurrentDictionary<string, TradeCount>();
            }

            // Загружаем JSON как JObject
            var jsonObject = JObject.Load(reader);
            var result = new ConcurrentDictionary<string, TradeCount>();

            // Перебираем каждый ключ (item) и его значение
            foreach (var property in jsonObject.Properties())
            {
                // Values that are neither integer nor object (string, float, null, array) are
                // skipped, so {"a":3,"b":"x"} gives only a → {Trades 3, Flag false}.
                if (property.Value.Type == JTokenType.Integer)
                {
                    // Преобразуем число напрямую в TradeCount
                    result[property.Name] = new TradeCount
                    {
                        Trades = property.Value.ToObject<int>(),
                        Flag = false
                    };
                }
                else if (property.Value.Type == JTokenType.Object)
                {
                    // Это уже TradeCount, просто десериализуем
                    result[property.Name] = property.Value.ToObject<TradeCount>(serializer);
                }
            }

            return result;
        }

        public override void WriteJson(JsonWriter writer, ConcurrentDictionary<string, TradeCount> value, JsonSerializer serializer)
        {
            // Просто сохраняем как словарь item → {Trades, Flag}
            serializer.Serialize(writer, value);
        }
    }
}
