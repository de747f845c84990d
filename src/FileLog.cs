/*
 * Both log-writing methods take a message and have empty bodies, so nothing is written anywhere.
 */
using UnityEngine;

public class FileLog : Singleton<FileLog>
{
	public	string				sysLogTime			= "test.txt";

	public void WriteLogFile(string logmessage)
	{
	}

	public void WriteRaceTrackData(string logmessage)
	{
	}
}
