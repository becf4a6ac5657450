/*
 * Stores objects in session as JSON strings and reads them back; a missing key returns the type's
 * default, which is null for classes such as UserModel.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Web;

namespace PBP_App
{
    public static class SessionExtensions
    {
        public static T GetComplexData<T>(this ISession session, string key)
        {
            var data = session.GetString(key);
            if (data == null)
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(data);
        }

        public static void SetComplexData(this ISession session, string key, object value)
        {
            session.SetString(key, JsonConvert.SerializeObject(value));
        }
    }
}
