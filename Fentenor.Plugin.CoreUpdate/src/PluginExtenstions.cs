/*
 * Converts any object to and from JSON text or JSON files with Newtonsoft.Json. The readers use
 * the receiver only to fix the type T; its value is ignored and a new deserialized object is
 * returned.
 */
using Newtonsoft.Json;
using System.IO;

namespace Fentenor.Plugin.CoreUpdate
{
    public static class PluginExtenstions
    {
        public static string ToJson<T>(this T originalObject)
        {
            return JsonConvert.SerializeObject(originalObject);
        }

        public static void ToJsonFile<T>(this T originalObject, string filePath)
        {
            var json = JsonConvert.SerializeObject(originalObject);

            // Opening a StreamWriter on a path creates or overwrites the file, and disposing it
            // flushes the text.
            using (var outputFile = new StreamWriter(filePath))
            {
                outputFile.Write(json);
            }
        }
          

        public static T FromJsonFile<T>(this T originalObject, string filePath)
        {
            using (var loadFile = new StreamReader(filePath))
            {
                return JsonConvert.DeserializeObject<T>(loadFile.ReadToEnd());
            }
        }

        public static T FromJson<T>(this T originalObject, string json)
        {
            originalObject = JsonConvert.DeserializeObject<T>(json);

            return originalObject;
        }
    }
}
