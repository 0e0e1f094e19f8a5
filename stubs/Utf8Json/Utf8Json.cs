// Small working replacement of Utf8Json (neuecc), which no registry serves. Only the member the tree
// calls: JsonSerializer.Deserialize<T>(string). As in Utf8Json, T = object (or dynamic) gives
// Dictionary<string, object> for a JSON object, List<object> for an array, string/double/bool/null
// for values, so `obj["Message"]` works. Other T go through Newtonsoft.Json.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Utf8Json
{
    public static class JsonSerializer
    {
        public static T Deserialize<T>(string json)
        {
            if (typeof(T) == typeof(object))
            {
                return (T)ToPlain(JToken.Parse(json));
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        private static object ToPlain(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                    return ((JObject)t).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
                case JTokenType.Array:
                    return t.Select(ToPlain).ToList();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                case JTokenType.String:
                    return (string)t;
                case JTokenType.Boolean:
                    return (bool)t;
                default:
                    return (double)t;
            }
        }
    }
}
