/*
 * Holds print settings as a serializable record, and XmlSerializer writes each property under the
 * short element name set in its XmlElement attribute.
 */
using System;
using System.Xml.Serialization;

namespace AdvancedPDFEditor.AppClasses
{

    [Serializable]
    public class PrintPrefrences
    {
        [XmlElement("ORT")]
        public bool bLandscape { get; set; }

        [XmlElement("CL")]
        public bool bColor { get; set; }

        [XmlElement("PSZ")]
        public int PaperSize { get; set; }

        [XmlElement("PSR")]
        public int PaperSource { get; set; }

        [XmlElement("DUP")]
        public int Duplex { get; set; }
    }
}
