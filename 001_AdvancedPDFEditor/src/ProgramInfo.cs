/*
 * Reads identity metadata from the entry assembly through reflection, taking the first
 * GuidAttribute or AssemblyTitleAttribute found. When no GUID is declared it returns an empty
 * string. When the title is missing or empty it falls back to the file name.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AdvancedPDFEditor
{
    public static class ProgramInfo
    {
        public static string AssemblyGuid
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                // Only the first attribute is used, and its Value is the GUID string as written in
                // the attribute.
                return ((GuidAttribute)attributes[0]).Value;
            }
        }

        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
            }
        }
    }
}
