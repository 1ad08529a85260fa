/*
 * Repairs a PDF by running the bundled qpdf tool on a copy of it. RepairPDFFile picks the 64-bit
 * or 32-bit qpdf under the directory from cGlobalSettings.smethod_74(), copies the source next to
 * that executable, runs qpdf there to write a new file into the caller's folder, then deletes the
 * copy. ProcessStart is raised just before qpdf starts, and ProcessFinish is raised from the
 * finally block with a FinishProcessInfo carrying the output path and the last tool message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using AdvancedPDFEditor.AppClasses;

using System.Threading;

namespace AdvancedPDFEditor.AppClasses
{
    class PDFRepair
    {
        public delegate void FinishProcess(FinishProcessInfo finishProcessInfo);
        FinishProcessInfo m_ProcessEventArgs;
        public delegate void StartProcess();

        public event StartProcess ProcessStart;
        public event FinishProcess ProcessFinish;

        /// <summary>
        /// str goes in as the output folder and comes back as the full output path, and the method
        /// returns true only when qpdf exits with 0 or 3. Example: path C:\docs\a.pdf and str
        /// C:\out give tmp a_repair.pdf, str C:\out\a_repair.pdf and a working copy at
        /// &lt;base&gt;\qpdf\x64\a_repair.pdf.
        /// </summary>
        public bool RepairPDFFile(string path, ref string str)
        {
            bool status = false;
            string aq = "";
            string q = string.Empty;
            string bfromfilepath = string.Empty;
            string pdfname = string.Empty;
            string tmp = string.Empty;
            string cfromfilepath = string.Empty;
            string strProcessMsg = string.Empty;
            string logmsg = string.Empty;
            // Stays -1 (failed) unless qpdf runs and exits.
            int exitCode = -1;
            try
            {
                if (Utility.Is64BitOperatingSystem())
                {
                    pdfname = @"qpdf\x64\qpdf.exe";

                    cGlobalSettings.cLogger_0.method_17("64 bit OS", false);

                }
                else
                {
                    pdfname = @"qpdf\x86\qpdf.exe";

                    cGlobalSettings.cLogger_0.method_17("32 bit OS", false);
                }
                m_ProcessEventArgs = new FinishProcessInfo();
                tmp = System.IO.Path.GetFileNameWithoutExtension(path) + "_repair.pdf";
                str = System.IO.Path.Combine(str, tmp);
                bfromfilepath = System.IO.Path.Combine(cGlobalSettings.smethod_74(), pdfname);
                q = System.IO.Path.GetDirectoryName(bfromfilepath) + "\\";
                cfromfilepath = Path.Combine(q, tmp);
                File.Copy(path, cfromfilepath, true);
                System.Threading.Thread.Sleep(100);
                // The input is a bare file name, which resolves because WorkingDirectory is the
                // qpdf folder holding the copy; --empty starts a new document and --pages pulls
                // every page of the copy into it.
                aq = " --empty --pages \"" + tmp + "\" -- \"" + str + "\"";
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(String.Format("PDFRepair::RepairPDFFile()::{0}", ex), false);
            }
            ProcessStartInfo pStartInfo = new ProcessStartInfo()
            {
                FileName = bfromfilepath,
                Arguments = aq,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                WorkingDirectory = q
            };


            Process proc = new Process()
            {
                StartInfo = pStartInfo
            };
            try
            {
                if (ProcessStart != null)
                    ProcessStart();
                proc.Start();
                // Stderr is drained asynchronously while stdout is read line by line, so neither
                // pipe can fill up and stall qpdf before it exits.
                var errorRead = proc.StandardError.ReadToEndAsync();
                while (!proc.StandardOutput.EndOfStream)
                {
                    strProcessMsg = proc.StandardOutput.ReadLine();
                    Console.WriteLine(strProcessMsg);

                }

                proc.WaitForExit();
                string err = errorRead.Result.TrimEnd();
                // strProcessMsg holds the last stdout line, and stderr is used only when stdout
                // printed nothing.
                logmsg = !string.IsNullOrEmpty(strProcessMsg) ? strProcessMsg : err;
                exitCode = proc.ExitCode;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(String.Format("PDFRepair::RepairPDFFile()2::{0}", ex), false);
            }
            finally
            {
                if (m_ProcessEventArgs != null)
                {

                    m_ProcessEventArgs.Message = logmsg;
                    m_ProcessEventArgs.RepairedPdfFilePath = str;
                    m_ProcessEventArgs.SourceFilePath = Path.Combine(q, tmp);
                    // qpdf uses exit code 3 for a run that completed with warnings, so that output
                    // is accepted as well.
                    if (exitCode == 0 || exitCode == 3)
                    {
                        status = true;
                    }

                    // The temporary copy is removed only here, after qpdf has exited; a failed
                    // delete is caught and does not change status.
                    try
                    {
                        File.Delete(cfromfilepath);
                    }
                    catch (Exception)
                    {
                        cGlobalSettings.cLogger_0.method_17("Unable to delete file", false);
                    }
                }
                proc.Close();
                if (ProcessFinish != null)
                    ProcessFinish(m_ProcessEventArgs);
            }
            return status;
        }
    }
}
