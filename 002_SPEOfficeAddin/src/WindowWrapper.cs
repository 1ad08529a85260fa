/*
 * Wraps a raw native window handle in the Windows Forms IWin32Window interface, so it can be
 * passed to Windows Forms calls that take an owner window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Control = System.Windows.Forms.Control;

using System.Drawing.Imaging;
using System.IO.Compression;
using Aspose.Slides;
using Aspose.Slides.Charts;
using Rectangle = System.Drawing.Rectangle;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Path = System.IO.Path;
using Image = System.Drawing.Image;
using MessageBox = System.Windows.Forms.MessageBox;

public class WindowWrapper : IWin32Window
{
  public IntPtr Handle { get; }
  /// <summary>
  /// The handle is stored as given, with no check that it is nonzero or refers to a live window.
  /// </summary>
  public WindowWrapper(IntPtr handle)
  {
    Handle = handle;
  }
}
