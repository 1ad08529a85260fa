using System;
using System.Drawing;
using System.Windows.Forms;

namespace SPEOffice_Addin.Forms
{
    /// <summary>
    /// Asked when the old PDF at the target path cannot be deleted (it is open elsewhere): Save As (Yes) picks
    /// another path, Retry tries the same path again, Cancel stops.
    /// </summary>
    public class CustomMessageBox : Form
    {
        public CustomMessageBox()
        {
            Text = "Drarotec PDF Editor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 120);

            var message = new Label
            {
                Text = "The PDF file cannot be replaced because it is open in another program. Close it and retry, or save the PDF under another name.",
                Location = new Point(12, 12),
                Size = new Size(396, 60)
            };
            var btnSaveAs = new Button { Text = "Save As...", DialogResult = DialogResult.Yes, Location = new Point(168, 84), Size = new Size(76, 26) };
            var btnRetry = new Button { Text = "Retry", DialogResult = DialogResult.Retry, Location = new Point(250, 84), Size = new Size(76, 26) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(332, 84), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { message, btnSaveAs, btnRetry, btnCancel });
            AcceptButton = btnRetry;
            CancelButton = btnCancel;
        }

        /// <summary>Shows the question over the window whose handle is given (none when zero); returns Yes, Retry or Cancel.</summary>
        public static DialogResult Show(IntPtr owner)
        {
            using (var box = new CustomMessageBox())
            {
                DialogResult result = owner == IntPtr.Zero ? box.ShowDialog() : box.ShowDialog(new WindowWrapper(owner));
                return result == DialogResult.Yes || result == DialogResult.Retry ? result : DialogResult.Cancel;
            }
        }
    }
}
