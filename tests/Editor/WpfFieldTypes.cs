using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;
using System.Runtime.CompilerServices;
using AdvancedPDFEditor;

// Test harness only, under Mono (no WPF there). Mono cannot load a class one of whose fields has a type from
// PresentationCore/PresentationFramework: every method that touches such a class then fails at JIT, even where it
// never uses that field. cGlobalSettings (static fields color_0, bitmapSource_0, path_0) is touched by nearly every
// method of the program (cGlobalSettings.cLogger_0 in its catch blocks), and cPdfDetails has Visibility fields.
// When Mono asks for those assemblies, this hands it empty placeholder types with the fields' type names, so those
// classes load; code that really uses WPF still fails as before. On .NET Framework it does nothing.
// Mono runs the module initializer only once some code of this assembly starts a type: a test class whose
// constructor touches cGlobalSettings calls EditorTestSetup.Ready() first instead (its own body must not name it).
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

internal static class WpfFieldTypes
{
    // assembly, type, kind: the WPF types of fields declared by the classes the editor tests load.
    // Also App's base and the types its members name (MainWindow's IStyleConnector, OnStartup/OnExit arguments), so
    // App's static helpers load (PdfConvert calls App.smethod_0).
    private static readonly string[][] Types =
    {
        new[] { "PresentationCore", "System.Windows.Media.Color", "struct" },
        new[] { "PresentationCore", "System.Windows.Media.Imaging.BitmapSource", "class" },
        new[] { "PresentationCore", "System.Windows.Visibility", "enum" },
        new[] { "PresentationCore", "System.Windows.Media.Imaging.BitmapImage", "class" },
        new[] { "PresentationFramework", "System.Windows.Shapes.Path", "class" },
        new[] { "PresentationFramework", "System.Windows.Application", "class" },
        new[] { "PresentationFramework", "System.Windows.Window", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.UserControl", "class" },
        new[] { "PresentationFramework", "System.Windows.Markup.IStyleConnector", "interface" },
        new[] { "PresentationFramework", "System.Windows.StartupEventArgs", "class" },
        new[] { "PresentationCore", "System.Windows.Media.ImageSource", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.Control", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.ContentControl", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.Grid", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.ColumnDefinition", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.TextBlock", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.Button", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.Image", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.Border", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.ScrollViewer", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.ListView", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.TreeView", "class" },
        new[] { "PresentationFramework", "System.Windows.Controls.GridSplitter", "class" },
        new[] { "PresentationFramework", "System.Windows.ResourceDictionaryLocation", "enum" },
        new[] { "PresentationFramework", "System.Windows.ThemeInfoAttribute", "attribute" },
        new[] { "PresentationFramework", "System.Windows.ExitEventArgs", "class" },
    };

    private static readonly Dictionary<string, Assembly> Made = new Dictionary<string, Assembly>();

    private static bool installed;

    [ModuleInitializer]
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Install()
    {
        lock (Made)
        {
            if (installed || Type.GetType("Mono.Runtime") == null)
                return;
            installed = true;
            AppDomain.CurrentDomain.AssemblyResolve += Resolve;
        }
    }

    private static Assembly Resolve(object sender, ResolveEventArgs e)
    {
        string name = new AssemblyName(e.Name).Name;
        lock (Made)
        {
            if (Made.TryGetValue(name, out Assembly done))
                return done;
            AssemblyBuilder assembly = null;
            ModuleBuilder module = null;
            Dictionary<string, Type> made = new Dictionary<string, Type>();
            foreach (string[] t in Types)
            {
                if (t[0] != name)
                    continue;
                if (assembly == null)
                {
                    assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(
                        new AssemblyName(name) { Version = new Version(4, 0, 0, 0) }, AssemblyBuilderAccess.Run);
                    module = assembly.DefineDynamicModule(name);
                }
                if (t[2] == "enum")
                    made[t[1]] = module.DefineEnum(t[1], TypeAttributes.Public, typeof(int)).CreateType();
                else if (t[2] == "attribute")
                {
                    // ThemeInfo(ResourceDictionaryLocation, ResourceDictionaryLocation), which TelveVio.exe carries:
                    // reading the assembly's attributes resolves it.
                    TypeBuilder attribute = module.DefineType(t[1], TypeAttributes.Public | TypeAttributes.Class, typeof(Attribute));
                    Type location = made["System.Windows.ResourceDictionaryLocation"];
                    ILGenerator il = attribute.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new[] { location, location }).GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Call, typeof(Attribute).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null));
                    il.Emit(OpCodes.Ret);
                    attribute.CreateType();
                }
                else if (t[2] == "interface")
                {
                    // The XAML connector: void Connect(int, object), which the views implement.
                    TypeBuilder connector = module.DefineType(t[1], TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract);
                    connector.DefineMethod("Connect", MethodAttributes.Public | MethodAttributes.Abstract | MethodAttributes.Virtual | MethodAttributes.NewSlot | MethodAttributes.HideBySig,
                        typeof(void), new[] { typeof(int), typeof(object) });
                    connector.CreateType();
                }
                else if (t[2] == "struct")
                    module.DefineType(t[1], TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.SequentialLayout, typeof(ValueType)).CreateType();
                else
                    module.DefineType(t[1], TypeAttributes.Public | TypeAttributes.Class).CreateType();
            }
            Made[name] = assembly;
            return assembly;
        }
    }
}

internal static class EditorTestSetup
{
    /// <summary>Placeholders in place, then, once, the program's own set-up that App.OnStartup runs (App.LoadSettings:
    /// log, working folders, user files, language, licence state). Its data folder is Application.UserAppDataPath cut at
    /// its last backslash (cGlobalSettings.smethod_35); Mono builds that path on XDG_CONFIG_HOME, which gets a backslash
    /// for the set-up, so that the cut falls inside a folder of this test run.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Ready()
    {
        WpfFieldTypes.Install();
        EntryAssembly();
        SetUp();
    }

    // The set-up names its log after the entry assembly, which is the program when TelveVio.exe runs; in the runner's
    // test domain there is none. Mono makes an assembly the domain's entry assembly when it starts its Main: here
    // App.Main stops before its first line (it names Application.Run, which the WPF placeholder lacks).
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void EntryAssembly()
    {
        if (Assembly.GetEntryAssembly() != null)
            return;
        try
        {
            typeof(AppDomain).GetMethod("ExecuteAssemblyInternal", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(AppDomain.CurrentDomain, new object[] { typeof(cGlobalSettings).Assembly, new string[0] });
        }
        catch (TargetInvocationException)
        {
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SetUp()
    {
        if (cGlobalSettings.cLogger_0 != null)
            return;
        string xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "tests-appdata-" + Guid.NewGuid().ToString("N")) + "/config\\appdata");
        try
        {
            TelveVio.App.LoadSettings();
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfig);
        }
    }
}
