/*
 * Gallery tab button whose NEW flag switches a whole GameObject on or off, not a sprite.
 */
using UnityEngine;

namespace Collection
{
    public class GalleryButton : TabButton
    {
        [SerializeField]
        private GameObject _goNew; // new 이미지

        private bool __bNew;
        public bool m_bNew
        {
            set
            {
                __bNew = value;
                _goNew.SetActive(value);
            }
            get
            {
                return __bNew;
            }
        }
    }
}
