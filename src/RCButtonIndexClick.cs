/*
 * Forwards a click to functionName on target, passing Index; a null target or a missing receiver
 * is ignored.
 */
using UnityEngine;

public class RCButtonIndexClick : MonoBehaviour {

	public GameObject target;   // 回调的组件
    public string  functionName;                               // 回调的函数名
	public int Index;
	void OnIndexClick(){
		if(null != target)
            target.SendMessage(functionName, Index, SendMessageOptions.DontRequireReceiver);
	}
}
