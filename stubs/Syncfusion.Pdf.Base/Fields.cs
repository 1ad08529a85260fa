// Stand-in for Syncfusion's form fields (Syncfusion.Pdf.Parsing.PdfLoadedForm, Syncfusion.Pdf.Interactive field
// types; Syncfusion.Pdf.Base). Fields are the AcroForm's PDF dictionaries, read and written with PDFsharp 6.2.4
// low-level objects: new fields are written as field + widget dictionaries; FDF/XFDF/JSON/XML data is written and
// FDF read by small own code. Flattening fields draws their appearance into the page and removes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Security;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedForm
    {
        internal readonly PdfLoadedDocument doc;
        internal readonly Dictionary<PS.PdfDictionary, PdfField> created = new Dictionary<PS.PdfDictionary, PdfField>();

        internal PdfLoadedForm(PdfLoadedDocument doc) { this.doc = doc; Fields = new PdfLoadedFormFieldCollection(this); }

        internal PS.PdfDictionary AcroForm => doc.Inner.Internals.Catalog.Elements.GetDictionary("/AcroForm");
        internal PS.PdfArray FieldArray
        {
            get
            {
                var a = AcroForm.Elements.GetArray("/Fields");
                if (a == null) { a = new PS.PdfArray(doc.Inner); AcroForm.Elements["/Fields"] = a; }
                return a;
            }
        }

        public PdfLoadedFormFieldCollection Fields { get; }

        /// <summary>Draws each field's appearance into its page and removes the form.</summary>
        public void FlattenFields()
        {
            foreach (var f in Fields.ToList())
                f.FlattenWidgets();
            doc.Inner.Internals.Catalog.Elements.Remove("/AcroForm");
            doc.dirty = true;
        }

        /// <summary>Writes the field names and values as FDF, XFDF, JSON or XML.</summary>
        public void ExportData(Stream stream, DataFormat format, string formName)
        {
            var pairs = Fields.Select(f => new KeyValuePair<string, string>(f.Name ?? "", f.ValueText)).ToList();
            var sb = new StringBuilder();
            switch (format)
            {
                case DataFormat.XFdf:
                    sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<xfdf xmlns=\"http://ns.adobe.com/xfdf/\" xml:space=\"preserve\">\n<fields>\n");
                    foreach (var p in pairs) sb.Append("<field name=\"" + Esc(p.Key) + "\"><value>" + Esc(p.Value) + "</value></field>\n");
                    sb.Append("</fields>\n<f href=\"" + Esc(formName) + "\"/>\n</xfdf>\n");
                    break;
                case DataFormat.Xml:
                    sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Fields>\n");
                    foreach (var p in pairs) sb.Append("<" + XmlName(p.Key) + ">" + Esc(p.Value) + "</" + XmlName(p.Key) + ">\n");
                    sb.Append("</Fields>\n");
                    break;
                case DataFormat.Json:
                    sb.Append("{" + string.Join(",", pairs.Select(p => "\"" + JsonEsc(p.Key) + "\":\"" + JsonEsc(p.Value) + "\"")) + "}");
                    break;
                default:
                    sb.Append("%FDF-1.2\n1 0 obj\n<< /FDF << /Fields [\n");
                    foreach (var p in pairs) sb.Append("<< /T (" + PdfEsc(p.Key) + ") /V (" + PdfEsc(p.Value) + ") >>\n");
                    sb.Append("] /F (" + PdfEsc(formName) + ") >> >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n");
                    break;
            }
            byte[] b = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(b, 0, b.Length);
            stream.Flush();
        }

        /// <summary>Reads /T and /V pairs of an FDF file and sets the fields' values.</summary>
        public void ImportDataFDF(Stream stream, bool continueImportOnError)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            string text = Encoding.GetEncoding(28591).GetString(ms.ToArray());
            foreach (Match m in Regex.Matches(text, @"/T\s*\((?<t>(?:\\.|[^\\)])*)\)\s*/V\s*(?:\((?<v>(?:\\.|[^\\)])*)\)|/(?<n>[^\s/>]+))"))
            {
                string name = PdfUnesc(m.Groups["t"].Value);
                string value = m.Groups["v"].Success ? PdfUnesc(m.Groups["v"].Value) : m.Groups["n"].Value;
                var f = Fields.FirstOrDefault(x => x.Name == name);
                if (f == null) { if (continueImportOnError) continue; throw new PdfException("No field named " + name); }
                f.SetValueText(value, m.Groups["n"].Success);
            }
            doc.dirty = true;
        }

        static string Esc(string s) => System.Security.SecurityElement.Escape(s ?? "");
        static string XmlName(string s) => Regex.Replace(string.IsNullOrEmpty(s) ? "Field" : s, "[^A-Za-z0-9_.-]", "_");
        static string JsonEsc(string s) => (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
        static string PdfEsc(string s) => (s ?? "").Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        static string PdfUnesc(string s) => Regex.Replace(s, @"\\(.)", "$1");
    }

    public class PdfLoadedFormFieldCollection : IEnumerable<PdfField>
    {
        readonly PdfLoadedForm form;
        internal PdfLoadedFormFieldCollection(PdfLoadedForm form) { this.form = form; }

        List<PdfField> Current()
        {
            var list = new List<PdfField>();
            var arr = form.FieldArray;
            for (int i = 0; i < arr.Elements.Count; i++)
            {
                var d = arr.Elements.GetDictionary(i);
                if (d == null) continue;
                list.Add(form.created.TryGetValue(d, out var f) ? f : PdfLoadedField.Wrap(form, d));
            }
            return list;
        }

        public int Count => form.FieldArray.Elements.Count;
        public PdfField this[int index] => Current()[index];
        public PdfField this[string name] => Current().FirstOrDefault(f => f.Name == name);

        public int Add(PdfField field)
        {
            field.Create(form);
            form.created[field.dict] = field;
            form.doc.dirty = true;
            form.doc.Touch();
            return Count - 1;
        }

        public void Remove(PdfField field)
        {
            var arr = form.FieldArray;
            for (int i = 0; i < arr.Elements.Count; i++)
                if (ReferenceEquals(arr.Elements.GetDictionary(i), field.dict)) { RemoveAt(i); return; }
        }

        public void RemoveAt(int index)
        {
            var f = this[index];
            f.RemoveWidgets();
            form.FieldArray.Elements.RemoveAt(index);
            form.doc.dirty = true;
        }

        public void Clear() { for (int i = Count - 1; i >= 0; i--) RemoveAt(i); }

        public IEnumerator<PdfField> GetEnumerator() => Current().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Syncfusion.Pdf.Interactive
{
    using Syncfusion.Pdf.Parsing;

    /// <summary>A form field: its AcroForm dictionary and its widget annotation(s).</summary>
    public abstract class PdfField
    {
        internal PS.PdfDictionary dict;
        internal PdfLoadedForm form;
        internal PdfPageBase page;
        string name;

        protected PdfField() { }
        protected PdfField(PdfPageBase page, string name) { this.page = page; this.name = name; }

        public string Name { get => dict != null ? dict.Elements.GetString("/T") : name; set { name = value; dict?.Elements.SetString("/T", value ?? ""); } }

        public PdfPageBase Page
        {
            get
            {
                if (page != null || dict == null || form == null) return page;
                var w = Widgets().FirstOrDefault();
                var pref = w?.Elements.GetReference("/P");
                foreach (var p in form.doc.pageList)
                {
                    if (pref != null && ReferenceEquals(p.inner.Reference, pref)) return p;
                    var annots = p.inner.Elements.GetArray("/Annots");
                    if (annots != null && w != null)
                        for (int i = 0; i < annots.Elements.Count; i++)
                            if (ReferenceEquals(annots.Elements.GetDictionary(i), w)) return p;
                }
                return null;
            }
        }

        internal IEnumerable<PS.PdfDictionary> Widgets()
        {
            var kids = dict?.Elements.GetArray("/Kids");
            if (kids == null) { if (dict != null) yield return dict; yield break; }
            for (int i = 0; i < kids.Elements.Count; i++)
            {
                var k = kids.Elements.GetDictionary(i);
                if (k != null) yield return k;
            }
        }

        internal string ValueText
        {
            get
            {
                var v = dict?.Elements["/V"];
                if (v is PdfSharp.Pdf.Advanced.PdfReference r) v = r.Value;
                if (v is PS.PdfString s) return s.Value;
                if (v is PS.PdfName n) return n.Value.TrimStart('/');
                return v?.ToString() ?? "";
            }
        }

        internal void SetValueText(string value, bool asName)
        {
            if (dict == null) return;
            if (asName || dict.Elements.GetName("/FT") == "/Btn")
            {
                dict.Elements.SetName("/V", "/" + value);
                foreach (var w in Widgets())
                {
                    var n = w.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N");
                    bool on = n != null && n.Elements.ContainsKey("/" + value);
                    w.Elements.SetName("/AS", on ? "/" + value : "/Off");
                }
            }
            else
                dict.Elements.SetString("/V", value ?? "");
            var acro = form?.AcroForm;
            if (acro != null) acro.Elements["/NeedAppearances"] = new PS.PdfBoolean(true);
        }

        /// <summary>Draws each widget's appearance into its page (a text or choice field without one: its value).</summary>
        internal void FlattenWidgets()
        {
            foreach (var w in Widgets().ToList())
            {
                var p = Page;
                if (p == null) continue;
                string ft = dict.Elements.GetName("/FT");
                bool hasAp = w.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N") != null;
                if (!hasAp && (ft == "/Tx" || ft == "/Ch") && ValueText.Length > 0)
                {
                    var r = w.Elements.GetRectangle("/Rect");
                    var bounds = new RectangleF((float)r.X1 + 2, p.Size.Height - (float)r.Y2 + 2, (float)r.Width - 4, (float)r.Height - 4);
                    p.Graphics.DrawString(ValueText, new PdfStandardFont(PdfFontFamily.Helvetica, Math.Max(6f, Math.Min(12f, bounds.Height * 0.7f))), PdfBrushes.Black, bounds);
                }
                AnnotationTools.FlattenOne(p, w);
            }
        }

        internal void RemoveWidgets()
        {
            foreach (var w in Widgets().ToList())
                foreach (var p in form.doc.pageList)
                {
                    var annots = p.inner.Elements.GetArray("/Annots");
                    if (annots == null) continue;
                    for (int i = annots.Elements.Count - 1; i >= 0; i--)
                        if (ReferenceEquals(annots.Elements.GetDictionary(i), w)) annots.Elements.RemoveAt(i);
                }
        }

        /// <summary>Writes a new field as one merged field/widget dictionary (or a parent with kids).</summary>
        internal virtual void Create(PdfLoadedForm form)
        {
            this.form = form;
            var doc = form.doc.Inner;
            dict = new PS.PdfDictionary(doc);
            dict.Elements.SetString("/T", name ?? "Field");
            doc.Internals.AddObject(dict);
            FillField(dict);
            if (HasOwnWidget)
            {
                dict.Elements.SetName("/Type", "/Annot");
                dict.Elements.SetName("/Subtype", "/Widget");
                FillWidget(dict, WidgetBounds);
                AttachWidget(dict);
            }
            form.FieldArray.Elements.Add(dict.Reference);
            AfterCreate();
        }

        internal virtual bool HasOwnWidget => true;
        internal virtual RectangleF WidgetBounds => RectangleF.Empty;
        internal virtual void FillField(PS.PdfDictionary d) { }
        internal virtual void AfterCreate() { }

        internal void FillWidget(PS.PdfDictionary w, RectangleF bounds)
        {
            w.Elements["/Rect"] = AnnotationTools.PdfRect(page, bounds);
            w.Elements.SetInteger("/F", 4);
            if (page.inner.Reference != null) w.Elements["/P"] = page.inner.Reference;
        }

        internal void AttachWidget(PS.PdfDictionary w)
        {
            if (w.Reference == null) form.doc.Inner.Internals.AddObject(w);
            var annots = page.inner.Elements.GetArray("/Annots");
            if (annots == null) { annots = new PS.PdfArray(form.doc.Inner); page.inner.Elements["/Annots"] = annots; }
            annots.Elements.Add(w.Reference);
        }

        internal static PS.PdfArray ColorArray(PS.PdfDocument doc, PdfColor c)
        {
            var a = new PS.PdfArray(doc);
            a.Elements.Add(new PS.PdfReal(c.R / 255.0));
            a.Elements.Add(new PS.PdfReal(c.G / 255.0));
            a.Elements.Add(new PS.PdfReal(c.B / 255.0));
            return a;
        }
    }

    public abstract class PdfStyledField : PdfField
    {
        protected PdfStyledField() { }
        protected PdfStyledField(PdfPageBase page, string name) : base(page, name) { }
        public RectangleF Bounds { get; set; }
        public PdfColor BackColor { get; set; }
        public PdfColor BorderColor { get; set; }
        public PdfColor ForeColor { get; set; }
        public float BorderWidth { get; set; } = 1f;
        public PdfFont Font { get; set; }
        internal override RectangleF WidgetBounds => Bounds;

        internal override void FillField(PS.PdfDictionary d)
        {
            var doc = form.doc.Inner;
            var mk = new PS.PdfDictionary(doc);
            if (!BackColor.IsEmpty && BackColor.A > 0) mk.Elements["/BG"] = ColorArray(doc, BackColor);
            if (!BorderColor.IsEmpty && BorderColor.A > 0) mk.Elements["/BC"] = ColorArray(doc, BorderColor);
            d.Elements["/MK"] = mk;
            var bs = new PS.PdfDictionary(doc);
            bs.Elements["/W"] = new PS.PdfReal(BorderWidth);
            d.Elements["/BS"] = bs;
            var fc = ForeColor.IsEmpty ? new PdfColor(Color.Black) : ForeColor;
            d.Elements.SetString("/DA", string.Format(System.Globalization.CultureInfo.InvariantCulture, "/Helv {0} Tf {1:0.###} {2:0.###} {3:0.###} rg", Font?.Size ?? 0, fc.R / 255.0, fc.G / 255.0, fc.B / 255.0));
        }
    }

    public class PdfTextBoxField : PdfStyledField
    {
        public PdfTextBoxField(PdfPageBase page, string name) : base(page, name) { }
        public string Text { get; set; }
        public bool Multiline { get; set; }
        public bool Password { get; set; }
        public bool SpellCheck { get; set; }

        internal override void FillField(PS.PdfDictionary d)
        {
            base.FillField(d);
            d.Elements.SetName("/FT", "/Tx");
            int ff = (Multiline ? 1 << 12 : 0) | (Password ? 1 << 13 : 0) | (SpellCheck ? 0 : 1 << 22);
            d.Elements.SetInteger("/Ff", ff);
            if (Text != null) d.Elements.SetString("/V", Text);
        }
    }

    public class PdfCheckBoxField : PdfStyledField
    {
        public PdfCheckBoxField(PdfPageBase page, string name) : base(page, name) { }
        public bool Checked { get; set; }

        internal override void FillField(PS.PdfDictionary d)
        {
            base.FillField(d);
            d.Elements.SetName("/FT", "/Btn");
            d.Elements.SetName("/V", Checked ? "/Yes" : "/Off");
            d.Elements.SetName("/AS", Checked ? "/Yes" : "/Off");
        }
    }

    public class PdfListFieldItem
    {
        public PdfListFieldItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class PdfListFieldItemCollection : IEnumerable<PdfListFieldItem>
    {
        internal readonly List<PdfListFieldItem> list = new List<PdfListFieldItem>();
        public int Count => list.Count;
        public PdfListFieldItem this[int i] => list[i];
        public int Add(PdfListFieldItem item) { list.Add(item); return list.Count - 1; }
        public IEnumerator<PdfListFieldItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class PdfListField : PdfStyledField
    {
        protected PdfListField(PdfPageBase page, string name) : base(page, name) { }
        public PdfListFieldItemCollection Items { get; } = new PdfListFieldItemCollection();
        public int SelectedIndex { get; set; } = -1;
        internal abstract int ChoiceFlags { get; }

        internal override void FillField(PS.PdfDictionary d)
        {
            base.FillField(d);
            var doc = form.doc.Inner;
            d.Elements.SetName("/FT", "/Ch");
            d.Elements.SetInteger("/Ff", ChoiceFlags);
            var opt = new PS.PdfArray(doc);
            foreach (var it in Items)
            {
                var pair = new PS.PdfArray(doc);
                pair.Elements.Add(new PS.PdfString(it.Value ?? it.Text ?? ""));
                pair.Elements.Add(new PS.PdfString(it.Text ?? ""));
                opt.Elements.Add(pair);
            }
            d.Elements["/Opt"] = opt;
            if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
                d.Elements.SetString("/V", Items[SelectedIndex].Value ?? Items[SelectedIndex].Text ?? "");
        }
    }

    public class PdfComboBoxField : PdfListField
    {
        public PdfComboBoxField(PdfPageBase page, string name) : base(page, name) { }
        internal override int ChoiceFlags => 1 << 17;
    }

    public class PdfListBoxField : PdfListField
    {
        public PdfListBoxField(PdfPageBase page, string name) : base(page, name) { }
        internal override int ChoiceFlags => 0;
    }

    public class PdfRadioButtonListItem : PdfStyledField
    {
        public PdfRadioButtonListItem(string value) { Value = value; }
        public string Value { get; set; }
    }

    public class PdfRadioButtonItemCollection : IEnumerable<PdfRadioButtonListItem>
    {
        readonly PdfRadioButtonListField field;
        readonly List<PdfRadioButtonListItem> list = new List<PdfRadioButtonListItem>();
        internal PdfRadioButtonItemCollection(PdfRadioButtonListField field) { this.field = field; }
        public int Count => list.Count;
        public PdfRadioButtonListItem this[int i] => list[i];
        public int Add(PdfRadioButtonListItem item)
        {
            list.Add(item);
            if (field.dict != null) field.AddKid(item);
            return list.Count - 1;
        }
        public IEnumerator<PdfRadioButtonListItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfRadioButtonListField : PdfField
    {
        public PdfRadioButtonListField(PdfPageBase page, string name) : base(page, name) { Items = new PdfRadioButtonItemCollection(this); }
        public PdfRadioButtonItemCollection Items { get; }
        public int SelectedIndex { get; set; } = -1;
        internal override bool HasOwnWidget => false;

        internal override void FillField(PS.PdfDictionary d)
        {
            d.Elements.SetName("/FT", "/Btn");
            d.Elements.SetInteger("/Ff", (1 << 15) | (1 << 14));
            d.Elements["/Kids"] = new PS.PdfArray(form.doc.Inner);
            d.Elements.SetName("/V", "/Off");
        }

        internal override void AfterCreate()
        {
            foreach (var it in Items) AddKid(it);
        }

        internal void AddKid(PdfRadioButtonListItem item)
        {
            var doc = form.doc.Inner;
            var w = new PS.PdfDictionary(doc);
            w.Elements.SetName("/Type", "/Annot");
            w.Elements.SetName("/Subtype", "/Widget");
            FillWidget(w, item.Bounds);
            w.Elements["/Parent"] = dict.Reference;
            w.Elements.SetName("/AS", "/Off");
            var mk = new PS.PdfDictionary(doc);
            mk.Elements.SetString("/CA", "l");
            w.Elements["/MK"] = mk;
            AttachWidget(w);
            dict.Elements.GetArray("/Kids").Elements.Add(w.Reference);
            form.doc.dirty = true;
        }
    }

    /// <summary>A field read from a document.</summary>
    public class PdfLoadedField : PdfField
    {
        internal PdfLoadedField() { }

        internal static PdfField Wrap(PdfLoadedForm form, PS.PdfDictionary d)
        {
            string ft = d.Elements.GetName("/FT");
            if (string.IsNullOrEmpty(ft))
            {
                var kid = d.Elements.GetArray("/Kids")?.Elements.GetDictionary(0);
                ft = kid?.Elements.GetName("/FT") ?? "";
            }
            int ff = d.Elements.GetInteger("/Ff");
            PdfLoadedField f;
            switch (ft)
            {
                case "/Tx": f = new PdfLoadedTextBoxField(); break;
                case "/Btn": f = (ff & (1 << 15)) != 0 ? new PdfLoadedRadioButtonListField() : (ff & (1 << 16)) != 0 ? (PdfLoadedField)new PdfLoadedButtonField() : new PdfLoadedCheckBoxField(); break;
                case "/Ch": f = (ff & (1 << 17)) != 0 ? new PdfLoadedComboBoxField() : (PdfLoadedField)new PdfLoadedListBoxField(); break;
                case "/Sig": f = new PdfLoadedSignatureField(); break;
                default: f = new PdfLoadedField(); break;
            }
            f.dict = d;
            f.form = form;
            return f;
        }

        public string Value { get => ValueText; set => SetValueText(value, false); }
    }

    public class PdfLoadedTextBoxField : PdfLoadedField
    {
        public string Text { get => ValueText; set => SetValueText(value, false); }
    }

    public class PdfLoadedCheckBoxField : PdfLoadedField
    {
        public bool Checked { get => ValueText != "" && ValueText != "Off"; set => SetValueText(value ? OnName() : "Off", true); }
        string OnName()
        {
            var n = Widgets().FirstOrDefault()?.Elements.GetDictionary("/AP")?.Elements.GetDictionary("/N");
            return n?.Elements.Keys.Select(k => k.TrimStart('/')).FirstOrDefault(k => k != "Off") ?? "Yes";
        }
    }

    public class PdfLoadedRadioButtonListField : PdfLoadedField
    {
        public string SelectedValue { get => ValueText; set => SetValueText(value, true); }
    }

    public class PdfLoadedButtonField : PdfLoadedField { }

    public class PdfLoadedComboBoxField : PdfLoadedField
    {
        public string SelectedValue { get => ValueText; set => SetValueText(value, false); }
    }

    public class PdfLoadedListBoxField : PdfLoadedField
    {
        public string SelectedValue { get => ValueText; set => SetValueText(value, false); }
    }

    /// <summary>A signature field; its signature is read from the /V signature dictionary (see PdfSignature).</summary>
    public class PdfLoadedSignatureField : PdfLoadedField
    {
        PS.PdfDictionary SigDict => dict.Elements.GetDictionary("/V");
        public bool IsSigned => SigDict?.Elements.ContainsKey("/Contents") == true;
        public PdfSignature Signature => IsSigned ? PdfSignature.FromLoaded(SigDict, form.doc) : null;
        public PdfSignatureValidationResult ValidateSignature() => IsSigned ? PdfSignatureValidationResult.Validate(SigDict, form.doc) : null;
    }
}
