using System.IO;
using TelveVio;

namespace AdvancedPDFEditor
{
    // Saves a list to an XML file and reads it back, through TelveVio.SerializeDeserialize.
    public static class cSerializer
    {
        public static T DeSerializeObject<T>(string filePath)
        {
            object result = SerializeDeserialize.DeserializeObject<T>(File.ReadAllText(filePath));
            return result is T ? (T)result : default(T);
        }

        public static void SerializeToXML<T>(T obj, string filePath)
        {
            File.WriteAllText(filePath, SerializeDeserialize.Serialize<T>(obj));
        }
    }
}
