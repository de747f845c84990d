/*
 * Holds at most one error box, created from a prefab under the UI root. Create reports an
 * assertion failure and returns the existing box when one is already present. Destroy and
 * OnDestroy both clear the static reference. The escape receiver is marked unremovable, and escape
 * does nothing.
 */
using UnityEngine;

public class ErrorMsgBox : MsgBox
{
    protected static ErrorMsgBox s_instance = null;
    public static ErrorMsgBox Inst
    {
        get { return s_instance; }
    }

    public static ErrorMsgBox Create()
    {
        if( null == s_instance ) {
            s_instance = MibeRel.Instantiate_UIRoot<ErrorMsgBox>( "Prefabs/Popups/ErrorMsgBox" );
        }
        else {
            CAssert.Test( false );
        }

        return s_instance;
    }

    public static void Destroy()
    {
        if( null != s_instance ) {
            Object.Destroy( s_instance.gameObject );
            s_instance = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Clears the reference only when this object is the registered box.
        if( this == s_instance ) {
            s_instance = null;
        }
    }

	protected override void Start()
	{
		base.Start();
		EscapeSignalReceiver escReceiver = GetComponent<EscapeSignalReceiver>();
		escReceiver.unremovable = true;
	}

	protected override void OnReceiveEscape()
	{
	}
}
