using UnityEngine;

/// <summary>
/// Holds the labels MyBettingInfo fills for each bet; it has no behaviour of its own.
/// </summary>
public class ItemBettingResult : MonoBehaviour
{
    public UILabel _labelTicketCount;
    public UILabel _labelBettingType;
    
    void Start()
    {
    
    }
    
    void Update()
    {
    
    }
}
