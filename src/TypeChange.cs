/*
 * Static helpers convert strings to and from ASCII sbyte arrays and parse strings into bool, int,
 * long or float, returning the caller's default on failure.
 */
using System;
using System.Text;


public class TypeChange{
    public TypeChange(){
    }

	public static sbyte[] GetSByte(string value){
		// Non-ASCII characters encode as '?', so they do not survive a round trip.
		ASCIIEncoding encoding=new ASCIIEncoding();
		byte[] bytes=encoding.GetBytes(value);

		sbyte[] result=new sbyte[bytes.Length];

		for(int i=0;i<bytes.Length;i++) {
			result[i]=(sbyte)bytes[i];
		}

		return result;
	}

	public static string GetString(sbyte[] value){
		byte[] bytes=new byte[value.Length];
		// Negative sbytes copy as bytes 128-255, which ASCII decoding turns into '?'.
		Buffer.BlockCopy(value, 0, bytes, 0, value.Length);

		ASCIIEncoding encoding=new ASCIIEncoding();
		string result=encoding.GetString(bytes);

		return result;
	}

	public static bool GetBool(string value, bool def){
		// Case is ignored; a null value throws instead of returning def.
		if(value.ToLower()=="false"){		return false;}
		if(value.ToLower()=="true"){		return true;}

		return def;
	}

	public static int GetInt(string value, int def){
		int result=0;

		if(int.TryParse(value, out result)){
			return result;
		}

		float result2=0;

		// Decimal text is truncated toward zero: "3.7" gives 3.
		if(float.TryParse(value, out result2)){
			return (int)result2;
		}

		return def;
	}

	public static long GetLong(string value, long def){
		long result=0;

		if(long.TryParse(value, out result)){
			return result;
		}

		float result2=0;

		if(float.TryParse(value, out result2)){
			return (long)result2;
		}

		return def;
	}

	public static float GetFloat(string value, float def){
		float result=0;
		
		if(float.TryParse(value, out result)){
			return result;
		}

		int result2=0;

		if(int.TryParse(value, out result2)){
			return result2;
		}

		return def;
	}
}
