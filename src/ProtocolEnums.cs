/// <summary>
/// The value enums of Protocol. Protocol is partial so that its other parts can live elsewhere.
/// </summary>
public partial class Protocol
{
	/// <summary>
	/// Card states of HorseRace_HorseCard.nState, the values of Collection.CollectionItem.State that
	/// the collection casts them to.
	/// </summary>
	public enum HorseCardState
	{
		OPENED		= 1,
		EVOLUTION	= 2,
		ULTIMATE	= 3,
	}

	/// <summary>
	/// Inflow-log type and step of entering the card book.
	/// </summary>
	public enum LOG_TYPE
	{
		PINK_LETTERS,
	}

	public enum LOG_LETTERS_SUBTYPE
	{
		BOOK_COLLECTION_ENTER,
	}
}
