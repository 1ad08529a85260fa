using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TelveVio
{
    public class SerializeDeserialize
    {

        #region ' Public Variables '

        /// <summary>
        /// Constructed without arguments, this encoding writes no byte order mark, so the XML text
        /// starts directly at its declaration.
        /// </summary>
        public static UTF8Encoding utf8Encoding = new UTF8Encoding();

        #endregion

        #region ' Public Functions '

        /// <summary>
        /// To serialize an object of type T to an XML string (UTF-8 encoded).
        /// </summary>
        /// <param name="pObject">Object to be serialized</param>
        /// <returns>XML string of the object, or null on failure</returns>
        public static string Serialize<T>(object pObject)
        {
            MemoryStream memoryStream = null;
            XmlSerializer xs = null;
            XmlTextWriter xmlTextWriter = null;

            try
            {
                memoryStream = new MemoryStream();

                // The serializer is built for T, not for pObject's runtime type; an object that is
                // not a T ends in the catch block.
                xs = new XmlSerializer(typeof(T));
                xmlTextWriter = new XmlTextWriter(memoryStream, utf8Encoding);

                xs.Serialize(xmlTextWriter, pObject);

                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                string xmlizedString = ConvertionFunctions.FromByteArray(memoryStream.ToArray(), utf8Encoding);
                return xmlizedString;
            }
            catch (Exception ex)
            {
                // Failures reach only the console; the caller just sees null.
                System.Console.WriteLine(ex);
                return null;
            }
            finally
            {
                memoryStream = null;
                xs = null;
                xmlTextWriter = null;
            }
        }

        /// <summary>
        /// To deserialize an XML string (UTF-8 encoded) to an object of type T.
        /// </summary>
        /// <param name="pXmlizedString">XML string to be deserialized</param>
        /// <returns>Deserialized object, or an empty string on failure</returns>
        public static object DeserializeObject<T>(string pXmlizedString)
        {
            XmlSerializer xs = null;
            MemoryStream memoryStream = null;
            try
            {
                xs = new XmlSerializer(typeof(T));
                // The text is turned back into UTF-8 bytes, matching the encoding Serialize writes
                // out.
                memoryStream = new MemoryStream(ConvertionFunctions.ToByteArray(pXmlizedString, utf8Encoding));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, utf8Encoding);

                return xs.Deserialize(memoryStream);
            }
            catch (Exception ex)
            {
                AdvancedPDFEditor.cGlobalSettings.cLogger_0.method_16("DeserializeObject", ex, true);
            }
            finally
            {
                xs = null;
                memoryStream = null;
            }
            // Failure returns string.Empty, not null, so callers check the result's type before
            // casting to T.
            return string.Empty;
        }

        #endregion
    }
}
