using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AdvancedPDFEditor;
using Xunit;

// Component download: before a conversion MainWindow.method_54 (and method_55 before OCR) calls App.DownloadConversionComponents
// (App.smethod_5), whose smethod_6 hands frmComponentProgress the list ConverterHelper.GetComponentDownloads builds
// from the component addresses; the window downloads each item into its folder. The callers then look for
// Aspose.PDF.dll, or the OCR model in source\models, beside the program: the list must put them there.
public class ComponentDownloadTests
{
    public ComponentDownloadTests()
    {
        EditorTestSetup.Ready();
    }

    private static List<DownloadHelperData> Downloads(eRuntimeDownloadType? type)
    {
        MethodInfo build = typeof(cGlobalSettings).Assembly.GetType("AdvancedPDFEditor.ConverterHelper", true)
            .GetMethod("GetComponentDownloads", BindingFlags.Static | BindingFlags.NonPublic);
        return (List<DownloadHelperData>)build.Invoke(null, new object[] { type });
    }

    [Fact]
    public void The_lists_put_each_component_where_the_callers_look_for_it()
    {
        string programFolder = AppDomain.CurrentDomain.BaseDirectory;
        List<DownloadHelperData> converters = Downloads(null);
        List<DownloadHelperData> ocr = Downloads(eRuntimeDownloadType.OCR);

        Assert.Contains(Path.Combine(programFolder, "Aspose.PDF.dll"), converters.Select(d => Path.Combine(d.Folder, d.FileName)));
        Assert.Contains(Path.Combine(Path.Combine(programFolder, "source\\models"), "OCR.model"), ocr.Select(d => Path.Combine(d.Folder, d.FileName)));
        Assert.All(converters.Concat(ocr), d =>
        {
            Assert.Equal(eDownloadType.Download, d.Type);
            Assert.EndsWith("/" + d.FileName, d.Url);
        });
        Assert.DoesNotContain(converters, d => d.FileName == "OCR.model");
    }
}
