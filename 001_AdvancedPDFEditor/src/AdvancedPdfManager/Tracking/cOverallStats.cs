/*
 * Mutable holder for three int counters and two long totals, each exposed through a plain get/set
 * property with no logic. Callers own all updates and decide what each slot means.
 */
namespace AdvancedPdfManager.Tracking
{
	internal class cOverallStats
	{
		private int firstCount = 0;

		private int secondCount;

		/// <summary>
		/// Both totals are long while all three counts are int.
		/// </summary>
		private long firstTotal;

		private int thirdCount;

		private long secondTotal;

		public int FirstCount
		{
			get
			{
				return firstCount;
			}
			set
			{
				firstCount = value;
			}
		}

		public int SecondCount
		{
			get
			{
				return secondCount;
			}
			set
			{
				secondCount = value;
			}
		}

		public long FirstTotal
		{
			get
			{
				return firstTotal;
			}
			set
			{
				firstTotal = value;
			}
		}

		public int ThirdCount
		{
			get
			{
				return thirdCount;
			}
			set
			{
				thirdCount = value;
			}
		}

		public long SecondTotal
		{
			get
			{
				return secondTotal;
			}
			set
			{
				secondTotal = value;
			}
		}
	}
}
