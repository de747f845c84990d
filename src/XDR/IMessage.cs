namespace XDR
{
	using System.IO;


	/// <summary>
	/// IMessage
	/// </summary>
	public abstract class IMessage
	{
		#region Functions

		/// <summary>
		/// 메시지 ID를 가져온다
		/// </summary>
		/// <returns>The get ID.</returns>
		public abstract int GetID();

		/// <summary>
		/// 메시지 Name을 가져온다
		/// </summary>
		/// <returns>The get name.</returns>
		public abstract string GetName();

		/// <summary>
		/// 메시지 총길이를 가져온다
		/// </summary>
		/// <returns>The get length.</returns>
		public abstract int GetLength();

		/// <summary>
		/// 메시지 정보를 저장한다.
		/// </summary>
		/// <param name="Stream">Stream.</param>
		public abstract void Save( BinaryWriter Stream );

		/// <summary>
		/// 메시지 정보를 불러온다
		/// </summary>
		/// <param name="Stream">Stream.</param>
		public abstract void Load( BinaryReader Stream );

		/// <summary>
		/// 서브 메시지 플래그를 결정짓는다.
		/// </summary>
		/// <param name="bSubMsgFlag">서브 메시지 처리.</param>
		public abstract void SetSubMessageFlag( bool bSubMsgFlag );

		/// <summary>
		/// 서브 메시지 플래그를 리턴
		/// </summary>
		/// <returns>서브 메시지 처리.</returns>
		public abstract bool GetSubMessageFlag();

		#endregion
	}
}
