/*
 * Records per-horse race telemetry and writes it out as XML. RaceStart must run first: it sizes
 * the per-horse event counters and re-enables state recording. AddEventLog bumps a counter by
 * 1-based horse ID. While extraction is enabled, each AddStateLog call appends one snapshot of
 * every horse. Once a snapshot finds no unfinished horse, StateExport writes all stored snapshots
 * to a timestamped file and clears them, and recording stops until the next RaceStart.
 * ResultExport only raises a flag that Awake clears.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System;

public class PlayLog : Singleton<PlayLog>
{
    public struct HorseLog
    {
        /// <summary>
        /// Each array is indexed by PLAY_EVENT_LOG value and holds how many times that event
        /// occurred for the horse.
        /// </summary>
        public int[] eventLog;
    };

    private struct RaceInfo
    {
        public int nNumber;
        public string strName;
        public float fS1FSpeed;
        public float fS2FSpeed;
        public float fS3FSpeed;
        public float fG3FSpeed;
        public float fG2FSpeed;
        public float fG1FSpeed;
        public float fRecord;
    };

    private struct RaceData
    {
        public RaceInfo[] info;
    };

    private struct PlayerInfo
    {
        public bool bGameEnd;
        public float fRemainLength;
        public float fCenterTF;
        public float fPosX;
        public float fPosZ;
        public float fSpeed;
        public float fGoalSpeed;
        public float fBonusSpeed;
        public float fMaxBonusSpeed;
        public float fStamina;
        public float fOffset;
        public STRATEGY_TRACK eStrategy;
    };

    /// <summary>
    /// One snapshot per AddStateLog call. Its info array has one slot per horse, placed by ID.
    /// </summary>
    private struct PlayerData
    {
        public float fRealTime;
        public float fPlayTime;
        public PlayerInfo[] info;
    };

	/*프로파일러용*/
	public float fastForwardStart;
	public float fastForwardEnd;

	public HorseLog[]			horseLog;

	/// <summary>
	/// Set once the end-of-race export has happened. It blocks further snapshots until RaceStart
	/// clears it.
	/// </summary>
	private bool				raceExport;
	public  bool				resultExport;

    private List<PlayerData>	listPlayerData = new List<PlayerData>();
	private BetterList<RaceData> listRaceData = new BetterList<RaceData>();
    
	void Awake()
	{
        resultExport = false;
	}

    public void RaceStart()
	{
		raceExport = false;
		horseLog = new HorseLog[Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount];
		for(int i=0;i<horseLog.Length;i++)
		{
			// The MAX enum value sizes the counters, so it is not a countable event itself.
			horseLog[i].eventLog = new int[(int)PLAY_EVENT_LOG.MAX];
		}
	}

	public void AddEventLog(int id, PLAY_EVENT_LOG log)
	{
		if (log == PLAY_EVENT_LOG.MAX) return;
		
		// IDs are 1-based; for example, horse 1 increments horseLog[0].
		horseLog[id-1].eventLog[(int)log]++;
	}

	public void AddStateLog(RaceBorder raceBorder)
	{
		if (Global.Inst.applicationEnd) return;
		// An extract value of 0 turns state logging off entirely.
		if (Global.Inst.Starter.extract == 0) return;
		
		if (raceBorder == null) return;
		if (raceBorder.horses == null) return;
		if (raceExport) return;

		PlayerData data;
		data.info = new PlayerInfo[Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount];
		data.fRealTime = raceBorder.RealFixedUpdateTime;
		data.fPlayTime = Global.Inst.Timer.playTime;

		int exitCount = 0;
		// This starts true and is cleared by any horse still running. When the state is not RACE,
		// the loop is skipped, so that call exports at once.
		bool isEndRaceExport = true;
		if (Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE)
		{
			foreach (Horse horse in raceBorder.horses)
			{
				if (horse == null)
				{
					// Null entries shift the slots of later horses down. For example, with horses
					// [ID1, null, ID3], ID3 is stored at index 3 − 1 − 1 = 1.
					exitCount++;
					continue;
				}
				if (!horse.GameEnd)
				{
					isEndRaceExport = false;
					data.info[horse.ID - 1 - exitCount].bGameEnd		= false;
					data.info[horse.ID - 1 - exitCount].fRemainLength	= horse.RemainLength;
					data.info[horse.ID - 1 - exitCount].fCenterTF		= horse.baseCenterPoint.TF;
					data.info[horse.ID - 1 - exitCount].fPosX			= horse.Transform.position.x;
					data.info[horse.ID - 1 - exitCount].fPosZ			= horse.Transform.position.z;
					data.info[horse.ID - 1 - exitCount].fSpeed			= horse.Speed.CurSpeed;
					data.info[horse.ID - 1 - exitCount].fGoalSpeed		= horse.Speed.GoalSpeed;
					data.info[horse.ID - 1 - exitCount].fBonusSpeed		= horse.Speed.LaneBonusSpeed;
					data.info[horse.ID - 1 - exitCount].fMaxBonusSpeed	= horse.Speed.MaxBonusSpeed;
					data.info[horse.ID - 1 - exitCount].fStamina		= horse.Stamina.CurStamina;
					data.info[horse.ID - 1 - exitCount].fOffset			= horse.TrackOffset;
                    data.info[horse.ID - 1 - exitCount].eStrategy       = horse.Strategy.StrategyTrack.eTrack;
				}
				else
				{
					// Finished horses are pinned to the track end, with TF 1 and remaining length
					// 0. Their speed and stamina stay at default values.
					data.info[horse.ID - 1 - exitCount].bGameEnd		= true;
					data.info[horse.ID - 1 - exitCount].fCenterTF		= 1.0f;
					data.info[horse.ID - 1 - exitCount].fRemainLength	= 0.0f;
					data.info[horse.ID - 1 - exitCount].fPosX			= horse.Transform.position.x;
					data.info[horse.ID - 1 - exitCount].fPosZ			= horse.Transform.position.z;
					data.info[horse.ID - 1 - exitCount].fOffset			= horse.TrackOffset;
                    data.info[horse.ID - 1 - exitCount].eStrategy       = horse.Strategy.StrategyTrack.eTrack;
				}
			}
		}

		listPlayerData.Add(data);

		// 레이스 경기가 끝났을때 모든 데이터 저장
		if (isEndRaceExport)
		{
            if (!Global.Inst.applicationEnd)
                StateExport();

			raceExport = true;
		}
	}

	public void StateExport()
	{
		if (Global.Inst.Starter.extract == 0) return;
		if (listPlayerData.Count == 0) return;

		if (Global.Inst.Starter.extract != 0)
		{
			string strPath = Application.dataPath;
			// With an export folder, the path becomes dataPath/../<folder>/, and the folder is
			// created if it is missing. Without one, files go to dataPath/../.
			if (Global.Inst.Starter.exportFolder != string.Empty)
			{
				strPath = strPath + "/../" + Global.Inst.Starter.exportFolder + "/";
				if( !Directory.Exists(strPath) )
				{
					Directory.CreateDirectory(strPath);
				}
			}
			else
			{
				strPath += "/../";
			}
			// File names take the form Result_<yyyyMMdd_HHmmss>_<seed>.xml; a seed of 42 gives
			// Result_<timestamp>_42.xml.
			strPath += ( "Result_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") );
			strPath += "_";
			strPath += Global.Inst.Starter.randomSeed;
			strPath += ".xml";

			XmlDocument doc = new XmlDocument();
			XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("root"));

			// Each snapshot becomes a data element with its PlayTime. For running horses it adds
			// remain, posx, posz, speed, bonus, maxbonus, stamina and strategy, each suffixed with
			// the 1-based horse number. Finished horses get remain only.
			foreach (PlayerData data in listPlayerData)
			{
				XmlElement playTimeElement = doc.CreateElement("data");
				XmlElement child = doc.CreateElement("PlayTime");
				child.InnerText = data.fPlayTime.ToString();
				playTimeElement.AppendChild(child);
				for (int number = 0; number < data.info.Length; number++)
				{
					if (!data.info[number].bGameEnd)
					{
						child = doc.CreateElement("remain_" + (number+1).ToString());
						child.InnerText = data.info[number].fRemainLength.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("posx_" + (number+1).ToString());
						child.InnerText = data.info[number].fPosX.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("posz_" + (number+1).ToString());
						child.InnerText = data.info[number].fPosZ.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("speed_" + (number+1).ToString());
						child.InnerText = data.info[number].fSpeed.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("bonus_" + (number+1).ToString());
						child.InnerText = data.info[number].fBonusSpeed.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("maxbonus_" + (number+1).ToString());
						child.InnerText = data.info[number].fMaxBonusSpeed.ToString();
						playTimeElement.AppendChild(child);
						child = doc.CreateElement("stamina_" + (number+1).ToString());
						child.InnerText = data.info[number].fStamina.ToString();
						playTimeElement.AppendChild(child);
                        child = doc.CreateElement("strategy_" + (number+1).ToString());
						child.InnerText = data.info[number].eStrategy.ToString();
						playTimeElement.AppendChild(child);
					}
					else
					{
						child = doc.CreateElement("remain_" + (number+1).ToString());
						child.InnerText = data.info[number].fRemainLength.ToString();
						playTimeElement.AppendChild(child);
					}
				}
				root.AppendChild(playTimeElement);
			}
			doc.Save(strPath);
		}
		// Stored snapshots are dropped after writing, so a later export starts empty.
		listPlayerData.Clear();

		/*프로파일러용*/
		fastForwardStart = 0;
		fastForwardEnd = 0;
	}

	public void AddResultLog()
	{
	}

	public void ResultExport()
	{
		resultExport = true;
	}
}
