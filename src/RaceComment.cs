/*
 * Drives race commentary: each cue pairs a localized caption, typed out in the broadcast UI, with
 * a sequence of audio clips, and then picks the next cue from the leader's progress. SetEvent
 * resolves a random sound file for an event and starts CommentPlay. CommentPlay waits for the
 * caption and any playing comment to finish, then Play shows the caption (CharacterPlay), queues
 * the clips (SoundPlay) and starts CheckNextPlay. CheckNextPlay waits again, sleeps the event's
 * delay and calls PlayNextEvent. PlayNextEvent routes through the EventX methods back into
 * SetEvent, so cues chain until no next step is chosen. Init must run first to supply the
 * RaceBorder that every horse and grade lookup reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class RaceComment : MonoBehaviour
{
	/// <summary>
	/// Set true whenever SetEvent queues a cue. Cleared by Init, or when CommentPlay drops a cue;
	/// it is not cleared when a cue simply finishes.
	/// </summary>
	public bool commentStart;
	/// <summary>
	/// Source of the horses, the grade order (listGrade) and the leader lookups used by every
	/// method below; null until Init runs.
	/// </summary>
	private RaceBorder raceBorder;

	// Sound
	private SOUND_EVENT latelyEvent;
	/// <summary>
	/// Horse IDs in grade order, captured when the G_300 cue starts, either from EventG300 index 1
	/// or from EventMidRace's early switch. EventG150 compares it with the current order to find a
	/// horse that has gained places, and stays null-checked until the capture has happened.
	/// </summary>
	private int[] listG450Grade;

	/// <summary>
	/// Play count per event, indexed by the event's integer value, so every event passed to
	/// CommentPlay must have a value below 14. EventG0 reads slot 10 to rotate its fallback cue.
	/// </summary>
	private int[] eventCount = new int[14];

	/// <summary>
	/// Binds the border and resets the commentary flag and counters; call before any event is
	/// raised. latelyEvent and listG450Grade are not reset here.
	/// </summary>
	public void Init(RaceBorder border)
	{
		raceBorder = border;
		commentStart = false;
		for (int i=0; i<eventCount.Length; ++i)
		{ eventCount[i] = 0; }
	}

	/// <summary>
	/// Entry point for a cue. index selects which of the event's lines to use and is passed by ref
	/// to GetRandumEvent, which may change it and may set isForceNext; both results travel with the
	/// cue so that PlayNextEvent later works from them.
	/// </summary>
	public void SetEvent(SOUND_EVENT soundEvent, int[] nArgs, string strArg, int index)
	{
		commentStart = true;
		bool isForceNext = false;
		SOUNDFILE_KEY eventKey = Singleton<Storage>.Inst.SoundEvent.GetRandumEvent(soundEvent, ref index, ref isForceNext);
		// Each event gets a fixed post-cue delay in seconds: Intro 3, S_300 and S_500 0.3, MidRace
		// 0.3, G_300 and G_150 0.1, the rest 0. CheckNextPlay waits this long after the audio
		// ends. An event value not listed here starts no coroutine, though commentStart has
		// already been set.
		if (soundEvent == SOUND_EVENT.Intro)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 3f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.Ready)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.Start_Short)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.Start_Long)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.S_300 || soundEvent == SOUND_EVENT.S_500)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0.3f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.MidRace)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, true, 0.3f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.G_300)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0.1f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.G_150)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0.1f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.G_0)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.EndRace)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, true, 0f, index, isForceNext) ); }
		else if (soundEvent == SOUND_EVENT.SoloLeading)
		{ StartCoroutine( CommentPlay(soundEvent, eventKey, nArgs, strArg, false, 0f, index, isForceNext) ); }
	}

	/// <summary>
	/// Gates a queued cue. It plays only if the sound key is below 277 and the broadcast UI exists,
	/// and it first waits for the caption typewriter and any playing comment audio to go idle, so
	/// cues never overlap.
	/// </summary>
	private IEnumerator CommentPlay(SOUND_EVENT soundEvent, SOUNDFILE_KEY soundFile, int[] nArgs, string strArg, bool waitPlay, float delay, int nextIndex, bool forceNext)
	{
		bool bPlay = true;
		// Keys numbered 277 and above are marked as event entries by the trailing comment; they
		// are never shown, voiced or chained.
		if (277 <= (int)soundFile)	// event
		{ bPlay = false; }		
		// Message Wating
		if (Global.Inst.RaceInfo.SimUI == null)
		{ bPlay = false; }
		else
		{
			// While the previous caption is still typing, events whose integer value is above 1
			// wait frame by frame. Events with value 1 or below are dropped instead of queuing
			// behind it.
			while (Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_TypewriterContent.isActive)
			{
				if (1 < (int)soundEvent)
				{ yield return null; }
				else
				{
					bPlay = false;
					break;
				}
			}
			// Sound Wating
			while( Global.Inst.Sound.IsComment ){ yield return null; }
		}

		// A dropped cue clears commentStart and starts no CheckNextPlay, so the chain stops here
		// until something calls SetEvent again.
		if (bPlay)
		{
			// Counted only when actually played; EventG0's rotation on slot 10 relies on this.
			eventCount[(int)soundEvent]++;
			Play(soundEvent, soundFile, nArgs, strArg, delay, nextIndex, forceNext);
			latelyEvent = soundEvent;
		}
		else
		{ commentStart = false; }
	}

	/// <summary>
	/// Shows and voices one cue, then schedules the follow-up. Being public, it can also be called
	/// without CommentPlay's waiting and counting.
	/// </summary>
	public void Play(SOUND_EVENT soundEvent, SOUNDFILE_KEY fileKey, int[] nArgs, string strArg, float delay, int nextIndex, bool forceNext)
	{
		// While a skip is in progress (SkipTime above zero), nothing is shown, voiced or chained,
		// which also ends the cue chain.
		if ( 0f < Global.Inst.RaceInfo.SkipTime )
		{ return; }
		// Character
		CharacterPlay(fileKey, nArgs, strArg);
		// A None key still updates the caption and still chains; only the audio is left out.
		if (fileKey != SOUNDFILE_KEY.None)
		{
			// Sound
			SoundPlay(fileKey, nArgs, strArg);
		}
		// The chain continues from here even when no audio was queued.
		StartCoroutine(CheckNextPlay(soundEvent, delay, nextIndex, forceNext));
	}

	/// <summary>
	/// Builds the caption from the localized template for the key's enum name, split on '+'. Pieces
	/// whose trimmed text names a placeholder are replaced by that placeholder's own localized
	/// sub-template, in which each piece trimming to 'X' becomes a value. Other pieces are appended
	/// untrimmed so their spacing survives. Example: template 'A +Num_S+ B' with Num_S 'No.+X' and
	/// nArgs {7} gives 'A No.7 B'.
	/// </summary>
	void CharacterPlay(SOUNDFILE_KEY fileKey, int[] nArgs, string strArg)
	{
		string commentText = Global.Inst.GetLocalizationComment(fileKey.ToString());
		string[] splitComment = commentText.Split(new char[]{'+'} );

		StringBuilder sb = new StringBuilder();
		int nArgsCount = 0;
		for (int i=0; i<splitComment.Length; ++i)
		{
			string strTemp = splitComment[i].Trim();

			// Number placeholders consume nArgs in order, and every 'X' in the sub-template
			// consumes another entry. A missing, zero or negative entry produces no text but still
			// advances the counter by one, so later numbers keep their positions.
			if (strTemp == "Num_S" || strTemp == "Num_L")
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					string numText = Global.Inst.GetLocalizationComment(strTemp);
					string[] splitNum = numText.Split(new char[]{'+'} );
					for (int j=0; j<splitNum.Length; ++j)
					{
						if (splitNum[j].Trim() == "X")
						{ sb.Append(nArgs[nArgsCount++]); }
						else
						{ sb.Append(splitNum[j]); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (strTemp == "RaceLength_1" || strTemp == "RaceLength_2")
			{
				// Every 'X' here becomes the current race's nDistance.
				string inText = Global.Inst.GetLocalizationComment(strTemp);
				string[] splitIn = inText.Split(new char[]{'+'} );
				for (int j=0; j<splitIn.Length; ++j)
				{
					if (splitIn[j].Trim() == "X")
					{ sb.Append(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance.ToString()); }
					else
					{ sb.Append(splitIn[j]); }
				}
			}
			else if (strTemp == "RacecourseName" || strTemp == "RaceName" || strTemp == "HorseName")
			{
				// Every 'X' here becomes strArg, so a cue carries at most one name, repeated for
				// each such placeholder.
				string textTemp = Global.Inst.GetLocalizationComment(strTemp);
				string[] splitTemp = textTemp.Split(new char[]{'+'} );
				for (int j=0; j<splitTemp.Length; ++j)
				{
					if (splitTemp[j].Trim() == "X")
					{ sb.Append(strArg); }
					else
					{ sb.Append(splitTemp[j]); }
				}
			}
			else
			{ sb.Append(splitComment[i]); }
		}
		// Without the broadcast UI the caption is built and then discarded.
		if (Global.Inst.RaceInfo.SimUI != null)
		{
			// The old caption moves to the Pre label before the new one is set. The typewriter
			// then restarts so the new text types out; CommentPlay and CheckNextPlay poll this
			// typewriter's isActive to wait for it.
			Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_LabelContentPre.text = Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_LabelContent.text;
			Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_LabelContent.text = sb.ToString();
			Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_TypewriterContent.ResetToBeginning();
		}
	}

	/// <summary>
	/// Assembles the clip list for a key from its parts, in order. Audio parts are used as they
	/// are. Placeholder parts resolve to other keys, whose Audio parts are appended while any other
	/// part type in them is ignored. Number placeholders consume nArgs with their own counter
	/// starting at zero, so the sound parts must use the arguments in the same order as the caption
	/// does.
	/// </summary>
	void SoundPlay(SOUNDFILE_KEY fileKey, int[] nArgs, string strArg)
	{
		List<AudioClip> list = new List<AudioClip>();
		List<XmlSoundFile.Part> listPart = Singleton<Storage>.Inst.SoundFile.GetPart(fileKey);
		int nArgsCount = 0;
		for (int i=0; i<listPart.Count; ++i)
		{
			if (listPart[i].Type == XmlSoundFile.Audio)
			{ list.Add(listPart[i].audio); }
			else if (listPart[i].Type == XmlSoundFile.Num_N)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					// A value n maps to the key n-1 places after the family's base key, so n = 3
					// gives Num_N+2; the five number families below follow the same offset rule.
					// Missing or non-positive entries add no clip but are still consumed.
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_N+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }				
			}
			else if (listPart[i].Type == XmlSoundFile.Num_H)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_H+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (listPart[i].Type == XmlSoundFile.Num_N_N)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_N_N+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (listPart[i].Type == XmlSoundFile.Num_N_H)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_N_H+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (listPart[i].Type == XmlSoundFile.Num_HN_N)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_HN_N+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (listPart[i].Type == XmlSoundFile.Num_HN_H)
			{
				if (nArgs != null && nArgsCount < nArgs.Length && 0 < nArgs[nArgsCount])
				{
					List<XmlSoundFile.Part> listNum = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.Num_HN_H+nArgs[nArgsCount++]-1));
					foreach (XmlSoundFile.Part num in listNum)
					{
						if (num.Type == XmlSoundFile.Audio)
						{ list.Add(num.audio); }
					}
				}
				else
				{ nArgsCount++; }
			}
			else if (listPart[i].Type == XmlSoundFile.RACE_LENGTH_1)
			{
				int nDistance = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance;
				List<XmlSoundFile.Part> listNum = new List<XmlSoundFile.Part>();
				// Distance picks one of four recordings: up to 1000, up to 1400, up to 1700, or
				// anything longer. For example, 1200 selects the _1400 clip.
				if (nDistance <= 1000)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_1_1000); }
				else if (nDistance <= 1400)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_1_1400); }
				else if (nDistance <= 1700)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_1_1700); }
				else
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_1_2000); }
				foreach (XmlSoundFile.Part num in listNum)
				{
					if (num.Type == XmlSoundFile.Audio)
					{ list.Add(num.audio); }
				}
			}
			else if (listPart[i].Type == XmlSoundFile.RACE_LENGTH_2)
			{
				int nDistance = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance;
				List<XmlSoundFile.Part> listNum = new List<XmlSoundFile.Part>();
				// Same four distance buckets as RACE_LENGTH_1, using the second set of recordings.
				if (nDistance <= 1000)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_2_1000); }
				else if (nDistance <= 1400)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_2_1400); }
				else if (nDistance <= 1700)
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_2_1700); }
				else
				{ listNum = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceLength_2_2000); }
				foreach (XmlSoundFile.Part num in listNum)
				{
					if (num.Type == XmlSoundFile.Audio)
					{ list.Add(num.audio); }
				}
			}
			else if (listPart[i].Type == XmlSoundFile.RACE_NO)
			{
				int nRaceOrder = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder;
				List<XmlSoundFile.Part> listNumber = new List<XmlSoundFile.Part>();
				// Race order becomes one or two clips. Zero or less reads as RaceNo_1. Orders 1 to
				// 10 use RaceNo_1+order-1. Exact tens above 10 use RaceNo_10+order/10-1, so 30
				// gives RaceNo_10+2. Any other order joins a tens clip RaceNo_20+order/10-1 with a
				// units clip RaceNo_1+order%10-1, so 23 gives RaceNo_20+1 then RaceNo_1+2.
				if (nRaceOrder <= 0)
				{ listNumber = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceNo_1); }
				else if (nRaceOrder <= 10)
				{ listNumber = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.RaceNo_1+nRaceOrder-1)); }
				else
				{
					if (nRaceOrder % 10 == 0)
					{ listNumber = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.RaceNo_10+nRaceOrder/10-1)); }
					else
					{ 
						listNumber = Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.RaceNo_20+nRaceOrder/10-1));				
						listNumber.AddRange(Singleton<Storage>.Inst.SoundFile.GetPart((SOUNDFILE_KEY)((int)SOUNDFILE_KEY.RaceNo_1+nRaceOrder%10-1)));
					}
				}
				foreach (XmlSoundFile.Part num in listNumber)
				{
					if (num.Type == XmlSoundFile.Audio)
					{ list.Add(num.audio); }
				}
			}
			else if (listPart[i].Type == XmlSoundFile.RacecourseName)
			{
				// Only the WATER map type selects the BlueLagoon name; every other place reads as
				// Grassland.
				MAP_TYPE placeType = (MAP_TYPE)Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace;
				List<XmlSoundFile.Part> listPlace = new List<XmlSoundFile.Part>();
				if (placeType == MAP_TYPE.WATER)
				{ listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RacecourseName_BlueLagoon); }
				else
				{ listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RacecourseName_Grassland); }
				foreach (XmlSoundFile.Part num in listPlace)
				{
					if (num.Type == XmlSoundFile.Audio)
					{ list.Add(num.audio); }
				}
			}
			else if (listPart[i].Type == XmlSoundFile.RaceName)
			{
				// RaceName_D is the fallback for any race type not listed.
				RACETYPE raceType = (RACETYPE)Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType;
				List<XmlSoundFile.Part> listPlace = new List<XmlSoundFile.Part>();
				switch(raceType)
				{
				case RACETYPE.QueensCup:		listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_Q); break;
				case RACETYPE.KingsCup:			listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_K); break;
				case RACETYPE.RoyalCup:			listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_R); break;
				case RACETYPE.DerbyCupFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_DF); break;
				case RACETYPE.QueensCupFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_QF); break;
				case RACETYPE.KingsCupFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_KF); break;
				case RACETYPE.RoyalCupFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_RF); break;
				case RACETYPE.DerbyCupGrandPrix:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_DG); break;
				case RACETYPE.QueensCupGrandPrix:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_QG); break;
				case RACETYPE.KingsCupGrandPrix:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_KG); break;
				case RACETYPE.RoyalCupGrandPrix:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_RG); break;
				case RACETYPE.DerbyCupGrandPrixFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_DGF); break;
				case RACETYPE.QueensCupGrandPrixFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_QGF); break;
				case RACETYPE.KingsCupGrandPrixFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_KGF); break;
				case RACETYPE.RoyalCupGrandPrixFinal:	listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_RGF); break;
				default:						listPlace = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.RaceName_D); break;
				}
				foreach (XmlSoundFile.Part num in listPlace)
				{
					if (num.Type == XmlSoundFile.Audio)
					{ list.Add(num.audio); }
				}
			}
			else if (listPart[i].Type == XmlSoundFile.ZONE)
			{
				// The zone is where the current leader is on the track. Its MoveLength is compared
				// against thresholds that depend on the distance bucket. Example: a 1600 race
				// falls in the up-to-1700 bucket, and a leader at 600 is past 500 but under 700,
				// giving Zone_Straight_2. Races longer than 2000 match no bucket and add no zone
				// clip.
				Horse horse1 = raceBorder.GetHorseByGrade(1);
				int nDistance = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance;
				List<XmlSoundFile.Part> listZone = new List<XmlSoundFile.Part>();
				if (nDistance <= 1000)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 350f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 600f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}
				else if (nDistance <= 1200)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 100f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_2);
					else if (horse1.baseCenterPoint.MoveLength < 550f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_3);
					else if (horse1.baseCenterPoint.MoveLength < 800f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 1000f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}
				else if (nDistance <= 1400)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 300f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_2);
					else if (horse1.baseCenterPoint.MoveLength < 550f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_3);
					else if (horse1.baseCenterPoint.MoveLength < 800f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 1000f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}
				else if (nDistance <= 1700)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 150f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_1);
					else if (horse1.baseCenterPoint.MoveLength < 300f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_1);
					else if (horse1.baseCenterPoint.MoveLength < 500f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_2);
					else if (horse1.baseCenterPoint.MoveLength < 700f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_2);
					else if (horse1.baseCenterPoint.MoveLength < 950f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_3);
					else if (horse1.baseCenterPoint.MoveLength < 1150f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 1300f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}
				else if (nDistance <= 1900)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 300f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_1);
					else if (horse1.baseCenterPoint.MoveLength < 500f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_1);
					else if (horse1.baseCenterPoint.MoveLength < 700f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_2);
					else if (horse1.baseCenterPoint.MoveLength < 900f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_2);
					else if (horse1.baseCenterPoint.MoveLength < 1100f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_3);
					else if (horse1.baseCenterPoint.MoveLength < 1300f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 1500f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}
				else if (nDistance <= 2000)
				{ 
					if (horse1.baseCenterPoint.MoveLength < 300f)		listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_1);
					else if (horse1.baseCenterPoint.MoveLength < 500f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_1);
					else if (horse1.baseCenterPoint.MoveLength < 700f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_2);
					else if (horse1.baseCenterPoint.MoveLength < 900f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_2);
					else if (horse1.baseCenterPoint.MoveLength < 1150f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_3);
					else if (horse1.baseCenterPoint.MoveLength < 1350f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_3);
					else if (horse1.baseCenterPoint.MoveLength < 1600f)	listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Corner_4);
					else												listZone = Singleton<Storage>.Inst.SoundFile.GetPart(SOUNDFILE_KEY.Zone_Straight_4);
				}

				foreach (XmlSoundFile.Part zone in listZone)
				{
					if (zone.Type == XmlSoundFile.Audio)
					{ list.Add(zone.audio); }
				}
			}
		}

		// All collected clips go to the sound system in one call.
		Global.Inst.Sound.Play(list);
	}

	/// <summary>
	/// Runs after a cue starts. It waits until the caption has finished typing (when the UI exists)
	/// and the comment audio has ended, then waits the cue's delay, and only then chooses the next
	/// cue.
	/// </summary>
	private IEnumerator CheckNextPlay(SOUND_EVENT soundEvent, float delay, int nextIndex, bool forceNext)
	{
		if (Global.Inst.RaceInfo.SimUI != null)
		{
			while (Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.m_TypewriterContent.isActive)
			{ yield return null; }
		}
		while (Global.Inst.Sound.IsComment)
		{ yield return null; }
		// The delay from SetEvent's per-event table starts counting only after both waits above.
		yield return new WaitForSeconds(delay);
		PlayNextEvent(soundEvent, nextIndex, forceNext);
	}

	/// <summary>
	/// Chooses and starts the cue that follows soundEvent; nextIndex is the index the finished cue
	/// proposed, and 0 forces a fresh check of race progress. Returns true from the branches that
	/// settle the choice, including Intro, Ready and a finished leader with index 0, which start
	/// nothing. The fall-through at the end returns false even when it calls EventStart.
	/// </summary>
	public bool PlayNextEvent(SOUND_EVENT soundEvent, int nextIndex, bool forceNext)
	{
		// Before the race timer starts, only continuations with index 2 or more proceed; index 0
		// or 1 stops the chain.
		if (nextIndex <= 1 && Global.Inst.Timer.isPlayStart == false)
		{ return false; }

		// The leader drives every distance check below. If no horse holds grade 1, the first horse
		// in the array is used instead; with neither, the chain stops.
		Horse horse = raceBorder.GetHorseByGrade(1);
		if (horse == null)
		{ 
			if (1 <= raceBorder.horses.Length)
			{ horse = raceBorder.horses[0]; }
			if (horse == null)
			{ return false; }
		}

		// Recorded here as well as in CommentPlay, so EventStart and EventS300 can replay the same
		// event through latelyEvent.
		latelyEvent = soundEvent;

		// Intro and Ready only continue through their own indexes; index 0 ends them without
		// moving to another phase.
		if (latelyEvent == SOUND_EVENT.Intro)
		{
			if (nextIndex != 0)
			{ EventRace(SOUND_EVENT.Intro, nextIndex); }
			return true;
		}
		else if (latelyEvent == SOUND_EVENT.Ready)
		{
			if (nextIndex != 0)
			{ EventRace(SOUND_EVENT.Ready, nextIndex); }
			return true;
		}
		else if (forceNext)
		{
			// A forced follow-up goes straight to the same event with the proposed index, skipping
			// every progress check. Start events have no branch in EventRace, so for them nothing
			// is started.
			EventRace(soundEvent, nextIndex); 
			return true;
		}

		// Phase checks run from the latest phase to the earliest. Each applies only if the last
		// event's value is not above the one noted, or nextIndex is 0, so the commentary can jump
		// forward but not back. Example: after G_300 with the leader 280 from the finish, the
		// EndRace and G_0 checks fail and the under-300 check starts G_150 at index 1.
		if (((int)latelyEvent <= 10) || nextIndex == 0)		// EndRace(10)
		{
			if (horse.GameEnd)
			{
				if (nextIndex != 0)
				{ EventEndRace(1); }
				return true;
			}
		}
		// The RemainLength thresholds 150, 300 and 450 select G_0, G_150 and G_300, and each new
		// phase starts at index 1.
		if (((int)latelyEvent <= 9) || nextIndex == 0)				// G_0(9)
		{
			if (horse.baseCenterPoint.RemainLength < 150f)
			{ 
				EventRace(SOUND_EVENT.G_0, 1);
				return true;
			}
		}
		if (((int)latelyEvent <= 8) || nextIndex == 0)			// G_150(8)
		{
			if (horse.baseCenterPoint.RemainLength < 300f)
			{ 
				EventRace(SOUND_EVENT.G_150, 1);
				return true;
			}
		}
		if (((int)latelyEvent <= 7) || nextIndex == 0)			// G_300(7)
		{
			if (horse.baseCenterPoint.RemainLength < 450f)
			{ 
				EventRace(SOUND_EVENT.G_300, 1);
				return true;
			}
		}
		if (((int)latelyEvent <= 6) || nextIndex == 0)		// MidRace(6)
		{
			// Mid-race begins once the leader has covered 40% of the distance, computed as
			// distance/10*4, so 1200 gives 480.
			if ( (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance/10f) * 4f < horse.baseCenterPoint.MoveLength )
			{ 
				EventRace(SOUND_EVENT.MidRace, 1);
				return true;
			}
		}
		if (((int)latelyEvent <= 5) || nextIndex == 0)			// S_500(5)
		{
			if (300f < horse.baseCenterPoint.MoveLength)
			{ 
				EventRace(SOUND_EVENT.S_500, 1);
				return true;
			}
		}

		// nextIndex가 0일 때는 강제 이벤트
		if (nextIndex == 0)
		{
			// With index 0 and no later phase due, S_300 starts only when every present horse has
			// GameStart set; null slots are ignored.
			bool isGameStart = true;
			for (int i=0; i<raceBorder.horses.Length; ++i)
			{
				Horse horse1 = raceBorder.horses[i];
				if (horse1 == null) continue;
				if (horse1.GameStart == false)
				{ 
					isGameStart = false; 
					break;
				}
			}
			if (isGameStart)
			{
				EventRace(SOUND_EVENT.S_300, 1);
				return true;
			}
		}

		// From here the proposed index continues the same event. When an EventX method returns
		// false because the index has no cue, the next phase starts at index 1 instead; for
		// example, G_0 hands over to EndRace.
		if (latelyEvent == SOUND_EVENT.EndRace && nextIndex != 0)
		{
			EventRace(SOUND_EVENT.EndRace, nextIndex);
			return true;
		}

		if (latelyEvent == SOUND_EVENT.G_0 && nextIndex != 0)
		{
			if (!EventG0(nextIndex))
			{ EventRace(SOUND_EVENT.EndRace, 1); }
			return true;
		}

		if (latelyEvent == SOUND_EVENT.G_150 && nextIndex != 0)
		{
			if (!EventG150(nextIndex))
			{ EventRace(SOUND_EVENT.G_0, 1); }
			return true;
		}

		if (latelyEvent == SOUND_EVENT.G_300 && nextIndex != 0)
		{
			if (!EventG300(nextIndex))
			{ EventRace(SOUND_EVENT.G_150, 1); }
			return true;
		}

		if (latelyEvent == SOUND_EVENT.MidRace && nextIndex != 0)
		{
			if (!EventMidRace(nextIndex))
			{ EventRace(SOUND_EVENT.G_300, 1); }
			return true;
		}
		if (latelyEvent == SOUND_EVENT.S_500 && nextIndex != 0)
		{
			if (!EventS500(nextIndex))
			{ EventRace(SOUND_EVENT.MidRace, 1); }
			return true;
		}
		if (latelyEvent == SOUND_EVENT.S_300 && nextIndex != 0)
		{
			if (!EventS300(nextIndex))
			{ EventRace(SOUND_EVENT.S_500, 1); }
			return true;
		}
		// For start cues, an index with no cue moves on to S_300.
		if (latelyEvent == SOUND_EVENT.Start_Short || latelyEvent == SOUND_EVENT.Start_Long)
		{
			if (nextIndex != 0 && !EventStart(nextIndex))
			{ EventRace(SOUND_EVENT.S_300, 1); }
		}
		// Any call reaching here with index 0 (no phase due, and not every horse started) replays
		// the start cue at index 1.
		if (nextIndex == 0)
		{ EventStart(1); }
		return false;
	}

	/// <summary>
	/// Maps an event to its EventX method and discards the result. Start_Short, Start_Long and
	/// SoloLeading have no branch, so calls with them do nothing.
	/// </summary>
	public void EventRace(SOUND_EVENT soundEvent, int nextIndex)
	{
		if (soundEvent == SOUND_EVENT.Intro)
		{ EventIntro(nextIndex); }
		else if (soundEvent == SOUND_EVENT.Ready)
		{ EventReady(nextIndex); }
		else if (soundEvent == SOUND_EVENT.EndRace)
		{ EventEndRace(nextIndex); }
		else if (soundEvent == SOUND_EVENT.G_0)
		{ EventG0(nextIndex); }
		else if (soundEvent == SOUND_EVENT.G_150)
		{ EventG150(nextIndex); }
		else if (soundEvent == SOUND_EVENT.G_300)
		{ EventG300(nextIndex); }
		else if (soundEvent == SOUND_EVENT.MidRace)
		{ EventMidRace(nextIndex); }
		else if (soundEvent == SOUND_EVENT.S_500)
		{ EventS500(nextIndex); }
		else if (soundEvent == SOUND_EVENT.S_300)
		{ EventS300(nextIndex); }
	}

	/// <summary>
	/// Index 2 passes a localized cup name as strArg, chosen from the race type divided by 100 with
	/// integer division, so 305 and 399 select the same cup. Other indexes pass an empty string.
	/// </summary>
	public bool EventIntro(int nextIndex)
	{
		if (nextIndex == 2)
		{ 
			RACECUP_TYPE raceType = (RACECUP_TYPE)(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType/100);
			if (raceType == RACECUP_TYPE.RoyalCup)				SetEvent(SOUND_EVENT.Intro, null, Global.Inst.GetLocalizationValue("RoyalCup"), nextIndex);
			else if (raceType == RACECUP_TYPE.KingsCup)			SetEvent(SOUND_EVENT.Intro, null, Global.Inst.GetLocalizationValue("KingsCup"), nextIndex);
			else if (raceType == RACECUP_TYPE.QueensCup)			SetEvent(SOUND_EVENT.Intro, null, Global.Inst.GetLocalizationValue("QueensCup"), nextIndex);
			else											SetEvent(SOUND_EVENT.Intro, null, Global.Inst.GetLocalizationValue("DerbyCup"), nextIndex);
		}		
		else			
		{ SetEvent(SOUND_EVENT.Intro, null, string.Empty, nextIndex); }
		return true;
	}

	public bool EventReady(int nextIndex)
	{
		SetEvent(SOUND_EVENT.Ready, null, string.Empty, nextIndex);
		return true;
	}
	
	/// <summary>
	/// Index 1 chooses the short or long start by distance; under 1700 is short, so 1700 itself is
	/// long. Index 2 replays latelyEvent, which PlayNextEvent has just set to the start event. Any
	/// other index returns false, so PlayNextEvent moves on to S_300.
	/// </summary>
	public bool EventStart(int nextIndex)
	{
		if (nextIndex == 1)
		{
			if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance < 1700)
			{ SetEvent(SOUND_EVENT.Start_Short, null, string.Empty, nextIndex); }
			else
			{ SetEvent(SOUND_EVENT.Start_Long, null, string.Empty, nextIndex); }		
		}
		else if (nextIndex == 2)
		{ SetEvent(latelyEvent, null, string.Empty, nextIndex); }
		else
		{ return false; }

		return true;
	}

	/// <summary>
	/// Index 1 names the leader by ID. Index 2 chooses from the gap between first and second: no
	/// leader gives index 2 with no name; a gap under 1.2 or a missing second or third also gives
	/// index 2; a leader faster than both chasers gives 3; a gap above 7.2 gives 4; otherwise 5,
	/// with the leader's ID. Index 6 is plain, and other indexes return false.
	/// </summary>
	public bool EventS300( int nextIndex)
	{
		if (nextIndex == 1)
		{
			int horse1 = raceBorder.GetHorseIDByGrade(1);
			SetEvent(SOUND_EVENT.S_300, new int[]{horse1}, string.Empty, 1);
		}
		else if (nextIndex == 2)
		{	
			Horse horse1 = raceBorder.GetHorseByGrade(1);
			Horse horse2 = raceBorder.GetHorseByGrade(2);
			Horse horse3 = raceBorder.GetHorseByGrade(3);
			if (horse1 == null)
			{ SetEvent(latelyEvent, null, string.Empty, 2); }
			else if (horse1 == null || horse2 == null || horse3 == null || (horse1.baseCenterPoint.MoveLength - horse2.baseCenterPoint.MoveLength) < 1.2f)
			{ SetEvent(latelyEvent, null, horse1.Data.strHorseName, 2); }
			else if (horse2.Speed.CurSpeed < horse1.Speed.CurSpeed && horse3.Speed.CurSpeed < horse1.Speed.CurSpeed)
			{ SetEvent(latelyEvent, null, horse1.Data.strHorseName, 3); }	
			else if (7.2000003f < (horse1.baseCenterPoint.MoveLength - horse2.baseCenterPoint.MoveLength))
			{ SetEvent(latelyEvent, null, horse1.Data.strHorseName, 4); }
			else
			{ SetEvent(latelyEvent, new int[]{horse1.ID}, horse1.Data.strHorseName, 5); }
		}
		else if (nextIndex == 6)
		{ SetEvent(latelyEvent, null, string.Empty, nextIndex); }
		else
		{ return false; }
		
		return true;
	}

	/// <summary>
	/// Index 1 reports the lead group with the first chaser, using index 1 when the group has at
	/// least two horses and index 2 otherwise. Once the leader passes 40% of the distance, every
	/// index except 1 and 4 switches to MidRace index 1. Before that, index 3 with four or more
	/// runners names two inside and two outside horses. Index 3 with fewer runners, or index 5,
	/// names two leaders and two chasers. Index 6 reads the rear group.
	/// </summary>
	public bool EventS500(int nextIndex)
	{
		Horse horse = raceBorder.GetHorseByGrade(1);
		if (nextIndex == 1)
		{
			int[] parameter = new int[3]; int[] next = new int[1];
			GetRaceGroup(true, ref parameter, ref next);
			if (parameter[1] != 0)
			{ SetEvent(SOUND_EVENT.S_500, new int[]{parameter[0], parameter[1], parameter[2], next[0]}, string.Empty, 1); }
			else
			{ SetEvent(SOUND_EVENT.S_500, new int[]{parameter[0], next[0]}, string.Empty, 2); }
		}
		else if (nextIndex == 4)
		{ SetEvent(latelyEvent, null, string.Empty, nextIndex); }
		else if (((Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance/10f) * 4f) < horse.baseCenterPoint.MoveLength)
		{ 
			int[] parameter = new int[1]; int[] next = new int[2];
			GetRaceGroup(true, ref parameter, ref next);
			SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], next[0], next[1]}, string.Empty, 1);
		}
		else if (nextIndex == 3 && 4 <= Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount)
		{ 
			int[] parameter = new int[2]; int[] next = new int[2];
			GetDirGroup(ref parameter, ref next);
			SetEvent(SOUND_EVENT.S_500, new int[]{parameter[0], parameter[1], next[0], next[1]}, string.Empty, 3);
		}
		else if (nextIndex == 3 || nextIndex == 5)
		{ 
			int[] parameter = new int[2]; int[] next = new int[2];
			GetRaceGroup(true, ref parameter, ref next);
			SetEvent(SOUND_EVENT.S_500, new int[]{parameter[0], parameter[1], next[0], next[1]}, string.Empty, 5);
		}
		else if (nextIndex == 6)
		{ 
			// With head false the group is read from the last place forward, so the three entries
			// are reversed to put the foremost of them first.
			int[] parameter = new int[3]; int[] next = new int[1];
			GetRaceGroup(false, ref parameter, ref next);
			if (parameter[1] != 0)
			{ SetEvent(SOUND_EVENT.S_500, new int[]{parameter[2], parameter[1], parameter[0]}, string.Empty, 6); }
			else
			{ SetEvent(SOUND_EVENT.S_500, new int[]{parameter[0]}, string.Empty, 7); }
		}
		else
		{ return false; }
		
		return true;
	}

	/// <summary>
	/// Index 3 is plain. Otherwise, once the leader is within 450 of the finish, the cue switches
	/// to G_300 index 1, taking the same snapshot as EventG300. Index 2 with four or more runners
	/// names the innermost two horses by track offset. Index 4 names a lead group of up to four,
	/// using indexes 4 to 7 by its size. Index 8 names the top three. Anything else uses index 1
	/// with the leader and two chasers. Every path returns true.
	/// </summary>
	public bool EventMidRace(int nextIndex)
	{
		Horse horse1 = raceBorder.GetHorseByGrade(1);
		if (nextIndex == 3)
		{ SetEvent(SOUND_EVENT.MidRace, null, string.Empty, nextIndex); }
		else if (horse1.baseCenterPoint.RemainLength < 450f)
		{ 
			listG450Grade = new int[ raceBorder.horses.Length ];
			GetRaceGrade(ref listG450Grade);
			SetEvent(SOUND_EVENT.G_300, new int[]{listG450Grade[0]}, string.Empty, 1);
		}
		else if (nextIndex == 2 && 4 <= Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount)
		{ 
			int[] parameter1 = new int[1];
			int[] parameter2 = new int[1];
			GetDirGroup(ref parameter1, ref parameter2);
			SetEvent(SOUND_EVENT.MidRace, new int[]{parameter1[0], parameter2[0]}, string.Empty, 2);
		}
		else if (nextIndex == 4)
		{ 
			// next has length 0, so GetRaceGroup fills only the lead group.
			int[] parameter = new int[4]; int[] next = new int[0];
			GetRaceGroup(true, ref parameter, ref next);
			if (parameter[1] == 0)
			{ SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0]}, string.Empty, 4); }
			else if (parameter[2] == 0)
			{ SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], parameter[1]}, string.Empty, 5); }
			else if (parameter[3] == 0)
			{ SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], parameter[1], parameter[2]}, string.Empty, 6); }
			else
			{ SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], parameter[1], parameter[2], parameter[3]}, string.Empty, 7); }
		}
		else if (nextIndex == 8)
		{ 
			int[] parameter = new int[3];
			GetRaceGrade(ref parameter);
			SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], parameter[1], parameter[2]}, string.Empty, 8);
		}
		else
		{ 
			int[] parameter = new int[1]; int[] next = new int[2];
			GetRaceGroup(true, ref parameter, ref next);
			SetEvent(SOUND_EVENT.MidRace, new int[]{parameter[0], next[0], next[1]}, string.Empty, 1);
		}
		return true;
	}

	/// <summary>
	/// Index 1 stores the whole grade order as IDs in listG450Grade for EventG150 and names the
	/// leader. Index 2 takes the top three IDs, stopping at the first missing grade so that its
	/// slot and later ones stay 0. It uses index 2 if any of those horses has GradeTime under 1,
	/// else index 3. Other indexes return false.
	/// </summary>
	public bool EventG300(int nextIndex)
	{
		if (nextIndex == 1)
		{
			listG450Grade = new int[ raceBorder.horses.Length ];
			GetRaceGrade(ref listG450Grade);
			SetEvent(SOUND_EVENT.G_300, new int[]{listG450Grade[0]}, string.Empty, 1);
		}
		else if (nextIndex == 2)
		{ 
			int[] parameter = new int[3];
			bool soloRun = false;
			for (int i=1; i<=3; ++i)
			{
				Horse horse = raceBorder.GetHorseByGrade(i);
				if (horse == null)
				{ break; }
				parameter[i-1] = horse.ID;
				if (horse.GradeTime < 1f)
				{ soloRun = true; }
			}
			if (soloRun)
			{ SetEvent(SOUND_EVENT.G_300, new int[]{parameter[0], parameter[1], parameter[2]}, string.Empty, 2); }
			else
			{ SetEvent(SOUND_EVENT.G_300, new int[]{parameter[0], parameter[1], parameter[2]}, string.Empty, 3); }
		}
		else
		{ return false; }
		
		return true;
	}

	/// <summary>
	/// Index 1 first tests for a close fight: when each of the top three is within 1.2 of the next
	/// in RemainLength, index 1 names them. Otherwise, and always for index 2, it looks for a horse
	/// that has climbed since the G_300 snapshot and names it with index 5. Failing that, it
	/// reports the lead group with one chaser, using indexes 2 to 4 by group size.
	/// </summary>
	public bool EventG150(int nextIndex)
	{
		if (nextIndex == 1 || nextIndex == 2)
		{ 
			bool isChase = false;
			// 접근전일 때
			if (nextIndex == 1)
			{
				int[] count = new int[3];
				GetRaceGrade(ref count);
				Horse horse1 = raceBorder.GetHorseByGrade(1);
				Horse horse2 = raceBorder.GetHorseByGrade(2);
				Horse horse3 = raceBorder.GetHorseByGrade(3);
				if (horse1 != null && horse2 != null && horse3 != null && Mathf.Abs(horse2.RemainLength - horse1.RemainLength) < 1.2f && Mathf.Abs(horse3.RemainLength - horse2.RemainLength) < 1.2f)	
				{ 
					SetEvent(SOUND_EVENT.G_150, new int[]{count[0], count[1], count[2]}, string.Empty, 1); 
					isChase = true;
				}
			}

			if (isChase == false)
			{
				// 마이웨이 말 검색
				int nMyway = 0;
				if (listG450Grade != null)
				{
					int[] listG150Grade = new int[ raceBorder.horses.Length ];
					GetRaceGrade(ref listG150Grade);

					// Walks the snapshot from the last place up to fourth. The first non-zero
					// entry at position i is searched for among the current positions 0 to i-3, so
					// the horse must have gained at least three places. Example: a horse 6th at
					// the snapshot (i = 5) and now 2nd is found at j = 1. If it is not found, the
					// search moves on to the next higher place.
					for (int i=listG450Grade.Length-1; 2 < i; --i)
					{
						if (listG450Grade[i] == 0)
						{ continue; }
						else if (nMyway != 0)
						{ break; }

						for (int j=0; j<i-2; ++j)
						{
							if (listG150Grade[j] == listG450Grade[i])
							{
								nMyway = listG150Grade[j];
								break;
							}
						}
					}
				}

				// 그룹으로 표시
				if (nMyway == 0)
				{
					int[] parameter = new int[3]; int[] next = new int[1];
					GetRaceGroup(true, ref parameter, ref next);

					// one
					if (parameter[1] == 0)
					{ SetEvent(SOUND_EVENT.G_150, new int[]{parameter[0], next[0]}, string.Empty, 2); }
					// two
					else if (parameter[2] == 0)
					{ SetEvent(SOUND_EVENT.G_150, new int[]{parameter[0], parameter[1], next[0]}, string.Empty, 3); }
					// three
					else
					{ SetEvent(SOUND_EVENT.G_150, new int[]{parameter[0], parameter[1], parameter[2], next[0]}, string.Empty, 4); }
				}
				else
				{ SetEvent(SOUND_EVENT.G_150, new int[]{nMyway}, string.Empty, 5); }
			}
		}
		else
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns false once the leader has finished, which lets PlayNextEvent move on to EndRace.
	/// Index 1 uses index 2 when more than 180 remain, else index 1. Index 3 names the leader while
	/// more than 50 remain. Index 7 needs more than 20 remaining; index 8 needs more than 60
	/// remaining and four or more runners. Otherwise, with more than 10 left, index 10 is used when
	/// eventCount[10] is 0, 3, 6 and so on, else index 9.
	/// </summary>
	public bool EventG0(int nextIndex)
	{
		Horse horse1 = raceBorder.GetHorseByGrade(1);
		if (horse1.GameEnd)
		{ return false; }

		if (nextIndex == 1)
		{
			if (180f < horse1.RemainLength)	SetEvent(SOUND_EVENT.G_0, null, string.Empty, 2);
			else							SetEvent(SOUND_EVENT.G_0, null, string.Empty, 1);
		}
		// 아슬아슬한 경주
		else if (nextIndex == 3 && 50f < horse1.RemainLength)
		{ SetEvent(SOUND_EVENT.G_0, new int[]{horse1.ID}, string.Empty, 3); }
		// 2등과의 마지막 비교
		else if (nextIndex == 3 || nextIndex == 4)
		{ 
			Horse horse2 = raceBorder.GetHorseByGrade(2);
			if (horse2 != null)
			{
				// The margin is the second horse's RemainLength minus the leader's: under 0.72
				// picks index 4, under 3.6 picks index 5, anything wider picks index 6.
				float runDis = horse2.RemainLength - horse1.RemainLength;
				if (runDis < 0.72f)					SetEvent(SOUND_EVENT.G_0, null, string.Empty, 4);
				else if (runDis < 3.6000001f)		SetEvent(SOUND_EVENT.G_0, null, string.Empty, 5);
				else								SetEvent(SOUND_EVENT.G_0, null, string.Empty, 6);
			}
			else
			{ SetEvent(SOUND_EVENT.G_0, null, string.Empty, 6); }
		}
		// 선두가 역전
		else if (nextIndex == 7 && 20f < horse1.RemainLength)
		{ SetEvent(SOUND_EVENT.G_0, new int[]{horse1.ID}, string.Empty, 7); }
		// 선두가 하나
		else if (nextIndex == 8 && 60f < horse1.RemainLength && 4 <= Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount)
		{ 
			int[] parameter = new int[3];
			GetRaceGrade(ref parameter);
			SetEvent(SOUND_EVENT.G_0, new int[]{parameter[0], parameter[1], parameter[2]}, string.Empty, 8);
		}
		// 선두와 3번째의 거리 차이
		else if (10f < horse1.RemainLength && (eventCount[10]%3) == 0)
		{ SetEvent(SOUND_EVENT.G_0, new int[]{horse1.ID}, string.Empty, 10); }
		else
		{ SetEvent(SOUND_EVENT.G_0, new int[]{horse1.ID}, string.Empty, 9); }

		return true;
	}

	/// <summary>
	/// Index 1 names the winner. Index 2 compares the finishing records of first and second: a
	/// missing or unfinished second, or a gap over 0.5, gives index 2; a gap under 0.1 gives index
	/// 3; anything between gives index 4, naming both horses. Index 5 is plain. Any other index
	/// starts nothing but still returns true.
	/// </summary>
	public bool EventEndRace(int nextIndex)
	{
		Horse horse1 = raceBorder.GetHorseByGrade(1);
		if (nextIndex == 1)
		{ SetEvent(SOUND_EVENT.EndRace, new int[]{horse1.ID}, string.Empty, nextIndex); }
		else if (nextIndex == 2)
		{ 
			Horse horse2 = raceBorder.GetHorseByGrade(2);
			if (horse2 == null)
			{ SetEvent(SOUND_EVENT.EndRace, null, string.Empty, 2); }
			else if (horse2.GameEnd == false)
			{ SetEvent(SOUND_EVENT.EndRace, null, string.Empty, 2); }
			else if (0.5f < (horse2.record - horse1.record))
			{ SetEvent(SOUND_EVENT.EndRace, null, string.Empty, 2); }
			else if (0.1f > (horse2.record - horse1.record))
			{ SetEvent(SOUND_EVENT.EndRace, null, string.Empty, 3); }	// 아슬아슬한 승부
			else
			{ SetEvent(SOUND_EVENT.EndRace, new int[]{horse1.ID, horse2.ID}, string.Empty, 4); }	// 1 vs 2
		}
		else if (nextIndex == 5)
		{ SetEvent(SOUND_EVENT.EndRace, null, string.Empty, nextIndex); }

		return true;
	}

	// 선두순
	void GetRaceGrade( ref int[] listID)
	{
		// Fills listID with horse IDs in current grade order, one per slot, leaving 0 where the
		// horse slot is null. The caller's array length decides how many places are read, so new
		// int[3] yields the top three.
		for (int i=0; i<listID.Length; ++i)
		{ 
			listID[i] = 0;
			// Slots at or past listGrade.size stay 0.
			if (raceBorder.listGrade.size <= i)
			{ continue; }
			Horse horse1 = raceBorder.horses[ raceBorder.listGrade[i] ];
			if (horse1 == null)
			{ continue; }
			listID[i] = horse1.ID;
		}
	}

	// head : 선두, lead : 선두 그룹, next : 중간 그룹
	void GetRaceGroup(bool head, ref int[] listLead, ref int[] listNext)
	{
		// Splits the field into a leading group and the group just behind it, reading grade order
		// from the front when head is true and from the back otherwise. Both arrays are zeroed
		// first, then filled with horse array indexes plus one rather than Horse.ID. Their lengths
		// cap the group sizes, and unused slots stay 0.
		for (int i=0; i<listLead.Length; ++i)
		{ listLead[i] = 0; }
		for (int i=0; i<listNext.Length; ++i)
		{ listNext[i] = 0; }

		// 선두 그룹 판별
		float maxDistance = 0f;
		int leadSize = 0; int nextSize = 0;
		int maxCount = 0;

		// Compares adjacent pairs in grade order. The first gap over 4.8 ends the group at once;
		// otherwise the widest gap over 1.2 marks the boundary. With no gap over 1.2, leadSize
		// stays 0 and the lead list stays empty. Example with head true, a lead length of 3 and
		// MoveLength 100, 99.5, 97, 96.8: the gaps are 0.5, 2.5 and 0.2, giving leadSize 2.
		for (int i=0; i<raceBorder.listGrade.size-1 && i<listLead.Length; ++i)
		{
			if (raceBorder.listGrade.size < i)
			{ break; }
			// 우승자와의 등수를 비교
			Horse horse1 = null;
			Horse horse2 = null;
			if (head)
			{ 
				horse1 = raceBorder.horses[ raceBorder.listGrade[i] ];
				horse2 = raceBorder.horses[ raceBorder.listGrade[i+1] ];
			}
			else
			{ 
				horse1 = raceBorder.horses[ raceBorder.listGrade[raceBorder.listGrade.size-i-1] ];
				horse2 = raceBorder.horses[ raceBorder.listGrade[raceBorder.listGrade.size-i-2] ];
			}
			
			if (horse1 == null || horse2 == null)
			{ continue; }
			float dis = Mathf.Abs(horse1.baseCenterPoint.MoveLength - horse2.baseCenterPoint.MoveLength);

			// 한 마신 이상의 차이
			if (4.8f < dis)
			{
				leadSize = i+1; 
				break; 				
			}
			else if (1.2f < dis && maxDistance < dis)
			{
				maxDistance = dis;
				leadSize = i+1;
			}
		}

		nextSize = leadSize;
		for(int i=0; i<nextSize; ++i)
		{ 
			if (head)
			{ listLead[i] = raceBorder.listGrade[i]+1; }
			else
			{ listLead[i] = raceBorder.listGrade[raceBorder.listGrade.size-i-1]+1; }
		}

		// 선두 그룹이 정해졌을 경우 그 이후부터
		maxDistance = 0f;
		// Scans the pairs after the lead group, at most listNext.Length of them. A pair is counted
		// unless its gap is more than 0.4 below the widest gap seen so far, and a null second
		// horse is counted too. Continuing the example with a next length of 1, the 0.2 gap is
		// counted, so listNext gets the third horse. The filled slots are simply the next maxCount
		// places in order.
		for (int i=nextSize; i<raceBorder.listGrade.size-1 && i<nextSize+listNext.Length; ++i)
		{
			if (raceBorder.listGrade.size < i)
			{ break; }

			Horse _horse1 = null;
			Horse _horse2 = null;
			if (head)
			{ 
				_horse1 = raceBorder.horses[ raceBorder.listGrade[i] ];
				_horse2 = raceBorder.horses[ raceBorder.listGrade[i+1] ];
			}
			else
			{ 
				_horse1 = raceBorder.horses[ raceBorder.listGrade[raceBorder.listGrade.size-i-1] ];
				_horse2 = raceBorder.horses[ raceBorder.listGrade[raceBorder.listGrade.size-i-2] ];
			}
			// 우승자와의 등수를 비교
			if (_horse1 == null)
			{ continue; }
			else if (_horse2 == null)
			{ maxCount++; continue; }
			float _dis = Mathf.Abs(_horse1.baseCenterPoint.MoveLength - _horse2.baseCenterPoint.MoveLength);

			// 표시 안함
			if ((_dis+0.4f) < maxDistance)
			{ continue; }

			if (maxDistance < _dis)
			{ maxDistance = _dis; }
			maxCount++;
		}

		for (int i=0; i<maxCount; ++i)
		{ 
			if (head)
			{ listNext[i] = raceBorder.listGrade[i+nextSize]+1; }
			else
			{ listNext[i] = raceBorder.listGrade[raceBorder.listGrade.size-i-1-nextSize]+1; }
		}
	}

	// 말 ID 분리 저장
	void GetDirGroup(ref int[] listInside, ref int[] listOutside)
	{
		// Takes the leading horses in grade order, as many as both arrays hold together, and sorts
		// them by TrackOffset ascending. listInside gets the lowest-offset IDs and listOutside the
		// next ones. Example: with lengths 2 and 2 and the top four at offsets 3, 1, 4 and 2,
		// inside gets the horses at 1 and 2, outside those at 3 and 4. Null horses are skipped,
		// leaving trailing slots 0.
		for (int i=0; i<listInside.Length; ++i)
		{ listInside[i] = 0; }
		for (int i=0; i<listOutside.Length; ++i)
		{ listOutside[i] = 0; }

		List<Horse> listHorse = new List<Horse>();
		for (int i=0; i<(listInside.Length + listOutside.Length); ++i)
		{ 
			if (raceBorder.listGrade.size < i)
			{ break; }
			Horse horse1 = raceBorder.horses[ raceBorder.listGrade[i] ];
			if (horse1 == null)
			{ continue; }
			listHorse.Add(horse1);
		}

		// List.Sort is not stable, so horses with equal TrackOffset may come out in either order.
		listHorse.Sort(OnOffset);
		for (int i=0; i<listInside.Length; ++i)
		{
			if (i < listHorse.Count)
			{ listInside[i] = listHorse[i].ID; }
		}
		for (int i=0; i<listOutside.Length; ++i)
		{
			if ((listInside.Length+i) < listHorse.Count)
			{ listOutside[i] = listHorse[listInside.Length+i].ID; }
		}
	}

	// 오프셋 정렬
	int OnOffset(Horse horse1, Horse horse2)
	{
		// Sorts ascending by TrackOffset: returns negative when the first horse has the smaller
		// offset, positive when it has the larger one, and 0 when they are equal.
		if (horse1.TrackOffset < horse2.TrackOffset)
		{ return -1; }
		else if (horse2.TrackOffset < horse1.TrackOffset)
		{ return 1; }
		else
		{ return 0; }
	}	
}
