/*
 * Builds the seed shop from FarmGlobalData. SetData copies the first four rows of _nSeedBuyInfo
 * into slot data, and CreateSlot places one slot prefab per entry under objParent in a two-column
 * grid, then hands each slot its data.
 */
using UnityEngine;

/// <summary>
/// Plain holder for one shop slot's seed type, amount, bonus and gold price.
/// </summary>
public class CarrotFarmShopSlotData
{
    public ENUM_SEED_TYPE seedType;
    public int seedCount;
    public int seedBonus;
    public int gold;
}

public class CarrotFarmShop : MonoBehaviour
{
	public CarrotFarmShopSlot carrotFarmShopSlot;
	public GameObject objParent;
	public Vector2 slotPos;
	public Vector2 slotTerm;

    public void SetData()
    {
        CarrotFarmShopSlotData[] DatasSlots = new CarrotFarmShopSlotData[4];
        for(int i = 0; i < 4; i++)
        {
            DatasSlots[i] = new CarrotFarmShopSlotData();
            DatasSlots[i].seedType = (ENUM_SEED_TYPE)Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 0];
            DatasSlots[i].seedCount = Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 1];
            // The bonus comes from column 3 and the gold price from column 2, not in field order.
            DatasSlots[i].seedBonus = Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 3];
            DatasSlots[i].gold = Singleton<FarmGlobalData>.Inst._nSeedBuyInfo[i, 2];
        }

        CreateSlot(DatasSlots);
    }

    void CreateSlot(CarrotFarmShopSlotData[] slots)
    {
        for(int i = 0; i < slots.Length; i++)
        {
            CarrotFarmShopSlot slot = Instantiate(carrotFarmShopSlot) as CarrotFarmShopSlot;
            Transform slotTrans = slot.transform;
            slotTrans.parent = objParent.transform;
            slotTrans.name = i.ToString();
            Vector3 vecPos = Vector3.zero;

            // Even indexes go to column 0 and odd ones to column 1, one slotTerm step apart, and
            // each pair starts a new row. Slot 3 lands at (slotTerm.x, slotTerm.y).
            vecPos.x = (i % 2) * slotTerm.x;
            vecPos.y = (i / 2) * slotTerm.y;
            slotTrans.localPosition = vecPos;
            slotTrans.localScale = Vector3.one;
            
            slot.Init(slots[i]);
        }
    }
}
