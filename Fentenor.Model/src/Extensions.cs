/*
 * Provides extension helpers for enums, numeric arrays, strings, streams and XML, plus save and
 * load pairs for objects in three formats: JSON text, BinaryFormatter bytes and Base64. Enum
 * attribute lookups go through a shared process-wide cache, and ToName also briefly changes the
 * global TranslationSource.Instance.Translate flag. Each To… serializer has a matching From…
 * reader that expects exactly the same encoding, so a file or string has to be read back with its
 * partner. The From… methods ignore the object they are called on, except FromPCSimBinaryFile, and
 * return a freshly built object.
 */
using Newtonsoft.Json;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;

namespace Fentenor.Model
{
    public static class Extensions
    {
        /// <summary>
        /// Keyed only by the boxed enum value, so a value holds at most one cached attribute,
        /// whatever its type.
        /// </summary>
        private static readonly ConcurrentDictionary<Enum, Attribute> AttributeCache = new ConcurrentDictionary<Enum, Attribute>();

        #region enum extension methods

        /// <summary>
        /// Returns the first T attribute on the enum member, or null when the member has none. If a
        /// value already caches an attribute of another type, the cache check fails and reflection
        /// runs again on every call, because TryAdd never replaces the existing entry.
        /// </summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            Attribute cachedAttribute;

            if (AttributeCache.TryGetValue(value, out cachedAttribute) && cachedAttribute is T)
            {
                return (T)cachedAttribute;
            }

            Type type = value.GetType();
            // GetMember finds the member by its name. A value with no named member, such as a
            // flags combination, yields an empty array and so returns null.
            MemberInfo[] memberInfo = type.GetMember(value.ToString());

            if (memberInfo.Length != 0)
            {
                object[] attributes = memberInfo[0].GetCustomAttributes(typeof(T), false);

                if (attributes.Length != 0)
                {
                    var attribute = (T)attributes[0];
                    AttributeCache.TryAdd(value, attribute);
                    return attribute;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Uses the Description text when there is one and the enum's own name otherwise. With
        /// isPlural an "s" is appended, so a Description of "Knot" gives "Knots".
        /// </summary>
        public static string ToName(this Enum value, bool isPlural = false, bool translate = true)
        {
            // The translation flag is global shared state. It is set to the requested value for
            // the lookup and then put back, so the caller's setting is the same after the call.
            bool previousTranslate = TranslationSource.Instance.Translate;
            TranslationSource.Instance.Translate = translate;

            var descriptionAttribute = value.GetAttribute<DescriptionAttribute>();
            string name = descriptionAttribute == null ? value.ToString() : descriptionAttribute.Description;

            if (!string.IsNullOrEmpty(name) && isPlural)
            {
                name += "s";
            }

            TranslationSource.Instance.Translate = previousTranslate;

            return name;
        }

        /// <summary>
        /// Scans T's public fields for a DescriptionAttribute whose text equals the argument
        /// exactly, case included, and returns that field's static value at the first match. If
        /// nothing matches, it returns default(T), which for an enum is the zero value.
        /// </summary>
        public static T ToValue<T>(string description)
        {
            Type type = typeof(T);

            foreach (FieldInfo field in type.GetFields())
            {
                object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (attributes != null && attributes.Length != 0)
                {
                    foreach (DescriptionAttribute attribute in attributes)
                    {
                        if (attribute.Description.Equals(description))
                        {
                            return (T)field.GetValue(null);
                        }
                    }
                }
            }

            return default(T);
        }

        #endregion enum extension methods

        #region programs extension methods

        #region convert float to double

        /// <summary>
        /// Array.Copy can widen float to double element by element, so one call copies all
        /// width×height values in row-major order without a loop.
        /// </summary>
        public static double[,] Convert2DFloatToDouble(this float[,] originalData)
        {
            int width = originalData.GetLength(0);
            int height = originalData.GetLength(1);

            var convertedElevations = new double[width, height];

            Array.Copy(originalData, convertedElevations, originalData.Length);

            return convertedElevations;
        }

        #endregion convert float to double

        #region convert double to float

        /// <summary>
        /// Array.Copy cannot narrow double to float, so each element is cast in a loop. Values too
        /// large for float become infinity, and the rest lose precision.
        /// </summary>
        public static float[,] Convert2DDoubleToFloat(this double[,] originalData)
        {
            int width = originalData.GetLength(0);
            int height = originalData.GetLength(1);

            var convertedElevations = new float[width, height];

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    convertedElevations[i, j] = (float)originalData[i, j];
                }
            }

            return convertedElevations;
        }

        public static double[] Convert1DFloatToDouble(this float[] originalData)
        {
            int width = originalData.GetLength(0);

            var convertedElevations = new double[width];

            // Widening copy, as in the 2D version. The length comes from the source array, so the
            // result always has the same size.
            Array.Copy(originalData, convertedElevations, originalData.Length);

            return convertedElevations;
        }

        public static float[] Convert1DDoubleToFloat(this double[] originalData)
        {
            int width = originalData.GetLength(0);

            var convertedElevations = new float[width];

            for (int i = 0; i < width; i++)
            {
                convertedElevations[i] = (float)originalData[i];
            }

            return convertedElevations;
        }

        #endregion convert double to float

        #region convert string to double

        /// <summary>
        /// Parses with the current culture. Null, empty or unparsable text such as "abc" returns
        /// defaultValue instead of throwing.
        /// </summary>
        public static double ToDouble(this string originalData, double defaultValue = 0.0)
        {
            var result = 0.0;

            if (double.TryParse(originalData, out result))
            {
                return result;
            }
            else
            {
                return defaultValue;
            }
        }

        #endregion convert string to double

        #endregion programs extension methods

        #region list, string and stream extension methods

        /// <summary>
        /// A null or empty input gives a new empty list, so callers never receive null.
        /// </summary>
        public static List<float> ToSingleList(this List<double> originalList)
        {
            var singleList = new List<float>();

            if (originalList != null && originalList.Count > 0)
            {
                singleList = originalList.ConvertAll(x => (float)x);
            }

            return singleList;
        }

        /// <summary>
        /// With padding, "Runway" and "12" give "Runway - (0012)". PadLeft never truncates, so
        /// "12345" stays as five digits. Without padding the code is inserted as given.
        /// </summary>
        public static string AppendLocationCode(this string orginalData, string locationCode, bool requirePadding = false)
        {
            if (requirePadding)
            {
                return orginalData + " - (" + locationCode.ToString().PadLeft(4, '0') + ")";
            }

            return orginalData + " - (" + locationCode + ")";
        }

        /// <summary>
        /// Copies from the stream's current position to its end, so a stream that has already been
        /// read part way gives only the remaining bytes.
        /// </summary>
        public static byte[] ToByteArray(this Stream input)
        {
            using (var memoryStream = new MemoryStream())
            {
                input.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Writes the document as saved XML bytes, which ToXML can load back into a new
        /// XmlDocument.
        /// </summary>
        public static byte[] XMLToByteArray(this XmlDocument input)
        {
            using (var memoryStream = new MemoryStream())
            {
                input.Save(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public static XmlDocument ToXML(this byte[] input)
        {
            using (var memoryStream = new MemoryStream(input))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(memoryStream);
                return xmlDocument;
            }
        }

        /// <summary>
        /// Strips only the listed extensions, compared case-insensitively after trimming.
        /// "Run1.JOB" becomes "Run1", "Run1.txt" is returned unchanged, and any directory part is
        /// kept.
        /// </summary>
        public static string NoExtensionFalconJob(this string originalObject)
        {
            string result = originalObject;
            string extension = Path.GetExtension(originalObject);

            if (!string.IsNullOrEmpty(extension))
            {
                string normalizedExtension = extension.Trim().ToLower();

                if (normalizedExtension.EndsWith(".job")
                    || normalizedExtension.EndsWith(".pmd")
                    || normalizedExtension.EndsWith(".pmh")
                    || normalizedExtension.EndsWith(".dbf")
                    || normalizedExtension.EndsWith(".shp")
                    || normalizedExtension.EndsWith(".prj"))
                {
                    result = originalObject.Replace(extension, string.Empty);
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike NoExtensionFalconJob, this drops the directory as well, so "C:\a\b.txt" gives
        /// "b".
        /// </summary>
        public static string NoExtension(this string originalObject)
        {
            return Path.GetFileNameWithoutExtension(originalObject);
        }

        public static string GetFileExtension(this string originalObject)
        {
            return Path.GetExtension(originalObject);
        }

        #endregion list, string and stream extension methods

        #region object serialization extension methods

        /// <summary>
        /// Deep-copies by round-tripping through BinaryFormatter, so the whole object graph must be
        /// serializable or Serialize throws. Null input returns null without serializing.
        /// </summary>
        public static T Copy<T>(this T originalObject)
        {
            if (originalObject == null)
            {
                return default(T);
            }

            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, originalObject);
                // The stream must be rewound to the start before Deserialize, because Serialize
                // leaves the position at the end.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(memoryStream);
            }
        }

        public static string ToJson<T>(this T originalObject)
        {
            return JsonConvert.SerializeObject(originalObject);
        }

        /// <summary>
        /// The receiver's value is not used. The result is built only from the json argument, so
        /// the caller has to use the return value.
        /// </summary>
        public static T FromJson<T>(this T originalObject, string json)
        {
            originalObject = JsonConvert.DeserializeObject<T>(json);
            return originalObject;
        }

        /// <summary>
        /// Binary-serializes the object and Base64-encodes the bytes. Only FromBinaryString with
        /// the same T can read the result back.
        /// </summary>
        public static string ToBinaryString<T>(this T originalObject)
        {
            string binaryString = string.Empty;
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, originalObject);
                binaryString = Convert.ToBase64String(memoryStream.ToArray());
            }

            return binaryString;
        }

        public static T FromBinaryString<T>(this string data)
        {
            T result;
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream(Convert.FromBase64String(data)))
            {
                result = (T)formatter.Deserialize(memoryStream);
            }

            return result;
        }

        /// <summary>
        /// When originalObject is not null, its Value is copied onto defaultData. Either way
        /// defaultData is what gets returned, so the argument passed as the default is itself
        /// changed.
        /// </summary>
        public static SLDouble RestoreDefault(this SLDouble originalObject, SLDouble defaultData)
        {
            SLDouble result = defaultData;

            if (originalObject != null)
            {
                defaultData.Value = originalObject.Value;
            }

            return result;
        }

        public static SLInt RestoreDefault(this SLInt originalObject, SLInt defaultData)
        {
            SLInt result = defaultData;

            if (originalObject != null)
            {
                defaultData.Value = originalObject.Value;
            }

            return result;
        }

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one and writes UTF-8. The folder
        /// must already exist.
        /// </summary>
        public static void ToJsonFile<T>(this T originalObject, string filePath)
        {
            string json = JsonConvert.SerializeObject(originalObject);

            using (var writer = new StreamWriter(filePath))
            {
                writer.Write(json);
            }
        }

        public static void ToJsonFile1<T>(this T originalObject, string filePath)
        {
            string json = JsonConvert.SerializeObject(originalObject);

            using (var writer = new StreamWriter(filePath))
            {
                writer.Write(json);
            }
        }

        /// <summary>
        /// Reads the whole file as JSON and returns a new object. The receiver is replaced, not
        /// filled in.
        /// </summary>
        public static T FromJsonFile<T>(this T originalObject, string filePath)
        {
            using (var reader = new StreamReader(filePath))
            {
                string json = reader.ReadToEnd();
                originalObject = JsonConvert.DeserializeObject<T>(json);
            }

            return originalObject;
        }

        public static T FromJsonFile1<T>(this T originalObject, string filePath)
        {
            using (var reader = new StreamReader(filePath))
            {
                string json = reader.ReadToEnd();
                originalObject = JsonConvert.DeserializeObject<T>(json);
            }

            return originalObject;
        }

        /// <summary>
        /// The file holds Base64 text of the binary form, not raw bytes, so only FromBinaryFile or
        /// the matching PCSim and XData readers can read it.
        /// </summary>
        public static void ToBinaryFile<T>(this T originalObject, string filePath)
        {
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, originalObject);
                string data = Convert.ToBase64String(memoryStream.ToArray());

                using (var writer = new StreamWriter(filePath))
                {
                    writer.Write(data);
                }
            }
        }

        public static T FromBinaryFile<T>(this T originalObject, string filePath)
        {
            using (var reader = new StreamReader(filePath))
            {
                string data = reader.ReadToEnd();
                var formatter = new BinaryFormatter();

                using (var memoryStream = new MemoryStream(Convert.FromBase64String(data)))
                {
                    originalObject = (T)formatter.Deserialize(memoryStream);
                }
            }

            return originalObject;
        }

        /// <summary>
        /// The name becomes BaseDirectory\Files\PCSim\name.pcsim, and that folder must exist before
        /// writing.
        /// </summary>
        public static void ToPCSimBinaryFile<T>(this T originalObject, string name)
        {
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "PCSim", name + ".pcsim");
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, originalObject);
                string data = Convert.ToBase64String(memoryStream.ToArray());

                using (var writer = new StreamWriter(filePath))
                {
                    writer.Write(data);
                }
            }
        }

        /// <summary>
        /// Falls back to returning the receiver unchanged when the file is missing or when Base64
        /// decoding or deserialization throws. Passing a default object therefore acts as the
        /// fallback value.
        /// </summary>
        public static T FromPCSimBinaryFile<T>(this T originalObject, string name)
        {
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "PCSim", name + ".pcsim");

            if (File.Exists(filePath))
            {
                using (var reader = new StreamReader(filePath))
                {
                    string data = reader.ReadToEnd();
                    var formatter = new BinaryFormatter();

                    try
                    {
                        using (var memoryStream = new MemoryStream(Convert.FromBase64String(data)))
                        {
                            originalObject = (T)formatter.Deserialize(memoryStream);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return originalObject;
        }

        /// <summary>
        /// An empty or null path selects BaseDirectory\Files\XData. The file is named name.xdata.
        /// </summary>
        public static void ToXDataBinaryFile<T>(this T originalObject, string name, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "XData");
            }

            string filePath = Path.Combine(path, name + ".xdata");
            var formatter = new BinaryFormatter();

            using (var memoryStream = new MemoryStream())
            {
                formatter.Serialize(memoryStream, originalObject);
                string data = Convert.ToBase64String(memoryStream.ToArray());

                using (var writer = new StreamWriter(filePath))
                {
                    writer.Write(data);
                }
            }
        }

        public static T FromXDataBinaryFile<T>(this T originalObject, string name, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "XData");
            }

            string filePath = Path.Combine(path, name + ".xdata");

            using (var reader = new StreamReader(filePath))
            {
                string data = reader.ReadToEnd();
                // The binder limits which types deserialization may create, so a file that names
                // any other type fails with a SerializationException.
                var formatter = new BinaryFormatter { Binder = new XDataBinder() };

                using (var memoryStream = new MemoryStream(Convert.FromBase64String(data)))
                {
                    originalObject = (T)formatter.Deserialize(memoryStream);
                }
            }

            return originalObject;
        }

        /// <summary>
        /// An xdata file holds one ExternalAircraft; any other type named in the file is refused
        /// before it is created.
        /// </summary>
        private sealed class XDataBinder : SerializationBinder
        {
            /// <summary>
            /// Lists every type an xdata graph is allowed to contain; a type not listed here cannot
            /// be read.
            /// </summary>
            private static readonly Type[] XDataTypes = { typeof(ExternalAircraft), typeof(AircraftLocation), typeof(List<AircraftLocation>), typeof(Guid) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve. Array.IndexOf then gives
                // -1, so unresolved names are refused in the same way.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(XDataTypes, type) < 0)
                    throw new SerializationException("Type not allowed in an xdata file: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Encodes JSON as UTF-8 and then as Base64, which differs from ToBinaryString's
        /// BinaryFormatter bytes. For example, the int 5 becomes JSON "5", which becomes "NQ==".
        /// </summary>
        public static string ToBase64String<T>(this T originalObject)
        {
            string json = JsonConvert.SerializeObject(originalObject);
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            string base64 = Convert.ToBase64String(bytes);
            return base64;
        }

        /// <summary>
        /// Reverses ToBase64String. Text that is not valid Base64 makes Convert.FromBase64String
        /// throw.
        /// </summary>
        public static T FromBase64String<T>(this T originalObject, string data)
        {
            byte[] bytes = Convert.FromBase64String(data);
            string json = Encoding.UTF8.GetString(bytes);
            originalObject = JsonConvert.DeserializeObject<T>(json);
            return originalObject;
        }

        /// <summary>
        /// Encoding.ASCII replaces each byte above 127 with '?', so the text matches the input only
        /// for 7-bit data.
        /// </summary>
        public static string ToAscii(this byte[] originalObject)
        {
            return Encoding.ASCII.GetString(originalObject);
        }

        #endregion object serialization extension methods
    }

    public static class GenericListDataReaderExtensions
    {
        /// <summary>
        /// Wraps the sequence in a GenericListDataReader&lt;T&gt; built by its constructor.
        /// </summary>
        public static GenericListDataReader<T> GetDataReader<T>(this IEnumerable<T> list)
        {
            return new GenericListDataReader<T>(list);
        }
    }
}
