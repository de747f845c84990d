namespace XDR
{
	using System;

	/// <summary>
	/// XDRException.
	/// </summary>
	public class XDRException : Exception
	{
		/// <summary>
		/// constructor
		/// </summary>
		public XDRException( string msg ) : base( msg )
		{
		}
	}
}
