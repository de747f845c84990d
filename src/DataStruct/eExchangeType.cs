namespace DataStruct
{
	/// <summary>
	/// Reward types of the rookie missions and stages, the codes of ENUM_REWARD_TYPE (2 G, 3 gems).
	/// </summary>
	public enum eExchangeType
	{
		EXCHANGE_TYPE_G_COIN	= 2,
		EXCHANGE_TYPE_GEM		= 3,
	}
}
