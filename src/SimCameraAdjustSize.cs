using UnityEngine;

/// <summary>
/// Adjust Size for Camera
/// </summary>
[RequireComponent( typeof(Camera) )]
public class SimCameraAdjustSize : SimAdjustSize
{
	/// <summary>
	/// Type of Camera View
	/// </summary>
	public enum VIEW_TYPE
	{
		/// <summary>
		/// Intro , in Paddock
		/// </summary>
		PaddockIntro = 0,
		/// <summary>
		/// view in Paddock
		/// </summary>
		Paddock,
		/// <summary>
		/// entire view of Game Simulator (Only In Race)
		/// </summary>
		Full,
		/// <summary>
		/// Instant Replay
		/// </summary>
		Replay,
		MAX
	};

	/// <summary>
	/// reference of current camera
	/// </summary>
	private Camera curCamera;

	/// <summary>
	/// Getting Current Camera (once getting camera, keep reference of it)
	/// </summary>
	private Camera CurCamera {
		get {
			if ( curCamera == null ) {
				curCamera = GetComponent<Camera>();
			}
			return curCamera;
		}
	}

	/// <summary>
	/// 기본 View 사이즈 변경
	/// </summary>
	public void OnChangeSize( VIEW_TYPE viewType ) {
		// Full and intro views cover the whole screen.
		if ( viewType == VIEW_TYPE.Full || viewType == VIEW_TYPE.PaddockIntro ) {
			CurCamera.rect = new Rect( 0f, 0f, 1f, 1f );
		} else if ( viewType == VIEW_TYPE.Paddock ) {
			BoxCollider2D bc2d = MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.cameraFrame;
			Transform tr = bc2d.transform;
			// The paddock camera is fitted to the UI frame by converting two corners, its origin
			// and origin plus the collider size, to screen pixels.
			Vector3 vec1 = MonoSingleton<Global>.Inst.RaceInfo.SimUI.SimUICamera.WorldToScreenPoint( tr.position );
			float x1 = vec1.x;
			float y1 = vec1.y;
			Vector3 offset = new Vector3( bc2d.size.x, bc2d.size.y, 0f );
			// The frame is moved for the second projection only and then put back, so its
			// placement stays the same.
			tr.localPosition += offset;
			Vector3 vec2 = MonoSingleton<Global>.Inst.RaceInfo.SimUI.SimUICamera.WorldToScreenPoint( tr.position );
			tr.localPosition -= offset;
			float width = vec2.x - vec1.x;
			float height = vec2.y - vec1.y;
			CurCamera.pixelRect = new Rect( x1, y1, width, height );
		} else if (viewType == VIEW_TYPE.Replay)
		{
			float LeftOFS 		= 0.0f;
			float TopOFS 		= 209.0f;
			float ImageWidth 	= 558.0f;
			float ImageHeight 	= 377.0f;
			float ResizeX 		= 14.0f;
			float ResizeTop 	= 18.0f;
			float ResizeBottom 	= 14.0f;

			int GUIWidth	= 1280;
			int GUIHeight	= 720;

			// Fits a 1280x720 layout to the screen; on wider screens the width is taken from the
			// height and the bars on each side are split evenly.
			float CalTTRate = (float) GUIWidth / (float) GUIHeight;
			float rw = Screen.width;
			float rh = Screen.height;
			float CalRate = rw / rh;
			float OutPutStep = 0.0f;

			if (CalTTRate < CalRate)
			{
				rw = rh * CalTTRate;
				OutPutStep = (Screen.width - rw) / 2.0f;
			}
			else
			{
				rh = rw / CalTTRate;
			}

			// Layout pixels scaled to the screen, e.g. at 1280 wide the left edge is 14 px plus
			// any side bar.
			float fLeft 	= (float) rw * (ResizeX + LeftOFS) / GUIWidth + OutPutStep;
			float fWidth 	= (float) rw * (ImageWidth - (ResizeX * 2.0f)) / GUIWidth;
			float fTop 		= (float) rh * (TopOFS + ResizeTop) / GUIHeight;
			float fHeight 	= (float) rh * (ImageHeight - (ResizeTop + ResizeBottom)) / GUIHeight;
			CurCamera.pixelRect = new Rect( fLeft, fTop, fWidth, fHeight );
		}
	}
}
