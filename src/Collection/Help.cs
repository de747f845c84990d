/*
 * Switches help pages so only one content object is active at a time, and fills the last-chapter
 * title with the chapter count 5.
 */
using UnityEngine;

namespace Collection
{
    public class Help : MonoBehaviour
    {
        [SerializeField]
        private UIScrollView _ScrollView;

        public UILabel _labelLastChapter;

        private GameObject _goLastContent;

        private void Start()
        {
            _labelLastChapter.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Help_Chapter_Content3_Title"), 5);
        }

        public void OnHelpTabChanged(bool bToggled, GameObject goContentToOpen)
        {
            // Untoggle events are ignored, so only the newly toggled tab acts.
            if (bToggled == false)
            {
                return;
            }
            if (goContentToOpen == null)
            {
                Debug.LogError("goContentToOpen is null!");
                return;
            }
            // The first page opened is simply activated. Later switches deactivate the previous
            // page, and reopening the same page changes nothing, not even the scroll position.
            if (_goLastContent == null)
            {
                goContentToOpen.SetActive(true);
                _goLastContent = goContentToOpen;
                ResetScrollViewPosition();
            }
            else if (goContentToOpen != _goLastContent)
            {
                _goLastContent.SetActive(false);
                goContentToOpen.SetActive(true);
                _goLastContent = goContentToOpen;
                ResetScrollViewPosition();
            }
        }

        private void ResetScrollViewPosition()
        {
            // Runs after each page change, so the new page starts from the scroll view's reset
            // position.
            _ScrollView.ResetPosition();
        }
    }
}
