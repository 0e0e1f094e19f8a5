// Small working replacement of DynamicJson (Codeplex.Data, neuecc), which no registry serves.
// Only the member the tree calls: DynamicJson.Parse(string) -> dynamic, whose members read by name
// give strings (or nested objects / arrays), as the original does. Built on Newtonsoft.Json.
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Codeplex.Data
{
    public class DynamicJson : DynamicObject
    {
        private readonly JToken token;

        private DynamicJson(JToken token)
        {
            this.token = token;
        }

        /// <summary>JSON text -> dynamic object; invalid JSON throws.</summary>
        public static dynamic Parse(string json)
        {
            return Unwrap(JToken.Parse(json));
        }

        private static object Unwrap(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                case JTokenType.Array:
                    return new DynamicJson(t);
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

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var obj = token as JObject;
            JToken value;
            if (obj == null || !obj.TryGetValue(binder.Name, out value))
            {
                result = null;
                return false;
            }
            result = Unwrap(value);
            return true;
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            var value = indexes[0] is int ? token[(int)indexes[0]] : token[indexes[0].ToString()];
            result = value == null ? null : Unwrap(value);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            var obj = token as JObject;
            return obj == null ? Enumerable.Empty<string>() : obj.Properties().Select(p => p.Name);
        }
    }
}
