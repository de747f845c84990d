/*
 * Base tutorial step. Play runs Init and then activates the object; End runs Clear, hides the
 * object, lifts the input block and reports to TutorialCollection.
 */
using UnityEngine;

namespace Collection
{
	public class Step : MonoBehaviour
	{
		public Step()
		{
		}
		
		public virtual void Play()
		{
			Init();
			this.gameObject.SetActive(true);
		}
		
		protected virtual void Init()
		{
		}
		
		protected virtual void Clear()
		{
		}
		
		public virtual void End()
		{
			Clear();
			this.gameObject.SetActive(false);
			
			TutorialCollection.Inst.m_InputBlocker.ClearBlock();
			TutorialCollection.Inst.OnStepEnd(this);
		}
		
		public virtual void OnButtonClicked()
		{
		}
		
		public virtual int GetState()
		{
			return 0;
		}
	}
}
