namespace XDR.Translator
{
	using System;
	using System.IO;
	using System.Text;
	using System.Net;

	/// <summary>
	/// Serializer.
	/// </summary>
	public sealed class Serializer
	{
		#region Constructors

		/// <summary>
		/// 생성자
		/// </summary>
		public Serializer()
		{
		}

		#endregion

		#region Serializer Functions

		#region Boolean

		/// <summary>
		/// Boolean 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetBooleanLength( bool b )
		{
			// BinaryWriter writes a bool as a single byte, 0 or 1, which matches this size.
			return sizeof( bool );
		}

		/// <summary>
		/// Boolean 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetBooleanLength( bool[] b )
		{
			return sizeof( bool ) * b.Length;
		}

		/// <summary>
		/// Boolean 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">The b.</param>
		public static void SaveBoolean( BinaryWriter stream, bool b )
		{
			stream.Write( b );
		}

		/// <summary>
		/// Boolean 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">boolean data</param>
		public static void SaveBoolean( BinaryWriter stream, bool[] b )
		{
			int i;
			// No element count is written, so the reader must pass an array of the same length the
			// writer used. An empty array writes nothing, and a null array throws
			// NullReferenceException.
			for( i = 0 ; i < b.Length ; i++)
			{
				SaveBoolean( stream, b[i] );
			}
		}

		/// <summary>
		/// Boolean 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static bool LoadBoolean( BinaryReader stream )
		{
			// ReadBoolean yields true for any nonzero byte.
			return stream.ReadBoolean();
		}

		/// <summary>
		/// Boolean 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">boolean data</param>
		/// <returns></returns>
		public static void LoadBoolean( BinaryReader stream, bool[] b )
		{
			int i;
			// This fills the caller's array in place, and its length decides how many values are
			// read. If the stream ends early, the read throws EndOfStreamException, and elements
			// read before that stay set.
			for( i = 0 ; i < b.Length ; i++)
			{
				b[i] = LoadBoolean( stream );
			}
		}
		#endregion

		#region Char

		/// <summary>
		/// Char 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="c">측정하는자</param>
		/// <returns></returns>
		public static int GetCharLength( char c )
		{
			// Two bytes per char, matching the 16-bit value SaveChar writes. This is not the
			// length of the char in any text encoding.
			return sizeof( System.Char );
		}

		/// <summary>
		/// Char 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="c">측정하는자.</param>
		/// <returns></returns>
		public static int GetCharLength( char[] c )
		{
			return sizeof( System.Char ) * c.Length;
		}

		/// <summary>
		/// Char 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="c">The c.</param>
		public static void SaveChar( BinaryWriter stream, char c )
		{
			// The cast to short keeps all 16 bits, so chars above 0x7FFF survive the round trip
			// through LoadChar. On a little-endian host, HostToNetworkOrder swaps the bytes and
			// BinaryWriter's little-endian write then puts them out big-endian. For example, 'A'
			// (0x0041) goes out as 00 41. Each UTF-16 code unit is written on its own, so a
			// surrogate pair takes two chars.
			stream.Write( IPAddress.HostToNetworkOrder( (short)c ) );
		}

		/// <summary>
		/// Char 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="c">char data</param>
		public static void SaveChar( BinaryWriter stream, char[] c )
		{
			int i;
			for( i = 0 ; i < c.Length ; i++)
			{
				SaveChar( stream, c[i] );
			}
		}

		/// <summary>
		/// Char 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static char LoadChar( BinaryReader stream )
		{
			// This reverses SaveChar. The signed read and the swap keep the bit pattern, so bytes
			// FF FE come back as 0xFFFE.
			return (char)IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}

		/// <summary>
		/// Char 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="c">char data</param>
		/// <returns></returns>
		public static void LoadChar( BinaryReader stream, char[] c )
		{
			int i;
			for( i = 0 ; i < c.Length ; i++)
			{
				c[i] = LoadChar( stream );
			}
		}
		#endregion

		#region Byte
		/// <summary>
		/// Byte 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetByteLength( byte b )
		{
			return sizeof( byte );
		}

		/// <summary>
		/// Byte 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetByteLength( byte[] b )
		{
			return sizeof( byte ) * b.Length;
		}

		/// <summary>
		/// byte 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">The b.</param>
		public static void SaveByte( BinaryWriter stream, byte b )
		{
			// A single byte needs no byte-order swap.
			stream.Write( b );
		}

		/// <summary>
		/// byte 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">byte data.</param>
		public static void SaveByte( BinaryWriter stream, byte[] b )
		{
			int i;
			for( i = 0 ; i < b.Length ; i++)
			{
				SaveByte( stream, b[i] );
			}
		}

		/// <summary>
		/// byte 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static byte LoadByte( BinaryReader stream )
		{
			return stream.ReadByte();
		}

		/// <summary>
		/// byte 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">byte data.</param>
		/// <returns></returns>
		public static void LoadByte( BinaryReader stream, byte[] b )
		{
			int i;
			for( i = 0 ; i < b.Length ; i++)
			{
				b[i] = LoadByte( stream );
			}
		}
		#endregion

		#region SByte
		/// <summary>
		/// signed byte 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetSByteLength( sbyte b )
		{
			return sizeof( sbyte );
		}

		/// <summary>
		/// signed byte 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="b">측정하는자.</param>
		/// <returns></returns>
		public static int GetSByteLength( sbyte[] b )
		{
			return sizeof( sbyte ) * b.Length;
		}

		/// <summary>
		/// signed byte 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">The b.</param>
		public static void SaveSByte( BinaryWriter stream, sbyte b )
		{
			// An sbyte needs no swap; -1 goes out as FF.
			stream.Write( b );
		}

		/// <summary>
		/// signed byte 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">signed byte data.</param>
		public static void SaveSByte( BinaryWriter stream, sbyte[] b )
		{
			int i;
			for( i = 0 ; i < b.Length ; i++)
			{
				SaveSByte( stream, b[i] );
			}
		}

		/// <summary>
		/// signed byte 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static sbyte LoadSByte( BinaryReader stream )
		{
			return stream.ReadSByte();
		}

		/// <summary>
		/// signed byte 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="b">signed byte data.</param>
		/// <returns></returns>
		public static void LoadSByte( BinaryReader stream, sbyte[] b )
		{
			int i;
			for( i = 0 ; i < b.Length ; i++)
			{
				b[i] = LoadSByte( stream );
			}
		}
		#endregion

		#region UShort
		/// <summary>
		/// UShort 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="s">측정하는자.</param>
		/// <returns></returns>
		public static int GetUShortLength( ushort s )
		{
			return sizeof( ushort );
		}

		/// <summary>
		/// UShort 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="s">측정하는자.</param>
		/// <returns></returns>
		public static int GetUShortLength( ushort[] s )
		{
			return sizeof( ushort ) * s.Length;
		}

		/// <summary>
		/// unsigned short 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">The s.</param>
		public static void SaveUShort( BinaryWriter stream, ushort s )
		{
			// In the default unchecked context the cast keeps the bits, so 65535 becomes -1 and is
			// written as FF FF.
			stream.Write( IPAddress.HostToNetworkOrder( (short)s ) );
		}

		/// <summary>
		/// unsigned short 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">unsigned short data.</param>
		public static void SaveUShort( BinaryWriter stream, ushort[] s )
		{
			int i;
			for( i = 0 ; i < s.Length ; i++)
			{
				SaveUShort( stream, s[i] );
			}
		}

		/// <summary>
		/// unsigned short 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static ushort LoadUShort( BinaryReader stream )
		{
			// Casting back to ushort restores values above 32767: FF FF reads as -1 and returns
			// 65535.
			return (ushort)IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}

		/// <summary>
		/// unsigned short 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">unsigned short data.</param>
		/// <returns></returns>
		public static void LoadUShort( BinaryReader stream, ushort[] s )
		{
			int i;
			for( i = 0 ; i < s.Length ; i++)
			{
				s[i] = LoadUShort( stream );
			}
		}
		#endregion

		#region Short
		/// <summary>
		/// Short 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="s">측정하는자.</param>
		/// <returns></returns>
		public static int GetShortLength( short s )
		{
			return sizeof( short );
		}

		/// <summary>
		/// Short 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="s">측정하는자.</param>
		/// <returns></returns>
		public static int GetShortLength( short[] s )
		{
			return sizeof( short ) * s.Length;
		}

		/// <summary>
		/// signed short 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">The s.</param>
		public static void SaveShort( BinaryWriter stream, short s )
		{
			// Big-endian on the wire, so 258 (0x0102) goes out as 01 02.
			stream.Write( IPAddress.HostToNetworkOrder( s ) );
		}

		/// <summary>
		/// signed short 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">signed short data.</param>
		public static void SaveShort( BinaryWriter stream, short[] s )
		{
			int i;
			for( i = 0 ; i < s.Length ; i++)
			{
				SaveShort( stream, s[i] );
			}
		}

		/// <summary>
		/// signed short 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static short LoadShort( BinaryReader stream )
		{
			return (short)IPAddress.NetworkToHostOrder( stream.ReadInt16() );
		}

		/// <summary>
		/// signed short 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="s">signed short data.</param>
		/// <returns></returns>
		public static void LoadShort( BinaryReader stream, short[] s )
		{
			int i;
			for( i = 0 ; i < s.Length ; i++)
			{
				s[i] = LoadShort( stream );
			}
		}
		#endregion

		#region UInt
		/// <summary>
		/// unsigned Int 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="n">측정하는자.</param>
		/// <returns></returns>
		public static int GetUIntLength( uint n )
		{
			return sizeof( uint );
		}

		/// <summary>
		/// unsigned Int 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="n">측정하는자.</param>
		/// <returns></returns>
		public static int GetUIntLength( uint[] n )
		{
			return sizeof( uint ) * n.Length;
		}

		/// <summary>
		/// unsigned int 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">The n.</param>
		public static void SaveUInt( BinaryWriter stream, uint n )
		{
			// The value is reinterpreted as int so the int overload of HostToNetworkOrder applies.
			// For example, 4,294,967,295 becomes -1 and is written as FF FF FF FF, and LoadUInt
			// casts it back.
			stream.Write( IPAddress.HostToNetworkOrder( (int)n ) );
		}

		/// <summary>
		/// unsigned int 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">unsigned int data.</param>
		public static void SaveUInt( BinaryWriter stream, uint[] n )
		{
			int i;
			for( i = 0 ; i < n.Length ; i++)
			{
				SaveUInt( stream, n[i] );
			}
		}

		/// <summary>
		/// unsigned int 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static uint LoadUInt( BinaryReader stream )
		{
			return (uint)IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		}

		/// <summary>
		/// unsigned int 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">unsigned int data.</param>
		/// <returns></returns>
		public static void LoadUInt( BinaryReader stream, uint[] n )
		{
			int i;
			for( i = 0 ; i < n.Length ; i++)
			{
				n[i] = LoadUInt( stream );
			}
		}
		#endregion

		#region Int
		/// <summary>
		/// Int 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="n">측정하는자.</param>
		/// <returns></returns>
		public static int GetIntLength( int n )
		{
			return sizeof( int );
		}

		/// <summary>
		/// Int 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="n">측정하는자.</param>
		/// <returns></returns>
		public static int GetIntLength( int[] n )
		{
			return sizeof( int ) * n.Length;
		}

		/// <summary>
		/// signed int 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">The n.</param>
		public static void SaveInt( BinaryWriter stream, int n )
		{
			// Every multi-byte integer is written big-endian, so 1 goes out as 00 00 00 01.
			stream.Write( IPAddress.HostToNetworkOrder( n ) );
		}

		/// <summary>
		/// signed int 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">signed int data.</param>
		public static void SaveInt( BinaryWriter stream, int[] n )
		{
			int i;
			for( i = 0 ; i < n.Length ; i++)
			{
				SaveInt( stream, n[i] );
			}
		}

		/// <summary>
		/// signed int 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static int LoadInt( BinaryReader stream )
		{
			// ReadInt32 throws EndOfStreamException when fewer than 4 bytes remain.
			return IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		}

		/// <summary>
		/// signed int 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="n">signed int data.</param>
		/// <returns></returns>
		public static void LoadInt( BinaryReader stream, int[] n )
		{
			int i;
			for( i = 0 ; i < n.Length ; i++)
			{
				n[i] = LoadInt( stream );
			}
		}
		#endregion

		#region ULong
		/// <summary>
		/// ULong 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="l">측정하는자.</param>
		/// <returns></returns>
		public static int GetULongLength( ulong l )
		{
			return sizeof( ulong );
		}

		/// <summary>
		/// ULong 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="l">측정하는자.</param>
		/// <returns></returns>
		public static int GetULongLength( ulong[] l )
		{
			return sizeof( ulong ) * l.Length;
		}

		/// <summary>
		/// unsigned long 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">The l.</param>
		public static void SaveULong( BinaryWriter stream, ulong l )
		{
			// This uses the same bit-preserving cast as SaveUInt, widened to 8 bytes, so
			// ulong.MaxValue goes out as eight FF bytes.
			stream.Write( IPAddress.HostToNetworkOrder( (long)l ) );
		}

		/// <summary>
		/// unsigned long 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">unsigned long data.</param>
		public static void SaveULong( BinaryWriter stream, ulong[] l )
		{
			int i;
			for( i = 0 ; i < l.Length ; i++)
			{
				SaveULong( stream, l[i] );
			}
		}

		/// <summary>
		/// unsigned long 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static ulong LoadULong( BinaryReader stream )
		{
			return (ulong)IPAddress.NetworkToHostOrder( stream.ReadInt64() );
		}

		/// <summary>
		/// unsigned long 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">unsigned long data.</param>
		/// <returns></returns>
		public static void LoadULong( BinaryReader stream, ulong[] l )
		{
			int i;
			for( i = 0 ; i < l.Length ; i++)
			{
				l[i] = LoadULong( stream );
			}
		}
		#endregion

		#region Long

		/// <summary>
		/// Long 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="l">측정하는자.</param>
		/// <returns></returns>
		public static int GetLongLength( long l )
		{
			return sizeof( long );
		}

		/// <summary>
		/// Long 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="l">측정하는자.</param>
		/// <returns></returns>
		public static int GetLongLength( long[] l )
		{
			return sizeof( long ) * l.Length;
		}

		/// <summary>
		/// signed long 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">The l.</param>
		public static void SaveLong( BinaryWriter stream, long l )
		{
			stream.Write( IPAddress.HostToNetworkOrder( l ) );
		}

		/// <summary>
		/// signed long 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">signed long data.</param>
		public static void SaveLong( BinaryWriter stream, long[] l )
		{
			int i;
			for( i = 0 ; i < l.Length ; i++)
			{
				SaveLong( stream, l[i] );
			}
		}

		/// <summary>
		/// signed long 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static long LoadLong( BinaryReader stream )
		{
			return IPAddress.NetworkToHostOrder( stream.ReadInt64() );
		}

		/// <summary>
		/// signed long 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="l">signed long data.</param>
		/// <returns></returns>
		public static void LoadLong( BinaryReader stream, long[] l )
		{
			int i;
			for( i = 0 ; i < l.Length ; i++)
			{
				l[i] = LoadLong( stream );
			}
		}

		#endregion

		#region Float
		/// <summary>
		/// Float 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="f">측정하는자.</param>
		/// <returns></returns>
		public static int GetFloatLength( float f )
		{
			return sizeof( float );
		}

		/// <summary>
		/// Float 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="f">측정하는자.</param>
		/// <returns></returns>
		public static int GetFloatLength( float[] f )
		{
			return sizeof( float ) * f.Length;
		}

		/// <summary>
		/// float 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="f">The f.</param>
		public static void SaveFloat( BinaryWriter stream, float f )
		{
			byte[] db;

			// BitConverter returns bytes in host order, so reversing them gives big-endian IEEE
			// 754 bytes on a little-endian host. For example, 1.0f goes out as 3F 80 00 00.
			db = BitConverter.GetBytes(f);
			Array.Reverse(db);
			stream.Write( db );
		}

		/// <summary>
		/// float 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="f">float data.</param>
		public static void SaveFloat( BinaryWriter stream, float[] f )
		{
			int i;
			for( i = 0 ; i < f.Length ; i++)
			{
				SaveFloat( stream, f[i] );
			}
		}

		/// <summary>
		/// float 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static float LoadFloat( BinaryReader stream )
		{
			// At the end of the stream ReadBytes returns fewer than 4 bytes instead of throwing.
			// ToSingle then throws ArgumentException rather than EndOfStreamException.
			byte[] db = stream.ReadBytes(4);
			Array.Reverse(db);
			return BitConverter.ToSingle( db, 0 );
		}

		/// <summary>
		/// float 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="f">float data.</param>
		/// <returns></returns>
		public static void LoadFloat( BinaryReader stream, float[] f )
		{
			int i;
			for( i = 0 ; i < f.Length ; i++)
			{
				f[i] = LoadFloat( stream );
			}
		}
		#endregion

		#region Double
		/// <summary>
		/// Double 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="d">측정하는자.</param>
		/// <returns></returns>
		public static int GetDoubleLength( double d )
		{
			return sizeof( double );
		}

		/// <summary>
		/// Double 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="d">측정하는자.</param>
		/// <returns></returns>
		public static int GetDoubleLength( double[] d )
		{
			return sizeof( double ) * d.Length;
		}

		/// <summary>
		/// double 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="d">The d.</param>
		public static void SaveDouble( BinaryWriter stream, double d )
		{
			// Eight bytes are reversed as in SaveFloat, so 1.0 goes out as 3F F0 00 00 00 00 00
			// 00.
			byte[] db = BitConverter.GetBytes( d );
			Array.Reverse( db );
			stream.Write( db );
		}

		/// <summary>
		/// double 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="d">double data.</param>
		public static void SaveDouble( BinaryWriter stream, double[] d )
		{
			int i;
			for( i = 0 ; i < d.Length ; i++)
			{
				SaveDouble( stream, d[i] );
			}
		}

		/// <summary>
		/// double 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static double LoadDouble( BinaryReader stream )
		{
			byte[] db = stream.ReadBytes(8);
			Array.Reverse(db);
			return BitConverter.ToDouble( db, 0 );
		}

		/// <summary>
		/// double 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="d">double data.</param>
		/// <returns></returns>
		public static void LoadDouble( BinaryReader stream, double[] d )
		{
			int i;
			for( i = 0 ; i < d.Length ; i++)
			{
				d[i] = LoadDouble( stream );
			}
		}
		#endregion

		#region String
		/// <summary>
		/// String 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="strValue">측정하는자.</param>
		/// <returns></returns>
		public static int GetStringLength( string strValue )
		{
			return GetStringLength( strValue, string.Empty );
		}

		/// <summary>
		/// String 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="strValue">측정하는자.</param>
		/// <param name="encodingType">인코딩 타입</param>
		/// <returns></returns>
		public static int GetStringLength( string strValue, string encodingType )
		{
			if( strValue == null || strValue.Length == 0)
			{
				// A null or empty string costs only the 4-byte length prefix, which SaveString
				// writes as zero.
				return sizeof(int);
			}
			// A null encodingType throws NullReferenceException here. An empty name selects
			// Encoding.Default.
			if( true == encodingType.Length.Equals(0) )
			{
				// The prefix counts encoded bytes, not chars, so the size depends on the encoding.
				// For example, "abc" in a single-byte encoding takes 4 + 3 = 7 bytes.
				// Encoding.Default depends on the runtime and platform, so writer and reader must
				// use the same encoding.
				return sizeof(int) + Encoding.Default.GetBytes(strValue).Length;
			}
			else
			{
				// An unknown encoding name makes GetEncoding throw.
				return sizeof(int) + Encoding.GetEncoding(encodingType).GetBytes(strValue).Length;
			}
		}

		/// <summary>
		/// String 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="strValue">측정하는자.</param>
		/// <returns></returns>
		public static int GetStringLength( string[] strValue )
		{
			return GetStringLength( strValue, string.Empty );
		}

		/// <summary>
		/// String 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="strValue">측정하는자.</param>
		/// <param name="encodingType">인코딩 타입</param>
		/// <returns></returns>
		public static int GetStringLength( string[] strValue, string encodingType )
		{
			// This sums each element's 4-byte prefix plus its encoded bytes. For example, { null,
			// "ab" } in a single-byte encoding gives 4 + (4 + 2) = 10.
			int i, totalLength=0;
			for( i = 0 ; i < strValue.Length ; i++)
			{
				if( null == strValue[i] || strValue[i].Length == 0 )
				{
					totalLength += sizeof(int);
				}
				else if( true == encodingType.Length.Equals(0) )
				{
					totalLength += Encoding.Default.GetBytes(strValue[i]).Length + sizeof(int);
				}
				else
				{
					totalLength += Encoding.GetEncoding(encodingType).GetBytes(strValue[i]).Length + sizeof(int);
				}
			}
			return totalLength;
		}

		/// <summary>
		/// string 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string.</param>
		public static void SaveString( BinaryWriter stream, string strValue )
		{
			SaveString( stream, strValue, string.Empty );
		}

		/// <summary>
		/// string 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string.</param>
		/// <param name="encodingType">The encodingType</param>
		public static void SaveString( BinaryWriter stream, string strValue, string encodingType )
		{
			if( strValue == null || strValue.Length == 0)
			{
				// Write(0) picks the int overload and writes four zero bytes. Zero is the same in
				// either byte order, so no swap is needed, and it reads back as a zero-length
				// prefix.
				stream.Write( 0 );
			}
			else
			{
				if( true == encodingType.Length.Equals(0) )
				{
					// The string is encoded twice, once for the prefix and once for the payload.
					// Both calls must use the same encoding so the prefix matches the bytes that
					// follow. Only the prefix is byte-swapped; the payload is written as encoded.
					stream.Write( IPAddress.HostToNetworkOrder( Encoding.Default.GetBytes( strValue ).Length ) );
					stream.Write( Encoding.Default.GetBytes( strValue ) );
				}
				else
				{
					stream.Write( IPAddress.HostToNetworkOrder( Encoding.GetEncoding(encodingType).GetBytes( strValue ).Length ) );
					stream.Write( Encoding.GetEncoding(encodingType).GetBytes( strValue ) );
				}
			}
		}

		/// <summary>
		/// string 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string array.</param>
		public static void SaveString( BinaryWriter stream, string[] strValue )
		{
			SaveString( stream, strValue, string.Empty );
		}

		/// <summary>
		/// string 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string array.</param>
		/// <param name="encodingType">The encodingType</param>
		public static void SaveString( BinaryWriter stream, string[] strValue, string encodingType )
		{
			int i;
			// Each element gets its own length prefix, but no element count is written. The
			// reader's array must have the same length as the one written.
			for( i = 0 ; i < strValue.Length ; i++)
			{
				if( strValue[i] == null || strValue.Length == 0)
				{
					stream.Write( 0 );
				}
				else
				{
					if( true == encodingType.Length.Equals(0) )
					{
						stream.Write( IPAddress.HostToNetworkOrder( Encoding.Default.GetBytes( strValue[i] ).Length ) );
						stream.Write( Encoding.Default.GetBytes( strValue[i] ) );
					}
					else
					{
						stream.Write( IPAddress.HostToNetworkOrder( Encoding.GetEncoding(encodingType).GetBytes( strValue[i] ).Length ) );
						stream.Write( Encoding.GetEncoding(encodingType).GetBytes( strValue[i] ) );
					}
				}
			}
		}

		/// <summary>
		/// string 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <returns></returns>
		public static string LoadString( BinaryReader stream )
		{
			return LoadString( stream, string.Empty );
		}

		/// <summary>
		/// string 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="encodingType">encodingType</param>
		/// <returns></returns>
		public static string LoadString( BinaryReader stream, string encodingType )
		{
			// A zero or negative prefix reads no payload and returns an empty string. So a null or
			// empty string written by SaveString comes back as string.Empty, never null.
			int length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( length > 0 )
			{
				// The length is clamped to the bytes left in a seekable stream. A prefix of 1000
				// with 10 bytes left reads those 10 bytes and decodes them.
				byte[] strBytes = stream.ReadBytes( ClampToAvailable( stream, length ) );
				if( true == encodingType.Length.Equals(0) )
					return Encoding.Default.GetString( strBytes );
				else
					return Encoding.GetEncoding(encodingType).GetString(strBytes);
			}
			return string.Empty;
		}

		/// <summary>
		/// string 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string.</param>
		/// <returns></returns>
		public static void LoadString( BinaryReader stream, string[] strValue )
		{
			LoadString( stream, strValue, string.Empty );
		}

		/// <summary>
		/// string 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="strValue">The string.</param>
		/// <param name="encodingType">encodingType</param>
		/// <returns></returns>
		public static void LoadString( BinaryReader stream, string[] strValue, string encodingType )
		{
			int i;
			for( i = 0 ; i < strValue.Length ; i++)
			{
				// Unlike the single-string overload, a zero or negative prefix stores null here.
				// Both null and empty strings therefore come back as null.
				int length = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
				if( length > 0 )
				{
					byte[] strBytes = stream.ReadBytes( ClampToAvailable( stream, length ) );
					if( true == encodingType.Length.Equals(0) )
						strValue[i] = Encoding.Default.GetString( strBytes );
					else
						strValue[i] = Encoding.GetEncoding(encodingType).GetString( strBytes );
				}
				else
				{
					strValue[i] = null;
				}
			}
		}

		/// <summary>
		/// 스트림에 남아있는 바이트 수를 넘지 않도록 길이를 제한한다.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="length">요청된 길이</param>
		/// <returns></returns>
		private static int ClampToAvailable( BinaryReader stream, int length )
		{
			Stream baseStream = stream.BaseStream;
			// Only seekable streams report Length and Position. For any other stream the requested
			// length passes through unchanged, and ReadBytes simply stops at the end of the data.
			if( baseStream != null && baseStream.CanSeek )
			{
				long available = baseStream.Length - baseStream.Position;
				// Position may lie beyond Length after a seek past the end. That counts as nothing
				// left.
				if( available < 0 )
					available = 0;
				if( length > available )
					return (int)available;
			}
			return length;
		}
		#endregion

		#region Message

		/// <summary>
		/// Message 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="Message">측정하는자.</param>
		/// <returns></returns>
		public static int GetMessageLength( IMessage Message )
		{
			// The message is measured with the sub-message flag set, the same state SaveMessage
			// and LoadMessage use. The caller's flag is then put back.
			bool prevSubMessageFlag = Message.GetSubMessageFlag();

			Message.SetSubMessageFlag( true );
			int length = Message.GetLength();
			Message.SetSubMessageFlag( prevSubMessageFlag );

			return length;
		}

		/// <summary>
		/// Message 데이터 형식의 데이터에 대한 바이트 단위 길이를 구한다.
		/// </summary>
		/// <param name="Message">측정하는자.</param>
		/// <returns></returns>
		public static int GetMessageLength( IMessage[] Message )
		{
			int MessageLength = 0;
			for( int i = 0; i < Message.Length; ++i )
			{
				MessageLength += GetMessageLength( Message[i] );
			}
			return MessageLength;
		}

		/// <summary>
		/// Message 데이터를 저장
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="Message">The Message.</param>
		public static void SaveMessage( BinaryWriter stream, IMessage Message )
		{
			bool prevSubMessageFlag = Message.GetSubMessageFlag();
			
			Message.SetSubMessageFlag( true );
			// The finally block restores the caller's flag even when Save throws. This way a
			// failed nested write does not leave the message marked as a sub-message.
			try
			{
				Message.Save( stream );
			}
			finally
			{
				Message.SetSubMessageFlag( prevSubMessageFlag );
			}
		}

		/// <summary>
		/// Message 데이터를 저장.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="Message">Message data.</param>
		public static void SaveMessage( BinaryWriter stream, IMessage[] Message )
		{
			int i;
			for( i = 0 ; i < Message.Length ; ++i)
			{
				// Messages are written back to back with no count, and a null element throws.
				SaveMessage( stream, Message[i] );
			}
		}

		/// <summary>
		/// Message 데이터를 불러옴.
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="Message">The Message.</param>
		/// <returns></returns>
		public static void LoadMessage( BinaryReader stream, IMessage Message )
		{
			bool prevSubMessageFlag = Message.GetSubMessageFlag();

			Message.SetSubMessageFlag( true );
			// The flag is restored in finally for the same reason as in SaveMessage.
			try
			{
				Message.Load( stream );
			}
			finally
			{
				Message.SetSubMessageFlag( prevSubMessageFlag );
			}
		}

		/// <summary>
		/// Message 데이터를 불러옴
		/// </summary>
		/// <param name="stream">The stream.</param>
		/// <param name="Message">Message data.</param>
		/// <returns></returns>
		public static void LoadMessage( BinaryReader stream, IMessage[] Message )
		{
			int i;
			for( i = 0 ; i < Message.Length; ++i)
			{
				LoadMessage( stream, Message[i] );
			}
		}

		#endregion

		#endregion
	}
}
