/*
 * Lays out the betting side menu for the current scene each time it is enabled, and moves its
 * panel out of view while the shop is opened.
 */
using UnityEngine;

public class BetSideMenu : MonoBehaviour
{
	[SerializeField] protected Transform _tranformObject = null;
	[SerializeField] protected UISprite _spriteBlackBG = null;
	[SerializeField] private GameObject objShop;
	[SerializeField] private GameObject objBetTimer;

	void OnEnable()
	{
		// In the horse collection scene the timer is hidden and the shop button sits lower. On the
		// race track a non-null RaceBorder hides both; otherwise the timer shows and the shop
		// button goes back up to y 64.
		if( MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.HorseCollectionScene )
		{
			//Timer 숨기기
			objBetTimer.SetActive( false );
			
			//상점버튼 콜렉션 위치로
			objShop.SetActive( true );
			objShop.transform.localPosition = new Vector3 (547, -248, 0);
		}
		else
		{
			//경주씬
			if( MonoSingleton<Global>.Inst.RaceInfo.RaceBorder != null )
			{
				//경마종료
				//Timer숨기기
				objBetTimer.SetActive( false );
				//상점버튼도 숨기기
				objShop.SetActive( false );
			}
			else
			{
				objBetTimer.SetActive( true );
				
				objShop.SetActive( true );
				//상점버튼 원래 위치로
				objShop.transform.localPosition = new Vector3 (547, 64, 0);
			}
		}
	}

	public void OnClickShop()
	{
		if( _tranformObject != null )
			ShowShop( true );

		MonoSingleton<Global>.Inst.GoToShop( SHOPTYPE.Main );
	}

	public void ShowShop( bool bShow )
	{
		if( bShow )
		{
			// Opening the shop slides this panel to x 3000, out of view, and hides the black
			// backdrop; passing false puts both back.
			this._tranformObject.transform.localPosition = new Vector3( 3000.0f, 0.0f, 0.0f );
			this._spriteBlackBG.gameObject.SetActive( false );
		}
		else
		{
			this._tranformObject.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
			this._spriteBlackBG.gameObject.SetActive( true );
		}
	}
} //BetSideMenu
