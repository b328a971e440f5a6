// Stand-in for the maker's JsonDoodle library: hands on to Newtonsoft.Json (served by NuGet).
namespace JsonDoodle
{
    public static class JsonConverter
    {
        public static string Serialize(object o)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(o);
        }

        public static T Deserialize<T>(string s)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(s);
        }
    }
}
