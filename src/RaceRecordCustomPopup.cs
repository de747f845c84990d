/*
 * A popup that chooses which race-record columns show, by editing GlobalData's _bCustomSelect
 * flags that RaceRecordCustomItem reads when it lays out rows. ClearBasicToggleAndUndoHist logs
 * each button change on a shared undo list, OnClickUndo reverts the newest one, and switching the
 * basic toggle on restores the _bBasicSelect defaults.
 */
using UnityEngine;

public class RaceRecordCustomPopup : MonoBehaviour
{
	[SerializeField]
	private UIToggle _toggleBasicSelect;

	[SerializeField]
	private GameObject _selectObject;

	[SerializeField]
	private CustomSelectBtn[] _customSelectBtn;

	public void OnEnable()
	{
		ShowCustomSelectButton();
		bool value = true;
		// The basic toggle starts on only when every flag matches its default. The loop runs over
		// _bBasicSelect, so _bCustomSelect must be at least that long.
		for (int i = 0; i < Singleton<GlobalData>.Inst._bBasicSelect.Length; i++)
		{
			if (Singleton<GlobalData>.Inst._bCustomSelect[i] != Singleton<GlobalData>.Inst._bBasicSelect[i])
			{
				value = false;
				break;
			}
		}
		_toggleBasicSelect.value = value;
		_selectObject.SetActive(value);
	}

	private void InitValue()
	{
		Singleton<GlobalData>.Inst._listUndoHist.Clear();
		for (int i = 0; i < Singleton<GlobalData>.Inst._bBasicSelect.Length; i++)
		{
			Singleton<GlobalData>.Inst._bCustomSelect[i] = Singleton<GlobalData>.Inst._bBasicSelect[i];
		}
	}

	public void OnValueChangeBasicSelect()
	{
		if (!_toggleBasicSelect.value)
		{
			return;
		}
		InitValue();
		ShowCustomSelectButton();
	}

	public void OnClickUndo()
	{
		if (Singleton<GlobalData>.Inst._listUndoHist.Count == 0)
		{
			return;
		}
		int index = Singleton<GlobalData>.Inst._listUndoHist.Count - 1;
		UNDO_HIST undoHist = Singleton<GlobalData>.Inst._listUndoHist[index];
		// Sets the button to the opposite of the logged value, which reverses that change, and
		// then drops the entry.
		_customSelectBtn[(int)undoHist.customSelectType].SetToggleValue(!undoHist.bShow);
		Singleton<GlobalData>.Inst._listUndoHist.RemoveAt(index);
	}

	public void ShowCustomSelectButton()
	{
		// Button i-1 drives flag i, so flag 0 has no button, which matches the hidden column 0 in
		// the row layout.
		for (int i = 1; i < Singleton<GlobalData>.Inst._bCustomSelect.Length; i++)
		{
			_customSelectBtn[i - 1].SetRecordCustomPopup(this);
			_customSelectBtn[i - 1].SetToggleValue(Singleton<GlobalData>.Inst._bCustomSelect[i]);
		}
	}

	public void ClearBasicToggleAndUndoHist(CustomSelectBtn btn)
	{
		_toggleBasicSelect.value = false;
		_selectObject.SetActive(value: false);
		for (int i = 0; i < _customSelectBtn.Length; i++)
		{
			if (_customSelectBtn[i] == btn)
			{
				UNDO_HIST undoHist = new UNDO_HIST();
				// The button's array index is stored as the undo type, and OnClickUndo uses it
				// again as an index into _customSelectBtn.
				undoHist.customSelectType = (RACEINFO_CUSTOMSELECT_TYPE_ORDER)i;
				undoHist.bShow = btn.GetToggleValue();
				Singleton<GlobalData>.Inst._listUndoHist.Add(undoHist);
				break;
			}
		}
	}

	public bool GetToggleValue(int idx)
	{
		return _customSelectBtn[idx].GetToggleValue();
	}
}
