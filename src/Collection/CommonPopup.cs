/*
 * Generic single-instance message popup with one or two buttons and a plain or bold title. SetType
 * must run before SetTitle, because it lays out the buttons and chooses which title label
 * _LabelTitle refers to. Button clicks forward to two public callbacks, which Reset points at
 * Destroy. Reset also runs in OnDisable, so custom callbacks have to be assigned again each time
 * the popup is shown.
 */
using UnityEngine;

namespace Collection
{
	public class CommonPopup : PopupBase
	{
		public enum Type
		{
			OneButton,
			TwoButton
		}
		
		public delegate void ButtonCallback();
		
		public ButtonCallback m_Button_1_Callback;
		public ButtonCallback m_Button_2_Callback;
		
		/// <summary>
		/// Local positions for the buttons, all at y -185: a single button sits centred at x 0, and
		/// two buttons sit 129 units to either side.
		/// </summary>
		private readonly Vector3 VEC3_BUTTON_LEFT_POSITION = new Vector3(-129f, -185f, 0f);
		private readonly Vector3 VEC3_BUTTON_CENTER_POSITION = new Vector3(0f, -185f, 0f);
		private readonly Vector3 VEC3_BUTTON_RIGHT_POSITION = new Vector3(129f, -185f, 0f);
		
		[SerializeField] private GameObject _goButton_1;
		[SerializeField] private GameObject _goButton_2;
		
		[SerializeField] private UILabel _LabelTitleNormal;
		[SerializeField] private UILabel _LabelTitleBold;
		[SerializeField] private UILabel _LabelContent;
		[SerializeField] private UILabel _LabelButton_1;
		[SerializeField] private UILabel _LabelButton_2;
		
		/// <summary>
		/// Set only by SetType, so it stays null until SetType has been called.
		/// </summary>
		private UILabel _LabelTitle;
		
		protected static CommonPopup s_instance = null;
		public static CommonPopup Inst
		{
			get { return s_instance; }
		}
		
		public CommonPopup()
		{
			Reset();
		}
		
		public static CommonPopup Create()
		{
			if (null == s_instance)
			{
				s_instance = MibeRel.Instantiate_UIRoot<CommonPopup>("Prefabs/Popups/CommonPopup");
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
				Destroy(s_instance.gameObject);
				s_instance = null;
			}
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			if (this == s_instance)
			{
				s_instance = null;
			}
		}
		
		public void Reset()
		{
			m_Button_1_Callback = Destroy;
			m_Button_2_Callback = Destroy;
		}

		public void SetType(Type type, bool bTitleBold = false)
		{
			// A type outside these two values leaves button visibility and positions as they were.
			if (type == Type.OneButton)
			{
				_goButton_1.SetActive(true);
				_goButton_2.SetActive(false);
				
				_goButton_1.transform.localPosition = VEC3_BUTTON_CENTER_POSITION;
			}
			else if (type == Type.TwoButton)
			{
				_goButton_1.SetActive(true);
				_goButton_2.SetActive(true);
				
				_goButton_1.transform.localPosition = VEC3_BUTTON_LEFT_POSITION;
				_goButton_2.transform.localPosition = VEC3_BUTTON_RIGHT_POSITION;
			}
		
			// Only the chosen title label is active, and later SetTitle calls write into that
			// label.
			if (bTitleBold == true)
			{
				_LabelTitleBold.gameObject.SetActive(true);
				_LabelTitleNormal.gameObject.SetActive(false);
				_LabelTitle = _LabelTitleBold;
			}
			else
			{
				_LabelTitleBold.gameObject.SetActive(false);
				_LabelTitleNormal.gameObject.SetActive(true);
				_LabelTitle = _LabelTitleNormal;
			}
		}
		
		public void SetTitle(string strTitle)
		{
			_LabelTitle.text = strTitle;
		}
		
		public void SetContent(string strContent)
		{
			_LabelContent.text = strContent;
		}
		
		/// <summary>
		/// With no second text given, button 2's label is cleared, even if the popup shows two
		/// buttons.
		/// </summary>
		public void SetButtonText(string strBtn1Text, string strBtn2Text = "")
		{
			_LabelButton_1.text = strBtn1Text;
			_LabelButton_2.text = strBtn2Text;
		}
		
		public void OnButton_1_Clicked()
		{
			if (m_Button_1_Callback != null)
				m_Button_1_Callback();
		}
		
		public void OnButton_2_Clicked()
		{
			if (m_Button_2_Callback != null)
				m_Button_2_Callback();
		}
		
		/// <summary>
		/// Restores the closing defaults whenever the popup is disabled, dropping any callbacks the
		/// caller assigned.
		/// </summary>
		protected override void OnDisable()
		{
			Reset();
		}
	}
}
