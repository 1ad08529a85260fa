using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using AdvancedPDFEditor;
using Xunit;

// Repair (frmRepairPdf, the open-document check): PDFRepair.RepairPDFFile copies the PDF beside
// qpdf\x64\qpdf.exe (or x86) in the program's folder and has qpdf rewrite it into the output folder.
// Here that qpdf.exe is the stand-in from stubs/qpdf, which hands on to Debian's qpdf.
public class RepairTests
{
    public RepairTests()
    {
        EditorTestSetup.Ready();
    }

    // A one-page PDF whose cross-reference table points at the wrong offsets and whose startxref is wrong.
    private static byte[] DamagedPdf()
    {
        string content = "BT /F1 24 Tf 72 720 Td (Repair me) Tj ET";
        string text = "%PDF-1.4\n"
            + "1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n"
            + "2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n"
            + "3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R"
            + " /Resources << /Font << /F1 5 0 R >> >> >> endobj\n"
            + "4 0 obj << /Length " + content.Length + " >> stream\n" + content + "\nendstream endobj\n"
            + "5 0 obj << /Type /Font /Subtype /Type1 /BaseFont /Helvetica >> endobj\n"
            + "xref\n0 6\n0000000000 65535 f \n0000000999 00000 n \n0000000998 00000 n \n"
            + "0000000997 00000 n \n0000000996 00000 n \n0000000995 00000 n \n"
            + "trailer << /Size 6 /Root 1 0 R >>\nstartxref\n123456\n%%EOF\n";
        return Encoding.ASCII.GetBytes(text);
    }

    // Pages whose content streams all give a /Length past the end of the file, with no cross-reference table: qpdf warns
    // on each.
    private static byte[] DamagedOnEveryPage(int pages)
    {
        var text = new StringBuilder("%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n2 0 obj << /Type /Pages /Kids [");
        for (int i = 0; i < pages; i++)
            text.Append(3 + 2 * i).Append(" 0 R ");
        text.Append("] /Count ").Append(pages).Append(" >> endobj\n");
        for (int i = 0; i < pages; i++)
            text.Append(3 + 2 * i).Append(" 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents ").Append(4 + 2 * i)
                .Append(" 0 R >> endobj\n").Append(4 + 2 * i).Append(" 0 obj << /Length 99999999 >> stream\nBT /F1 24 Tf 72 720 Td (Page ")
                .Append(i + 1).Append(") Tj ET\nendstream endobj\n");
        text.Append("trailer << /Size ").Append(3 + 2 * pages).Append(" /Root 1 0 R >>\n%%EOF\n");
        return Encoding.ASCII.GetBytes(text.ToString());
    }

    private static int QpdfCheck(string file)
    {
        var info = new ProcessStartInfo("qpdf", "--check \"" + file + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using (Process proc = Process.Start(info))
        {
            proc.StandardError.ReadToEndAsync();
            proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            return proc.ExitCode;
        }
    }

    // The stand-in qpdf.exe: beside the tests (when the build copies it) or in stubs/qpdf's output.
    private static string FindQpdfStandIn()
    {
        // CodeBase, not Location: the runner may shadow-copy the test assembly.
        string dir = Path.GetDirectoryName(new Uri(typeof(RepairTests).Assembly.CodeBase).LocalPath);
        string local = Path.Combine(dir, "qpdf", "x64", "qpdf.exe");
        if (File.Exists(local))
            return local;
        for (string d = dir; d != null; d = Path.GetDirectoryName(d))
        {
            string built = Path.Combine(d, "stubs", "qpdf", "bin", "Debug", "net48", "qpdf.exe");
            if (File.Exists(built))
                return built;
        }
        return null;
    }

    private static void Run(string file, string args)
    {
        using (Process proc = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
            proc.WaitForExit();
    }

    [Fact]
    public void RepairPDFFile_rewrites_a_damaged_pdf_through_qpdf()
    {
        string standIn = FindQpdfStandIn();
        Assert.True(standIn != null, "stubs/qpdf is not built");

        string work = Path.Combine(Path.GetTempPath(), "repair-" + Guid.NewGuid().ToString("N"));
        string outDir = Path.Combine(work, "out");
        Directory.CreateDirectory(outDir);
        string input = Path.Combine(work, "damaged.pdf");
        File.WriteAllBytes(input, DamagedPdf());
        Assert.NotEqual(0, QpdfCheck(input));

        // The program's folder (cGlobalSettings.smethod_74) gets qpdf\x64 and qpdf\x86 as the program ships them.
        string appDir = cGlobalSettings.smethod_74();
        string qpdfDir = Path.Combine(appDir, "qpdf");
        bool made = !Directory.Exists(qpdfDir);
        Type repairType = typeof(Utility).Assembly.GetType("AdvancedPDFEditor.AppClasses.PDFRepair", true);
        object repair = Activator.CreateInstance(repairType, true);
        try
        {
            // Without qpdf beside the program the repair fails.
            if (made)
                Assert.False((bool)repairType.GetMethod("RepairPDFFile").Invoke(repair, new object[] { input, outDir }));

            foreach (string arch in new[] { "x64", "x86" })
            {
                string archDir = Path.Combine(qpdfDir, arch);
                Directory.CreateDirectory(archDir);
                if (!File.Exists(Path.Combine(archDir, "qpdf.exe")))
                    File.Copy(standIn, Path.Combine(archDir, "qpdf.exe"));
                // PDFRepair runs qpdf in "<folder>\"; on Linux that is a folder whose name ends in a backslash.
                if (Path.DirectorySeparatorChar == '/')
                    Run("ln", "-sfn \"" + arch + "\" \"" + archDir + "\\\\\""); // "\\" inside quotes: one backslash
            }

            object[] args = { input, outDir };
            bool ok = (bool)repairType.GetMethod("RepairPDFFile").Invoke(repair, args);

            string repaired = (string)args[1];
            Assert.True(ok);
            Assert.Equal(Path.Combine(outDir, "damaged_repair.pdf"), repaired);
            Assert.True(File.Exists(repaired));
            Assert.Equal(0, QpdfCheck(repaired));
            Assert.Contains("Repair me", File.ReadAllText(repaired, Encoding.ASCII) + ExtractText(repaired));

            // A file damaged on every page makes qpdf warn more than a pipe holds: the repair still ends.
            string noisy = Path.Combine(work, "noisy.pdf");
            File.WriteAllBytes(noisy, DamagedOnEveryPage(600));
            object[] noisyArgs = { noisy, outDir };
            var run = System.Threading.Tasks.Task.Run(() => (bool)repairType.GetMethod("RepairPDFFile").Invoke(repair, noisyArgs));
            Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "the repair did not end");
            Assert.True(run.Result);
            Assert.Equal(0, QpdfCheck((string)noisyArgs[1]));
        }
        finally
        {
            if (Path.DirectorySeparatorChar == '/')
                foreach (string arch in new[] { "x64", "x86" })
                    Run("rm", "-f \"" + Path.Combine(qpdfDir, arch) + "\\\\\"");
            if (made)
                try { Directory.Delete(qpdfDir, true); } catch (IOException) { }
            try { Directory.Delete(work, true); } catch (IOException) { }
        }
    }

    // qpdf may compress the page's content stream: read it back uncompressed.
    private static string ExtractText(string file)
    {
        string plain = file + ".qdf.pdf";
        Run("qpdf", "--qdf --object-streams=disable \"" + file + "\" \"" + plain + "\"");
        return File.Exists(plain) ? File.ReadAllText(plain, Encoding.ASCII) : string.Empty;
    }
}
