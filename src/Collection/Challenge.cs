/*
 * Holds the challenge panel's labels and passes its carrot and gem button clicks to whatever
 * handlers the owner assigned. It also shows a rookie-mission indicator under one of two parents
 * when the current indicator for the horse collection scene matches one of its names. It rebuilds
 * that indicator on every rookie-mission update between Start and OnDestroy.
 */
using UnityEngine;

namespace Collection
{
	public class Challenge : MonoBehaviour
	{//Element of Collection(도전하기)

		public delegate void OnClickedBtn();

		/// <summary>
		/// These handlers are assigned by the owner. A click with no handler assigned does nothing.
		/// </summary>
		public OnClickedBtn		m_OnCarrotBtnClicked;
		public OnClickedBtn		m_OnGemBtnClicked;

		[SerializeField]
		private UILabel			_LabelMissionCnt;
		[SerializeField]
		private UILabel			_LabelAchieveCnt;
		[SerializeField]
		private UILabel			_LabelCarrotCnt;
		[SerializeField]
		private UILabel			_LabelGemCnt;
		[SerializeField]
		private UILabel			_LabelMissionContent;
		[SerializeField]
		private UILabel			_LabelMissionTitle;
		[SerializeField]
		private UILabel			_LabelMissionInstant;

		[SerializeField]
		GameObject				objRookieIndicator   = null;
		[SerializeField]
		GameObject[]			objRookieIndicatorParents = null; 
		GameObject				objShowRookieIndicator = null;
		string[]				strRookieIndicaotrName = {"collectioncarrot",   // 별저장소
															"collectionbookbetting"  // 경주 예약하기
														 };

		void Start()
		{
			if(Global.GetInstance() == null)
				return;
			
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);

			UpdateRookieMission();
		}

		void OnDestroy()
		{
			if(Global.GetInstance() == null)
				return;

			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
		}

		public void SetMissionCnt(int nCount)
		{
			_LabelMissionCnt.text = nCount.ToString();
		}

		public void SetAchieveCnt(int nCount)
		{
			_LabelAchieveCnt.text = nCount.ToString();
		}

		public void SetCarrotCnt(int nCount)
		{
			_LabelCarrotCnt.text = nCount.ToString();
		}

		public void SetGemCnt(int nCount)
		{
			_LabelGemCnt.text = nCount.ToString();
		}

		public void SetMissionContent(string strContent)
		{
			_LabelMissionContent.text = strContent;
		}

		public void SetMissionTitle(string strTitle)
		{
			_LabelMissionTitle.text = strTitle;
		}

		public void SetMissionInstant(string strInstant)
		{
			_LabelMissionInstant.text = strInstant;
		}

		public void OnCarrotBtnClicked()
		{
			if(m_OnCarrotBtnClicked != null)
			{
				m_OnCarrotBtnClicked();
			}
		}
		public void OnGemBtnClicked()
		{
			if(m_OnGemBtnClicked != null)
			{
				m_OnGemBtnClicked();
			}
		}

		void UpdateRookieMission()
		{
			SetRookieMissionIndicator();
		}

		public void SetRookieMissionIndicator()
		{
			if(null != objShowRookieIndicator)
			{
				Destroy(objShowRookieIndicator);
				objShowRookieIndicator = null;
			}

			Indicator rookieIndi = Singleton<RookieMissionManager>.Inst.GetIndicator(SCENE.HorseCollectionScene);

			// Only the first matching name creates an indicator, so at most one is shown. Any
			// existing indicator was already destroyed above, before the search.
			for(int i = 0; i < strRookieIndicaotrName.Length; ++i)
			{
				if(rookieIndi.strName.Equals(strRookieIndicaotrName[i]))
				{
					objShowRookieIndicator = Instantiate(objRookieIndicator) as GameObject;
					objShowRookieIndicator.transform.parent = objRookieIndicatorParents[i].transform;
					objShowRookieIndicator.transform.localPosition = rookieIndi.veclocal;
					objShowRookieIndicator.transform.localScale = rookieIndi.vecScale;
					break;
				}
			}
		}
	}
}
