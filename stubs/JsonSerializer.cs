// Stand-in for the JSON helpers of the libmpv wrapper library, which no registry serves.
// It hands the work on to Json.NET and keeps date-like strings as strings.

using Newtonsoft.Json;

namespace libmpv.Json
{
    public static class JsonSerializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None
        };

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.Indented, Settings);
        }
    }
}
