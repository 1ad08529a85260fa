/*
 * Describes one file in a batch list: its name, display size, size on disk, page count, selection
 * state and processing status. Four of these values sit in private fields behind Get/Set method
 * pairs instead of properties. Code that reflects over properties, such as WPF binding, therefore
 * sees only FileName, FileSize and ProcessStatus.
 */
namespace AdvancedPDFEditor.AppClasses
{

    public class cBatchFileInfo
	{
		public string FileName { get; set; }

		public string GetFilePath()
		{
			return this.filePath;
		}

		public void SetFilePath(string value)
		{
			this.filePath = value;
		}

		public string FileSize { get; set; }

		public long GetSizeOnDisk()
		{
			return this.sizeOnDisk;
		}

		public void SetSizeOnDisk(long value)
		{
			this.sizeOnDisk = value;
		}

		public int GetPageCount()
		{
			return this.pageCount;
		}

		public void SetPageCount(int value)
		{
			this.pageCount = value;
		}

		public bool GetIsSelected()
		{
			return this.isSelected;
		}

		public void SetIsSelected(bool value)
		{
			this.isSelected = value;
		}

		public eBatchDataProcessStatus ProcessStatus { get; set; }

		private string filePath;

		private long sizeOnDisk;

		private int pageCount;

		private bool isSelected;
	}
}
