/*
 * Shows one hidden-gallery card in one of three looks: Hidden (card back, no zoom button, no mark
 * effect), Unshown (card back with the mark effect) and Shown (card front with the zoom button).
 * Clicks on the card and on its zoom button are passed on, with the card's chapter number, to the
 * HiddenGalleryCardView found among its parents at Awake. SetCardImage only stores the sprite
 * names, and the state setter reads them when it runs, so SetCardImage has to come before SetState
 * for the right image to appear.
 */
using UnityEngine;

namespace Collection
{
    public class HiddenGalleryCard : ChapterCard
    {
        [SerializeField] private UISprite _SpriteZoom;
        [SerializeField] private GameObject _goMarkEffect;

        /// <summary>
        /// Starts as Hidden, but only the field is set here; the property setter does not run, so
        /// no visuals change until SetState is first called.
        /// </summary>
        private HiddenGalleryCard.State __State = State.Hidden;
        public enum State { Hidden, Unshown, Shown }

        private string _strCardImage;
        private string _strCardBackImage;

        private HiddenGalleryCardView _HiddenGalleryCardView;

        /// <summary>
        /// The setter writes the field first and then applies the visuals at once; any value
        /// outside the three enum members only updates the field.
        /// </summary>
        private HiddenGalleryCard.State _State
        {
            get { return __State; }
            set
            {
                __State = value;

                if (value == State.Hidden)
                {
                    _SpriteZoom.gameObject.SetActive(false);
                    _goMarkEffect.SetActive(false);
                    _SpriteCard.spriteName = _strCardBackImage;
                }
                else if (value == State.Unshown)
                {
                    _SpriteZoom.gameObject.SetActive(false);
                    _goMarkEffect.SetActive(true);
                    _SpriteCard.spriteName = _strCardBackImage;
                }
                else if (value == State.Shown)
                {
                    _SpriteZoom.gameObject.SetActive(true);
                    _goMarkEffect.SetActive(false);
                    _SpriteCard.spriteName = _strCardImage;
                }
            }
        }

        private void Awake()
        {
            // Searches this object and then its parents; if none has the view, the field stays
            // null and both click handlers log an error and do nothing.
            _HiddenGalleryCardView = transform.GetComponentInParent<HiddenGalleryCardView>();
        }

        public void OnCardClicked()
        {
            if (_HiddenGalleryCardView == null)
            {
                Debug.LogError("_HiddenGalleryCardView is null!");
                return;
            }

            _HiddenGalleryCardView.OnHiddenGalleryCardClicked(_nChapter);
        }

        public void OnZoomBtnClicked()
        {
            if (_HiddenGalleryCardView == null)
            {
                Debug.LogError("_HiddenGalleryCardView is null!");
                return;
            }

            _HiddenGalleryCardView.OnHiddenGalleryZoomBtnClicked(_nChapter);
        }

        public void SetState(State state)
        {
            _State = state;
        }

        /// <summary>
        /// Nothing on screen changes here; call SetState afterwards to show the new names.
        /// </summary>
        public void SetCardImage(string strCardImage, string strCardBackImage)
        {
            _strCardImage = strCardImage;
            _strCardBackImage = strCardBackImage;
        }
    }
}
