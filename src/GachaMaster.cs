/*
 * Turns a settings answer into lookup lists of spin buttons and rewards plus a history limit. It
 * loads and saves that answer as a master file and maps a three-position symbol result to a reward
 * type. SetMaster is the one place the lists are filled; LoadMaster feeds it the file contents,
 * and SaveMaster writes back the answer it kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaReward
{
    public int type;
    public long reward;
}

public class GachaButton
{
    public int index;
    public int spin;
    public float price;
    public int spinBonus;
}

/// <summary>
/// Cmd_HorseRace_SettingInfo_Ans 마스터 클레스.
/// Cmd_HorseRace_SettingInfo_Ans 에서 데이터를 사용할경우 직접 사용하도록 방지하기 위해 만듬.
/// </summary>
public class GachaMaster : Singleton<GachaMaster>
{
    public enum BUTTON
    {
        NONE = 0,
        A,
        B,
        C,
    }

    /// <summary>
    /// Values differ from SYMBOL after TROPHY because SEVEN2 takes 4 here, so FLAG is 5 in REWARD
    /// but 4 in SYMBOL. GetRewardType therefore maps each case by name rather than casting.
    /// </summary>
    public enum REWARD
    {
        SEVEN = 1,
        HORSE,
        TROPHY,
        SEVEN2,
        FLAG,
        CARROT,
        HOOF,
        BOOM,
    }

    public enum SYMBOL
    {
        SEVEN = 1,
        HORSE,
        TROPHY,
        FLAG,
        CARROT,
        HOOF,
    }

    public int m_maxHistory;
    public Cmd_HorseRace_SettingInfo_Ans m_ans;
    
    public List<GachaReward> m_rewardList = new List<GachaReward>();
    public List<GachaButton> m_buttonList = new List<GachaButton>();

    // 초기 생성자
    public GachaMaster()
	{
        // LoadMaster and SaveMaster use the file path set here.
        Dalberen.CreatePath(MibeRel.GetMasterPath());
        Defines.MasterPath_Gacha = MibeRel.GetMasterPath() + "/market.mst";
    }

    public bool IsAll(HorseRace_Gacha_SymbolInfo si, SYMBOL symbol)
    {
        if (((int)symbol) == si.n1stPos && ((int)symbol) == si.n2ndPos && ((int)symbol) == si.n3rdPos)
            return true;
        return false;
    }

    /// <summary>
    /// Three of a kind is tested first, so three sevens give SEVEN rather than SEVEN2. Otherwise
    /// exactly two sevens give SEVEN2 and anything else stays BOOM: positions 1,1,3 give SEVEN2,
    /// while 1,2,3 give BOOM.
    /// </summary>
    public REWARD GetRewardType(HorseRace_Gacha_SymbolInfo si)
    {
        REWARD reward = REWARD.BOOM;
        if (IsAll(si, SYMBOL.SEVEN))
            reward = REWARD.SEVEN;
        else if (IsAll(si, SYMBOL.HORSE))
            reward = REWARD.HORSE;
        else if (IsAll(si, SYMBOL.TROPHY))
            reward = REWARD.TROPHY;
        else if (IsAll(si, SYMBOL.FLAG))
            reward = REWARD.FLAG;
        else if (IsAll(si, SYMBOL.CARROT))
            reward = REWARD.CARROT;
        else if (IsAll(si, SYMBOL.HOOF))
            reward = REWARD.HOOF;
        else
        {
            int count = 0;
            if (si.n1stPos == (int)SYMBOL.SEVEN)
                ++count;
            if (si.n2ndPos == (int)SYMBOL.SEVEN)
                ++count;
            if (si.n3rdPos == (int)SYMBOL.SEVEN)
                ++count;
            if (count == 2)
                reward = REWARD.SEVEN2;
        }
        return reward;
    }
    
    public void _DebugPrint()
    {
        foreach (var reward in m_rewardList)
        {
        }
        foreach (var button in m_buttonList)
        {
        }
    }

    /// <summary>
    /// 파일에서 로드
    /// </summary>
    public void LoadMaster()
    {
        Cmd_HorseRace_SettingInfo_Ans ans = Dalberen.LoadMessageFromFile<Cmd_HorseRace_SettingInfo_Ans>(Defines.MasterPath_Gacha);
        if (ans != null)
        {
            SetMaster(ans);
        }
        else
        {
            // With no file answer, an empty answer with version 0 is kept and the button and
            // reward lists stay as they were.
            m_ans = new Cmd_HorseRace_SettingInfo_Ans();
            m_ans.MasterVerifyInfo.nVersion = 0;
        }
    }

    /// <summary>
    /// 파일에 저장
    /// </summary>
    public void SaveMaster()
    {
        // Writes only the answer kept by SetMaster or LoadMaster; if neither has set one, nothing
        // is written.
        if (m_ans != null)
        {
            Dalberen.SaveMessageToFile(m_ans, Defines.MasterPath_Gacha);
        }
        else
        {
        }
    }

    /// <summary>
    /// Cmd_HorseRace_SettingInfo_Ans 응답데이터를 이용해서 손쉽게 사용하도록 변환
    /// </summary>
    public void SetMaster(Cmd_HorseRace_SettingInfo_Ans ans)
    {
        // Clearing first stops repeated calls from piling up entries. m_maxHistory is not reset,
        // so it keeps its old value when no type 3 entry arrives. Types other than 1, 2 and 3 are
        // skipped.
        m_buttonList.Clear();
        m_rewardList.Clear();

        foreach (HorseRace_SettingInfo si in ans.vecSettingInfo)
        {
            if (si.nValueType == 1)
            {
                SetMasterButtons(si);
            }
            else if (si.nValueType == 2)
            {
                SetMasterRewards(si);
            }
            else if (si.nValueType == 3)
            {
                SetMasterMaxHistory(si);
            }
            else
            {
            }
        }

        m_ans = ans;
    }

    /// <summary>
    /// Linear scan returning the first button whose index equals the enum number (A is 1), or null.
    /// GetReward works the same way on reward type.
    /// </summary>
    public GachaButton GetButton(GachaMaster.BUTTON type)
    {
        foreach (var button in m_buttonList)
        {
            if ((int)type == button.index)
            {
                return button;
            }
        }
        return null;
    }

    public GachaReward GetReward(GachaMaster.REWARD type)
    {
        foreach (var reward in m_rewardList)
        {
            if ((int)type == reward.type)
            {
                return reward;
            }
        }
        return null;
    }

    public void SetMasterButtons(HorseRace_SettingInfo si)
    {
        for (int i = 0; i < si.vecSettingValueInfo.Count; ++i)
        {
            HorseRace_SettingValueInfo svi = si.vecSettingValueInfo[i];
            GachaButton button = new GachaButton();
            button.index = (int)svi.llSettingValue1;
            button.spin = (int)svi.llSettingValue2;
            // Price arrives in hundredths: 199 becomes 1.99.
            button.price = ((float)svi.llSettingValue3) / 100;
            button.spinBonus = (int)svi.llSettingValue4;
            m_buttonList.Add(button);
        }
    }

    public void SetMasterRewards(HorseRace_SettingInfo si)
    {
        for (int i = 0; i < si.vecSettingValueInfo.Count; ++i)
        {
            HorseRace_SettingValueInfo svi = si.vecSettingValueInfo[i];
            GachaReward reward = new GachaReward();
            reward.type = (int)svi.llSettingValue1;
            reward.reward = svi.llSettingValue2;
            m_rewardList.Add(reward);
        }
    }

    public void SetMasterMaxHistory(HorseRace_SettingInfo si)
    {
        // Each entry overwrites the limit, so the last one wins; an empty list leaves it
        // unchanged.
        for (int i = 0; i < si.vecSettingValueInfo.Count; ++i)
        {
            HorseRace_SettingValueInfo svi = si.vecSettingValueInfo[i];
            m_maxHistory = (int)svi.llSettingValue1;
        }
    }
}
