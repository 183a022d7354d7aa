/*
 * Extension helpers that serialize any object to JSON text or a file through Newtonsoft.Json and
 * read it back, plus a cast from module type to int.
 */
using Newtonsoft.Json;
using System.IO;

namespace Fentenor.Plugin.Manager
{
    public static class PluginExtenstions
    {
        public static string ToJson<T>(this T originalObject)
        {
            return JsonConvert.SerializeObject(originalObject);
        }

        public static void ToJsonFile<T>(this T originalObject, string filePath)
        {
            var jsonString = JsonConvert.SerializeObject(originalObject);
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                writer.Write(jsonString);
            }
        }

        /// <summary>
        /// The receiver is unused, and the result comes only from the file's contents.
        /// </summary>
        public static T FromJsonFile<T>(this T originalObject, string filePath)
        {
            using (StreamReader writer = new StreamReader(filePath))
            {
                return JsonConvert.DeserializeObject<T>(writer.ReadToEnd());
            }
        }

        /// <summary>
        /// Reassigning the parameter leaves the caller's variable unchanged, so use the return
        /// value.
        /// </summary>
        public static T FromJson<T>(this T originalObject, string json)
        {
            originalObject = JsonConvert.DeserializeObject<T>(json);
            return originalObject;
        }
        
        /// <summary>
        /// Gives the enum's underlying number; for example, Falcon gives 3.
        /// </summary>
        public static int ToInt(this PluginObject.ModuleTypes moduleType)
        {
            return (int)moduleType;
        }
    }

   
}
