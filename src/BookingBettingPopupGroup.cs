/*
 * Holds inspector-assigned references to two betting-related popups so other scripts can reach
 * them.
 */
using UnityEngine;

public class BookingBettingPopupGroup : MonoBehaviour
{
    public BookingBettingPopup      _bookingBettingPopup;
    public BettingCollectionListPopup  _bettingCollectionListPopup;
}
