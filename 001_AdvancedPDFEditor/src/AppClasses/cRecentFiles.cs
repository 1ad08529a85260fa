/*
 * Describes one recent-file entry that XmlSerializer writes as an "RF" element with short child
 * names. Members marked XmlIgnore hold runtime-only data that is never written, so they are empty
 * after loading until other code fills them.
 */
using System;
using System.Xml.Serialization;
namespace AdvancedPDFEditor.AppClasses
{
    [Serializable]
    [XmlType(TypeName = "RF")]
    public class cRecentFiles
    {
        [XmlElement("ID")]
        public int Id { get; set; }

        [XmlElement("FI")]
        public string FileName { get; set; }

        [XmlElement("FP")]
        public string FilePath { get; set; }

        [XmlElement("FS")]
        public string FileSize { get; set; }

        /// <summary>
        /// LastOpened is the serialized number, while DateLastOpened is ignored by XML. Nothing
        /// here converts between the two.
        /// </summary>
        [XmlElement("LO")]
        public long LastOpened { get; set; }

        [XmlIgnore]
        public DateTime DateLastOpened { get; set; }

        [XmlIgnore]
        public string FileStatus { get; set; }

        [XmlElement("IN")]
        public string ImageName { get; set; }

        [XmlIgnore]
        public string FileCover { get; set; }

        [XmlElement("ISF")]
        public bool IsStarredFile { get; set; }

        [XmlElement("IAC")]
        public bool IsActiveFile { get; set; }

        [XmlElement("ISA")]
        public bool IsScannedPdf { get; set; }

        /// <summary>
        /// Each of these four methods returns true only when its value is present: a true flag, or
        /// a string that is neither null nor empty.
        /// </summary>
        public bool ShouldSerializebIsScannedPdf()
        {
            return IsScannedPdf;
        }
        public bool ShouldSerializebFileName()
        {
            return !string.IsNullOrEmpty(FileName);
        }
        public bool ShouldSerializebFilePath()
        {
            return !string.IsNullOrEmpty(FilePath);
        }
        public bool ShouldSerializebImageName()
        {
            return !string.IsNullOrEmpty(ImageName);
        }

        /// <summary>
        /// This public field is XmlIgnore-marked and starts false.
        /// </summary>
        [XmlIgnore]
        public bool bIsTestElement = false;
    }
}
