/*
 * Lets the user pick a folder by reusing an OpenFileDialog. On Windows major version 6 or later,
 * ShowDialog uses Reflector to reach non-public parts of System.Windows.Forms. It creates the
 * native dialog from the OpenFileDialog, adds the pick-folders option to its existing options,
 * hooks the dialog's events, shows it and then unhooks. On older versions it falls back to a
 * FolderBrowserDialog and copies the chosen path into the OpenFileDialog, so FileName reads the
 * result in both cases. WindowWrapper turns a raw window handle into the IWin32Window the fallback
 * needs.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace AdvancedPDFEditor
{
    public class FolderSelectDialog
    {
        /// <summary>
        /// The single dialog whose settings (InitialDirectory, Title) and result (FileName) every
        /// member of this class reads or writes.
        /// </summary>
        private OpenFileDialog ofd = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public FolderSelectDialog()
        {
            ofd = new OpenFileDialog();
            ofd.Filter = "Folders|\n";
            ofd.AddExtension = false;
            // Existence checks are off so that a chosen path is not rejected for not being an
            // existing file.
            ofd.CheckFileExists = false;
            ofd.CheckPathExists = false;
            ofd.DereferenceLinks = true;
            ofd.Multiselect = false;
        }

        public string InitialDirectory
        {
            get { return ofd.InitialDirectory; }
            // A null or empty value is replaced by the process's current directory.
            set { ofd.InitialDirectory = string.IsNullOrEmpty(value) ? System.Environment.CurrentDirectory : value; }
        }

        /// <summary>
        /// Folder choose Description
        /// </summary>
        public string Title
        {
            get { return ofd.Title; }
            // Only null falls back to the default text; an empty string is kept as given.
            set { ofd.Title = value == null ? "Select a folder" : value; }
        }

        /// <summary>
        /// Folder of Result
        /// </summary>
        public string FileName
        {
            // Read from the OpenFileDialog on both paths; the fallback path writes it explicitly
            // after the user confirms.
            get { return ofd.FileName; }
        }

        public bool ShowDialog()
        {
            // IntPtr.Zero means the dialog is shown without an owner window.
            return ShowDialog(IntPtr.Zero);
        }

        /// <summary>
        /// Returns true only when the user confirmed a choice: on the native path when Show returns
        /// HRESULT 0, on the fallback when the result is DialogResult.OK.
        /// </summary>
        public bool ShowDialog(IntPtr hWndOwner)
        {
            bool flag = false;

            if (Environment.OSVersion.Version.Major >= 6)
            {
                var r = new Reflector("System.Windows.Forms");

                // Receives the cookie that Advise hands back; Unadvise needs the same value to
                // detach the events.
                uint num = 0;
                Type typeIFileDialog = r.GetType("FileDialogNative.IFileDialog");
                object dialog = r.CallMethod(ofd, "CreateVistaDialog");
                r.CallMethod(ofd, "OnBeforeVistaDialog", dialog);

                // GetOptions is resolved on FileDialog rather than on the runtime type of ofd, and
                // the folder flag is OR'd in so the existing flags are kept.
                uint options = (uint)r.CallMethod(typeof(FileDialog), ofd, "GetOptions");
                options |= (uint)r.GetEnumVal("FileDialogNative.FOS", "FOS_PICKFOLDERS");
                r.CallMethod(typeIFileDialog, dialog, "SetOptions", options);

                object pfde = r.New("FileDialog.VistaDialogEvents", ofd);
                // The array is kept because Advise writes the cookie into its second element by
                // reflection; it is read back from parameters[1] afterwards.
                object[] parameters = new[] { pfde, num };
                r.InvokeMethod(typeIFileDialog, dialog, "Advise", parameters);
                num = (uint)parameters[1];
                try
                {
                    int num2 = (int)r.CallMethod(typeIFileDialog, dialog, "Show", hWndOwner);
                    flag = 0 == num2;
                }
                finally
                {
                    // Runs even if Show throws, so the events are always detached; KeepAlive keeps
                    // pfde reachable until after Unadvise, while the native dialog may still call
                    // into it.
                    r.CallMethod(typeIFileDialog, dialog, "Unadvise", num);
                    GC.KeepAlive(pfde);
                }
            }
            else
            {
                // The older-system path: a plain folder browser with the new-folder button hidden,
                // starting at InitialDirectory.
                var fbd = new FolderBrowserDialog();
                fbd.SelectedPath = this.InitialDirectory;
                fbd.ShowNewFolderButton = false;
                if (fbd.ShowDialog((IWin32Window)new WindowWrapper(hWndOwner)) != DialogResult.OK)
                    return false;
                ofd.FileName = fbd.SelectedPath;
                flag = true;
            }

            return flag;
        }
    }

    /// <summary>
    /// Wraps a raw handle so it can be passed where WinForms expects an IWin32Window; IntPtr.Zero
    /// is passed through unchanged.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handle"></param>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        #region IWin32Window Members

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
        #endregion
    }

    /// <summary>
    /// Finds types and members by string in one referenced assembly, including non-public and
    /// nested ones, and invokes them.
    /// </summary>
    public class Reflector
    {
        string m_ns;
        public Reflector(string ns)
            : this(ns, ns)
        { }
        /// <summary>
        /// Loads the first assembly referenced by the executing assembly whose full name starts
        /// with asmbl; if none matches, m_asmbl stays null.
        /// </summary>
        public Reflector(string asmbl, string ns)
        {
            m_ns = ns;
            m_asmbl = null;
            foreach (var a in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
                if (a.FullName.StartsWith(asmbl))
                {
                    m_asmbl = Assembly.Load(a);
                    break;
                }
        }

        Assembly m_asmbl;

        #region Type

        /// <summary>
        /// Example: with namespace System.Windows.Forms, "FileDialogNative.IFileDialog" looks up
        /// System.Windows.Forms.FileDialogNative, then its nested type IFileDialog. Only non-public
        /// nested types are searched.
        /// </summary>
        public Type GetType(string typeName)
        {
            Type type = null;
            string[] names = typeName.Split('.');

            if (names.Length > 0)
                type = m_asmbl.GetType(m_ns + "." + names[0]);

            for (int i = 1; i < names.Length; ++i)
            {
                type = type.GetNestedType(names[i], BindingFlags.NonPublic);
            }

            return type;
        }

        /// <summary>
        /// Tries each public constructor in turn and returns the first object whose construction
        /// does not throw; any exception, including one thrown inside a matching constructor, moves
        /// on to the next. Returns null when none succeeds.
        /// </summary>
        public object New(string name, params object[] parameters)
        {
            Type type = GetType(name);
            ConstructorInfo[] ctorInfos = type.GetConstructors();

            foreach (ConstructorInfo ci in ctorInfos)
            {
                try
                {
                    return ci.Invoke(parameters);
                }
                catch { continue; }
            }

            return null;
        }
        #endregion

        #region Method Apis
        public object CallMethod(object obj, string methodName, params object[] parameters)
        {
            return InvokeMethod(obj, methodName, parameters);
        }
        public object InvokeMethod(object obj, string methodName, object[] parameters)
        {
            return InvokeMethod(obj.GetType(), obj, methodName, parameters);
        }

        public object CallMethod(Type type, object obj, string methodName, params object[] parameters)
        {
            return InvokeMethod(type, obj, methodName, parameters);
        }
        /// <summary>
        /// Only instance methods, public or not, are matched, so static methods are not found here.
        /// </summary>
        public object InvokeMethod(Type type, object obj, string methodName, object[] parameters)
        {
            MethodInfo info = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public |
                BindingFlags.NonPublic);
            return info.Invoke(obj, parameters);
        }
        #endregion
        #region Property Apis
        public object GetProp(object obj, string propName)
        {
            return GetProp(obj.GetType(), obj, propName);
        }

        public object GetProp(Type type, object obj, string propName)
        {
            PropertyInfo info = type.GetProperty(propName, BindingFlags.Instance | BindingFlags.Public |
                BindingFlags.NonPublic);
            return info.GetValue(obj, null);
        }

        /// <summary>
        /// GetField with no binding flags finds public static fields, which is how enum members are
        /// stored; the value comes back boxed as the enum type.
        /// </summary>
        public object GetEnumVal(string type, string fieldName)
        {
            var t = this.GetType(type);
            FieldInfo info = t.GetField(fieldName);
            return info.GetValue(null);
        }
        #endregion
    }
}
