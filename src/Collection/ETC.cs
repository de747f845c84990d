namespace Collection
{
	public static class ETC
	{
		public enum DEFINE
		{
			/// <summary>
			/// Chapters of the card book, numbered 1 to CHAPTER_NUM like the Chapter tabs.
			/// </summary>
			CHAPTER_NUM	= 5,
		}
	}
}
