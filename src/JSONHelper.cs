/*
 * Wraps LitJson's JsonMapper in two static calls: one turns any object into a JSON string, the
 * other turns a JSON string into a given type.
 */
using LitJson;

namespace Json
{
    public class JSONHelper
    {
        public static string Serialize(object obj)
        {
            return JsonMapper.ToJson(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }
    }
}
