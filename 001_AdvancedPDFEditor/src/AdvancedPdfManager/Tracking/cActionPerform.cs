/*
 * Holds nine boolean flags plus an int count and a long size as plain read/write properties. There
 * is no validation or logic, so callers set and read every value directly.
 */
namespace AdvancedPdfManager.Tracking
{
	public class cActionPerform
	{
		/// <summary>
		/// Set to false explicitly, though the other eight flags also start false by default.
		/// </summary>
		private bool merge = false;

		private bool split;

		private bool remove;

		private bool rotate;

		private bool extract;

		private bool reorder;

		private bool compress;

		private bool protect;

		private bool unlock;

		private int actionCount;

		private long actionSize;

		public bool bMerge
		{
			get
			{
				return merge;
			}
			set
			{
				merge = value;
			}
		}

		public bool bSplit
		{
			get
			{
				return split;
			}
			set
			{
				split = value;
			}
		}

		public bool bRemove
		{
			get
			{
				return remove;
			}
			set
			{
				remove = value;
			}
		}

		public bool bRotate
		{
			get
			{
				return rotate;
			}
			set
			{
				rotate = value;
			}
		}

		public bool bExtract
		{
			get
			{
				return extract;
			}
			set
			{
				extract = value;
			}
		}

		public bool bReorder
		{
			get
			{
				return reorder;
			}
			set
			{
				reorder = value;
			}
		}

		public bool bCompress
		{
			get
			{
				return compress;
			}
			set
			{
				compress = value;
			}
		}

		public bool bProtect
		{
			get
			{
				return protect;
			}
			set
			{
				protect = value;
			}
		}

		public bool bUnlock
		{
			get
			{
				return unlock;
			}
			set
			{
				unlock = value;
			}
		}

		/// <summary>
		/// The setter accepts any int, including negatives. Nothing in this class increments it, so
		/// callers own all updates.
		/// </summary>
		public int ActionCount
		{
			get
			{
				return actionCount;
			}
			set
			{
				actionCount = value;
			}
		}

		/// <summary>
		/// Stored as long, unlike ActionCount, and stored as given.
		/// </summary>
		public long ActionSize
		{
			get
			{
				return actionSize;
			}
			set
			{
				actionSize = value;
			}
		}
	}
}
