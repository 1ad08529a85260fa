/*
 * Appends the public property values of a list's items as comma-separated rows to a file, and
 * offers two dialogs for choosing an output path. SaveListAsCsv reads T's properties once by
 * reflection. It writes a header row only when the file is new, then appends one row per item,
 * passing each value through EscapeCsvValue. ShowSaveFileDialog returns null on cancel or error,
 * and SelectOutputLocation returns an empty string on cancel.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Forms;
using TelveVio;

namespace AdvancedPDFEditor
{
    public static class ExportData
    {
        public static void SaveListAsCsv<T>(List<T> list, string filePath)
        {
            StringBuilder builder = new StringBuilder();
            string pathDesktop = AppDomain.CurrentDomain.BaseDirectory;
            // Path.Combine returns filePath unchanged when it is already absolute, so the base
            // directory only prefixes relative names.
            string result = System.IO.Path.Combine(pathDesktop, filePath);
            string strHeader = string.Empty;
            System.Reflection.PropertyInfo[] properties = typeof(T).GetProperties();
            // The header is written only for a new file, so rows appended to an existing file must
            // match T's current property order.
            if (!File.Exists(result))
            {
                FileStream fileLicence = File.Create(result);
                fileLicence.Close();
                foreach (System.Reflection.PropertyInfo prop in typeof(T).GetProperties())
                {
                    strHeader = strHeader + prop.Name + ", ";
                }
                // Trims the trailing ", ". With no public properties the string is empty and
                // Substring(0, -2) throws ArgumentOutOfRangeException.
                strHeader = strHeader.Substring(0, strHeader.Length - 2);
                builder.AppendLine(strHeader);
                TextWriter txet = new StreamWriter(result, true);
                txet.Write(builder.ToString());
                txet.Close();
            }
            // Each row opens and closes its own append-mode writer. An empty list leaves at most
            // the header.
            foreach (T item in list)
            {
                builder = new StringBuilder();
                String strTable = "";
                foreach (System.Reflection.PropertyInfo pro in properties)
                {
                    // Fields are joined by a comma plus a space, which becomes part of every
                    // following field.
                    strTable += EscapeCsvValue(pro.GetValue(item, null)) + ", ";
                }
                strTable = strTable.Substring(0, strTable.Length - 2);
                builder.AppendLine(strTable);
                TextWriter tet = new StreamWriter(result, true);
                tet.Write(builder.ToString());
                tet.Close();
            }
        }

        /// <summary>
        /// Null becomes an empty field, and text without a comma, quote or line break passes
        /// through unchanged. For example, a,"b" becomes "a,""b""" with its inner quotes doubled
        /// and the whole value quoted.
        /// </summary>
        private static string EscapeCsvValue(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

        public static string ShowSaveFileDialog(string strFileName, string inputFilter)
        {
            try
            {
                // The extension is stripped so the dialog's filter supplies it, so "report.pdf" is
                // offered as "report".
                string strDefaultFileName = Path.GetFileNameWithoutExtension(strFileName);
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.Filter = inputFilter;
                saveFileDialog.FileName = strDefaultFileName;
                saveFileDialog.Title = @"Save As";

                // ShowDialog returns bool?, and only true yields a path.
                if (saveFileDialog.ShowDialog() == true)
                    return saveFileDialog.FileName;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ShowSaveFileDialog:: ", ex, true);
            }
            return null;
        }

        public static string SelectOutputLocation()
        {
            string strSelectedLocation = string.Empty;
            FolderSelectDialog _FolderSelectDialog = new FolderSelectDialog();
            _FolderSelectDialog.Title = cResourceManager.GetString("IDS_CUSTOM_FOLDER_DIALOG_TITLE");
            if (_FolderSelectDialog.ShowDialog(((AdvancedPDFEditor.MainWindow)App.object_0).intptr_0))
            {
                // Only the last '|'-separated piece is kept, so "C:\A|C:\B" yields "C:\B".
                string[] retrun_selection_array = _FolderSelectDialog.FileName.Split(new char[] { '|' });
                foreach (string str in retrun_selection_array)
                {
                    strSelectedLocation = str;
                }
            }
            return strSelectedLocation;
        }
    }
}
