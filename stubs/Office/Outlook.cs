// Stand-in for Microsoft.Office.Interop.Outlook (not served) and for Outlook itself, the host program: the
// interfaces keep the interop's names and shapes for the members the add-in calls. Every `new Application()`
// attaches, as COM does, to the one running stand-in Outlook of the process: its explorer (the mails a user has
// selected and the current folder) and the mails it has displayed are shared (static) state that a host sets and
// reads. Mail windows are not drawn: Display records the mail. SaveAs writes the mail as a real HTML file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public enum OlSaveAsType
    {
        olHTML = 5
    }

    [ComImport, Guid("5B0E2C1A-6F3D-4C0B-9E61-2A7D1F4B8C04"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        object CreateItem(OlItemType ItemType);
        NameSpace GetNamespace(string Type);
        Explorer ActiveExplorer();
    }

    public interface NameSpace
    {
        Store DefaultStore { get; }
    }

    public interface Store
    {
    }

    public interface Explorer
    {
        Selection Selection { get; }
        MAPIFolder CurrentFolder { get; }
    }

    public interface MAPIFolder
    {
        Items Items { get; }
    }

    public interface Folder : MAPIFolder
    {
    }

    public interface Items : IEnumerable
    {
        int Count { get; }
    }

    public interface Selection : IEnumerable
    {
        int Count { get; }
    }

    public interface _MailItem
    {
        string Subject { get; set; }
        string Body { get; set; }
        Attachments Attachments { get; }
        void Display(object Modal = null);
    }

    public interface MailItem : _MailItem
    {
        string HTMLBody { get; set; }
        void SaveAs(string Path, object Type = null);
    }

    public interface Attachments : IEnumerable
    {
        Attachment Add(object Source, object Type, object Position, object DisplayName);
    }

    public interface Attachment
    {
        string FileName { get; }
        void SaveAsFile(string Path);
    }

    /// <summary>Stand-in Outlook. All instances share the running Outlook's state.</summary>
    public class ApplicationClass : Application, NameSpace, Store
    {
        /// <summary>The explorer window: what the user has selected and the folder shown.</summary>
        public static ExplorerClass Explorer { get; } = new ExplorerClass();

        /// <summary>Mails shown to the user by Display, oldest first.</summary>
        public static List<MailItemClass> Displayed { get; } = new List<MailItemClass>();

        public object CreateItem(OlItemType ItemType) => new MailItemClass();

        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI")
                throw new COMException("Only the MAPI namespace is supported.");
            return this;
        }

        public Store DefaultStore => this;

        public Explorer ActiveExplorer() => Explorer;
    }

    public class ExplorerClass : Explorer
    {
        public SelectionClass Selection { get; } = new SelectionClass();
        public FolderClass CurrentFolder { get; set; }
        Selection Explorer.Selection => Selection;
        MAPIFolder Explorer.CurrentFolder => CurrentFolder;
    }

    public class SelectionClass : List<object>, Selection
    {
    }

    public class ItemsClass : List<object>, Items
    {
    }

    public class FolderClass : Folder
    {
        public ItemsClass Items { get; } = new ItemsClass();
        Items MAPIFolder.Items => Items;
    }

    public class MailItemClass : MailItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public AttachmentsClass Attachments { get; } = new AttachmentsClass();
        Attachments _MailItem.Attachments => Attachments;

        public void Display(object Modal = null) => ApplicationClass.Displayed.Add(this);

        public void SaveAs(string Path, object Type = null)
        {
            if (!(Type is OlSaveAsType t) || t != OlSaveAsType.olHTML)
                throw new COMException("The stand-in Outlook saves mails as HTML only.");
            string body = HTMLBody ?? "<p>" + WebUtility.HtmlEncode(Body ?? "").Replace("\n", "<br>") + "</p>";
            File.WriteAllText(Path, "<html><head><title>" + WebUtility.HtmlEncode(Subject ?? "") + "</title></head><body><p>Subject: "
                + WebUtility.HtmlEncode(Subject ?? "") + "</p>" + body + "</body></html>");
        }
    }

    public class AttachmentsClass : List<Attachment>, Attachments
    {
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            var attachment = new AttachmentClass(Convert.ToString(Source));
            base.Add(attachment);
            return attachment;
        }
    }

    /// <summary>A file attached to a mail (the stand-in keeps the source file's path).</summary>
    public class AttachmentClass : Attachment
    {
        public AttachmentClass(string source) => Source = source;
        public string Source { get; }
        public string FileName => System.IO.Path.GetFileName(Source);
        public void SaveAsFile(string Path) => File.Copy(Source, Path, true);
    }
}
