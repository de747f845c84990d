/*
 * Shows one popup at a time: either a prompt to draw from the collection or a notice that the
 * player is short, with the case chosen by SetType from a content panel and a button set. Create
 * builds it from the prefab and stores it in s_instance, and both the static Destroy and OnDestroy
 * clear that reference. Callers set the texts and counts and may then replace the public button
 * callbacks. Reset points every callback at Destroy, so by default every button closes the popup.
 * The click handlers only forward to those callbacks, but the exit button always closes.
 */
using UnityEngine;

namespace Collection
{
	public class ChallengePopup : PopupBase
	{
		public enum Type
		{
			CarrotDraw,
			GemDraw,
			NotEnoughCarrot,
			NotEnoughGem
		}
		
		public enum State
		{
			None,
			Open,
			Rare,
			Unique
		}
		
		public delegate void ButtonCallback();
		
		/// <summary>
		/// Reset sets each callback to the static Destroy. A caller that assigns its own handler
		/// replaces that closing behaviour, so the handler must close the popup itself when needed.
		/// </summary>
		public ButtonCallback m_OkBtnCallback;
		public ButtonCallback m_CancelBtnCallback;
		public ButtonCallback m_ShopBtnCallback;
		public ButtonCallback m_CarrotBtnCallback;
		public ButtonCallback m_GemBtnCallback;
		
		[SerializeField] private GameObject _goCarrotDrawContent;
		[SerializeField] private GameObject _goGemDrawContent;
		[SerializeField] private GameObject _goNotEnoughCarrotContent;
		[SerializeField] private GameObject _goNotEnoughGemContent;
		
		[SerializeField] private GameObject _goOkBtn;
		[SerializeField] private GameObject _goCancelBtn;
		[SerializeField] private GameObject _goShopBtn;
		[SerializeField] private GameObject _goCarrotBtn;
		[SerializeField] private GameObject _goGemBtn;
		
		[SerializeField] private UILabel _LabelCarrotBtnCount;
		[SerializeField] private UILabel _LabelGemBtnCount;
		
		[SerializeField] private UILabel _LabelTitle;
		[SerializeField] private UILabel _LabelContentCarrot;
		[SerializeField] private UILabel _LabelContentGem;
		
		/// <summary>
		/// Holds the one live popup. Destroy and OnDestroy both clear it, so Create can build a new
		/// one afterwards.
		/// </summary>
		protected static ChallengePopup s_instance = null;
		public static ChallengePopup Inst
		{
			get { return s_instance; }
		}
		
		public ChallengePopup()
		{
			Reset();
		}
		
		public static ChallengePopup Create()
		{
			// A second Create while a popup exists builds nothing new: it reports through CAssert
			// and returns the existing popup.
			if (null == s_instance)
			{
				s_instance = MibeRel.Instantiate_UIRoot<ChallengePopup>("Prefabs/Popups/ChallengePopup");
			}
			else
			{
				CAssert.Test(false);
			}
			return (s_instance);
		}
		
		public static void Destroy()
		{
			if (null != s_instance)
			{
				// Inside this static method, the one-argument call resolves to the engine's
				// Object.Destroy on the GameObject, not to this method.
				Destroy(s_instance.gameObject);
				s_instance = null;
			}
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			// Handles the object being destroyed some other way than through the static Destroy,
			// so Inst does not keep pointing at a destroyed popup. The check leaves a newer
			// instance untouched.
			if (this == s_instance)
			{
				s_instance = null;
			}
		}
		
		public void Reset()
		{
			m_OkBtnCallback = Destroy;
			m_CancelBtnCallback = Destroy;
			m_ShopBtnCallback = Destroy;
			m_CarrotBtnCallback = Destroy;
			m_GemBtnCallback = Destroy;
		}

		public void SetType(Type type, State state)
		{
			// Hides everything first, so calling SetType again leaves only the pieces for the new
			// type visible.
			HideAllContents();
			HideAllButtons();
			
			// State.None leaves the grade word empty. Open, Rare and Unique map to the localized
			// normal, rare and unique words, which fill {0} of the title and the draw texts.
			string strState = string.Empty;
			if (state == State.Open)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Normal");
			}
			else if (state == State.Rare)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Rare");
			}
			else if (state == State.Unique)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Unique");
			}
			_LabelTitle.text = string.Format(Global.Inst.GetLocalizationValue("Collection_Popup_ChallengePopup_Title"), strState);
			
			// The draw types show their content, their currency button and Cancel, and fill in
			// their text. NotEnoughCarrot shows only OK. NotEnoughGem shows Shop and Cancel and
			// keeps the prefab's own content text.
			if (type == Type.CarrotDraw)
			{
				_goCarrotDrawContent.SetActive(true);
				_goCarrotBtn.SetActive(true);
				_goCancelBtn.SetActive(true);
				
				_LabelContentCarrot.text = string.Format(Global.Inst.GetLocalizationValue("Collection_Popup_ChallengePopup_Content_CarrotDraw"), strState);
			}
			else if (type == Type.GemDraw)
			{
				_goGemDrawContent.SetActive(true);
				_goGemBtn.SetActive(true);
				_goCancelBtn.SetActive(true);
				
				_LabelContentGem.text = string.Format(Global.Inst.GetLocalizationValue("Collection_Popup_ChallengePopup_Content_GemDraw"), strState);
			}
			else if (type == Type.NotEnoughCarrot)
			{
				_goNotEnoughCarrotContent.SetActive(true);
				_goOkBtn.SetActive(true);
			}
			else if (type == Type.NotEnoughGem)
			{
				_goNotEnoughGemContent.SetActive(true);
				_goShopBtn.SetActive(true);
				_goCancelBtn.SetActive(true);
			}
		}
		
		/// <summary>
		/// Changes only the number on the carrot draw button; nothing here checks the player's
		/// balance.
		/// </summary>
		public void SetCarrotCount(int nCount)
		{
			_LabelCarrotBtnCount.text = nCount.ToString();
		}
		
		public void SetGemCount(int nCount)
		{
			_LabelGemBtnCount.text = nCount.ToString();
		}
		
		private void HideAllContents()
		{
			_goCarrotDrawContent.SetActive(false);
			_goGemDrawContent.SetActive(false);
			_goNotEnoughCarrotContent.SetActive(false);
			_goNotEnoughGemContent.SetActive(false);
		}
		
		private void HideAllButtons()
		{
			_goOkBtn.SetActive(false);
			_goCancelBtn.SetActive(false);
			_goShopBtn.SetActive(false);
			_goCarrotBtn.SetActive(false);
			_goGemBtn.SetActive(false);
		}
		
		public void OnOkBtnClicked()
		{
			if (m_OkBtnCallback != null)
				m_OkBtnCallback();
		}
		
		public void OnCancelBtnClicked()
		{
			if (m_CancelBtnCallback != null)
				m_CancelBtnCallback();
		}
		
		public void OnShopBtnClicked()
		{
			if (m_ShopBtnCallback != null)
				m_ShopBtnCallback();
		}
		
		public void OnCarrotBtnClicked()
		{
			if (m_CarrotBtnCallback != null)
				m_CarrotBtnCallback();
		}
		
		public void OnGemBtnClicked()
		{
			if (m_GemBtnCallback != null)
				m_GemBtnCallback();
		}
		
		/// <summary>
		/// Closes the popup directly and ignores every callback.
		/// </summary>
		public void OnExitBtnClicked()
		{
			Destroy();
		}
	}
}
