// The maker's update library (namespace ccUpdate.AppClasses): progress of an update download,
// written from what cUpdator sets and frmupdator reads.
using System;
using AdvancedPDFEditor;

namespace ccUpdate.AppClasses
{
    public class cProgressArgs : EventArgs
    {
        private bool printInNewLine;
        private string fileName;
        private string message;
        private DateTime time;
        private int current;
        private int total;

        public cClientEnum.eDownloadStatus Status { get; set; }

        public double Percentage { get; set; }

        public double BytesReceived { get; set; }

        public double TotalBytesToReceive { get; set; }

        public void method_1(cClientEnum.eDownloadStatus value) { Status = value; }

        /// <summary>File name or url being downloaded.</summary>
        public void method_3(string value) { fileName = value; }

        /// <summary>Status message.</summary>
        public void method_5(string value) { message = value; }

        public void method_7(DateTime value) { time = value; }

        /// <summary>Whether the message starts a new line.</summary>
        public bool method_10() { return printInNewLine; }
        public void SetPrintInNewLine(bool value) { printInNewLine = value; }

        /// <summary>Files done so far.</summary>
        public void method_12(int value) { current = value; }

        /// <summary>Files in all.</summary>
        public void method_14(int value) { total = value; }

        public void method_16(double value) { TotalBytesToReceive = value; }

        public void method_17(double value) { BytesReceived = value; }

        public void method_19(double value) { Percentage = value; }
    }
}
