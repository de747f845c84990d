/*
 * Runs one gate of a gate gacha as a small state machine. SetState records the previous state,
 * reports the change through m_OnStateStart and starts the coroutine for the new state. ShowReward
 * reads a four-slot parameter array, plays one of three reveal paths and then moves the gate to
 * Idle. Clicks are passed up to GateGacha, which decides what happens next. Reset restores every
 * visual, blocks touch and returns the gate to None.
 */
using System.Collections;
using UnityEngine;

namespace Collection
{
    public class Gate : MonoBehaviour
    {
        [SerializeField]
        private GateGacha _GateGacha;
        [SerializeField]
        private UIWidget _WidgetTouchArea;
        [SerializeField]
        private GateGachaReward _Reward;
        [SerializeField]private GameObject[] _arrGateObject; [SerializeField]private GameObject _goWaitForGacha;
        [SerializeField]private GameObject _goShowRewardGold; [SerializeField]private GameObject _goShowRewardHorseCard;
        [SerializeField]private GameObject _goFlickeringHorseCard; [SerializeField]private GameObject _goFlickeringGold;

        [SerializeField]
        private Animation _AniOpenDoor;

        [SerializeField]
        private UISprite _spriteNumber;

        [SerializeField]
        private UISprite _SpriteQuestionMark;
        
        /// <summary>
        /// Set by code before Start, because Start builds the number sprite from it. It is also
        /// passed to every state callback.
        /// </summary>
        [HideInInspector]
        public int m_nIndex;

        [HideInInspector]
        public bool m_bClicked;

        [HideInInspector]
        public GateGacha.GachaReward m_Reward;

        [HideInInspector]
        public long m_llRewardCount;

        [HideInInspector]
        private bool m_bShowCount;

        /// <summary>
        /// Called with this gate's index and the new state on every real state change. It must be
        /// assigned before the first change, because invoking a null delegate throws.
        /// </summary>
        [HideInInspector]
        public GateGacha.StateStartDelegate m_OnStateStart;

        /// <summary>
        /// Read by RewardUnShown and RewardFlickering to decide whether to wait for the waiting
        /// animation to end.
        /// </summary>
        private GateGacha.State _PreState;

        private GateGacha.State _State;

        #region Init

        private void Start()
        {
            // For example, index 3 gives "skin_gate_num3".
            _spriteNumber.spriteName = string.Format( "skin_gate_num{0}", m_nIndex );
        }

        #endregion

        public void SetState( GateGacha.State state, object[] param = null )
        {
            // Asking for the current state again does nothing, so no second coroutine starts and
            // the callback does not fire twice.
            if ( _State == state )
            {
                return;
            }

            _PreState = _State;
            _State = state;
            m_OnStateStart( m_nIndex, state );

            // Any other state, such as None, starts no coroutine.
            if ( state == GateGacha.State.WaitForGacha )
                StartCoroutine( WaitForGacha( param ) );
            else if ( state == GateGacha.State.WaitForServerResponse )
                StartCoroutine( WaitForServerResponse( param ) );
            else if ( state == GateGacha.State.ShowReward )
                StartCoroutine( ShowReward( param ) );
            else if ( state == GateGacha.State.Idle )
                StartCoroutine( Idle( param ) );
        }

        public GateGacha.State GetState()
        {
            return _State;
        }

        /// <summary>
        /// 가챠하기 기다림
        /// </summary>
        /// <returns></returns>
        private IEnumerator WaitForGacha( object[] param = null )
        {
            BlockTouch();

            ResetUI();

            _goWaitForGacha.SetActive( true );

            // Touch stays blocked for 0.2 s after the waiting visual appears, and only then opens.
            yield return new WaitForSeconds( 0.2f );

            UnBlockTouch();
        }

        /// <summary>
        /// 서버 응답 기다림
        /// </summary>
        /// <returns></returns>
        private IEnumerator WaitForServerResponse( object[] param = null )
        {
            BlockTouch();

            yield break;
        }

        private IEnumerator ShowReward( object[] param = null )
        {
            BlockTouch();

            // Expected layout is [0] GachaReward, [1] long count, [2] bool show-count flag, [3]
            // RewardEffect. Unboxing needs the exact types, so an int in slot 1 throws
            // InvalidCastException.
            var rewardEffect = (GateGacha.RewardEffect)param[3];
            if ( rewardEffect == GateGacha.RewardEffect.Shown )
            {
                yield return StartCoroutine( RewardShown( param ) );
            }
            else if ( rewardEffect == GateGacha.RewardEffect.UnShown )
            {
                yield return StartCoroutine( RewardUnShown( param ) );
            }
            else if ( rewardEffect == GateGacha.RewardEffect.Flickering )
            {
                yield return StartCoroutine( RewardFlickering( param ) );
            }

            // Idle keeps touch blocked. RewardShown returns right after starting the door
            // animation, so Idle follows without waiting for it to finish.
            SetState( GateGacha.State.Idle );
        }

        private IEnumerator RewardShown( object[] param = null )
        {
            ResetUI();

            // Only the Shown path marks the gate as clicked and stores the reward values.
            m_bClicked = true;
            m_Reward = (GateGacha.GachaReward)param[ 0 ];
            m_llRewardCount = (long)param[ 1 ];
            m_bShowCount = (bool)param[ 2 ];

            _Reward.SetReward( m_Reward, m_llRewardCount, m_bShowCount );

            // Gold also shows and animates the reward widget. A horse card only turns on its own
            // object.
            if (m_Reward == GateGacha.GachaReward.Gold)
            {
                MonoSingleton<SoundManager>.Inst.PlayEffect(COLLECTION_EFFECT_LIST.GACHA_MONEY);
                _goShowRewardGold.SetActive( true );
                _Reward.Show();
                _Reward.PlayEffect( GateGachaReward.Effect.ShowRewardGold );
            }
            else if (m_Reward == GateGacha.GachaReward.HorseCard)
            {
                MonoSingleton<SoundManager>.Inst.PlayEffect(COLLECTION_EFFECT_LIST.GACHA_HORSE_CARD);
                _goShowRewardHorseCard.SetActive( true );
            }

            // Rewinding first makes the door animation play again from its start.
            _AniOpenDoor.Rewind();
            _AniOpenDoor.Play();
            yield break;
        }

        private IEnumerator RewardUnShown( object[] param = null )
        {
            var fPlayingTime = 0.0f;
            if ( _PreState == GateGacha.State.WaitForServerResponse )
            {
                foreach ( AnimationState state in _goWaitForGacha.GetComponentInChildren<Animation>() )
                {
                    // This is the time left in the clip's current loop. For example, length 1.0
                    // and time 2.3 give 2.3 % 1.0 = 0.3, so the wait is 0.7 s. Each state is
                    // waited on in turn, and fPlayingTime keeps only the last one.
                    fPlayingTime = state.length - state.time % state.length;
                    yield return new WaitForSeconds( fPlayingTime );
                }
            }

            _SpriteQuestionMark.gameObject.SetActive( true );

            // For one frame, the question mark and the waiting visual are both active before the
            // waiting visual is hidden.
            yield return null;

            _goWaitForGacha.SetActive( false );
        }

        private IEnumerator RewardFlickering( object[] param = null )
        {
            var fPlayingTime = 0f;

            if ( _PreState == GateGacha.State.WaitForServerResponse )
            {
                foreach ( AnimationState state in _goWaitForGacha.GetComponentInChildren<Animation>() )
                {
                    fPlayingTime = state.length - state.time % state.length;
                    yield return new WaitForSeconds( fPlayingTime );
                }
            }

            _SpriteQuestionMark.gameObject.SetActive( true );

            yield return null;

            _goWaitForGacha.SetActive( false );

            // Keeps the question mark on screen for at least 1.5 s in total. A wait of 0.7 s adds
            // 0.8 s more. A gate not coming from WaitForServerResponse has 0, so it waits the full
            // 1.5 s.
            if ( fPlayingTime < 1.5f )
                yield return new WaitForSeconds( 1.5f - fPlayingTime ); // 물음표 보는 시간

            Animation aniFlickering = null;
            var reward = (GateGacha.GachaReward)param[ 0 ];

            if ( reward == GateGacha.GachaReward.HorseCard )
            {
                _goFlickeringHorseCard.SetActive( true );
                aniFlickering = _goFlickeringHorseCard.GetComponent<Animation>();
            }
            else if ( reward == GateGacha.GachaReward.Gold )
            {
                _goFlickeringGold.SetActive( true );
                aniFlickering = _goFlickeringGold.GetComponent<Animation>();
            }

            // The flickering object is hidden only after its animation stops.
            yield return StartCoroutine( WaitUntilAnimationFinish( aniFlickering ) );
            aniFlickering.gameObject.SetActive( false ); // 연출 정리
        }

        private IEnumerator Idle( object[] param = null )
        {
            BlockTouch();

            yield break;
        }

        private IEnumerator WaitUntilAnimationFinish( Animation animation )
        {
            while ( true )
            {
                // Checked once per frame until the animation stops playing.
                if ( animation.isPlaying == false )
                    break; // 애니메이션 연출 끝나야 닫자
                else
                    yield return null;
            }
        }

        public void Reset()
        {
            ResetUI();
            BlockTouch();
            
            // Goes through SetState, so the callback fires unless the gate is already None.
            SetState( GateGacha.State.None );
            m_bClicked = false;
        }

        private void ResetUI()
        {
            // Every gate object goes back to scale 1 and alpha 1, and each one needs a UIWidget.
            foreach ( GameObject t in _arrGateObject )
            {
                t.transform.localScale = Vector3.one;
                t.GetComponent<UIWidget>().alpha = 1.0f;
            }
            
            _goWaitForGacha.SetActive(false);
            _goShowRewardGold.SetActive(false);
            _goShowRewardHorseCard.SetActive(false);
            _goFlickeringHorseCard.SetActive(false);
            _goFlickeringGold.SetActive(false);
            _SpriteQuestionMark.gameObject.SetActive( false );
            _Reward.Hide();
        }

        public void OnClicked()
        {
            _GateGacha.OnGateClicked( this );
        }

        /// <summary>
        /// Only WaitForGacha turns touch back on. Every other state entry and Reset leave it off.
        /// </summary>
        private void BlockTouch()
        {
            _WidgetTouchArea.enabled = false;
        }

        private void UnBlockTouch()
        {
            _WidgetTouchArea.enabled = true;
        }
    }
}
