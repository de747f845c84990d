/*
 * A Unity IMGUI test screen lets the user open platform UI views, a web view for a typed address,
 * and a terms alert, then shows each outcome as text. The component starts disabled, so it runs
 * only once another component enables it. Escape or the Back button hands control back to
 * HSPExample on the same GameObject. Each frame, OnGUI draws a scrolling column of controls on the
 * left and a text area on the right. Launch results and the alert callback both write to
 * textString, which the text area shows on the next repaint.
 */
using UnityEngine;

public class HSPUiExample : MonoBehaviour, HSPUtil.HSPAlertViewWithToastTermsCB
{
    /// <summary>
    /// Index into uiViews picked in the selection grid; 0, and any value the launch switch does not
    /// match, opens the CS Center view.
    /// </summary>
    private int selectedUiView;
    private Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Last result message shown in the right-hand text area; empty until the first launch or
    /// callback.
    /// </summary>
    private string textString = string.Empty;
    /// <summary>
    /// Position in this array is the index the launch switch maps to a UI name, so reordering
    /// entries changes which view each choice opens.
    /// </summary>
    private string[] uiViews = { "CS Center", "FAQ", "Notice", "TOAST Event" };
    private string webUrl = "http://www.renlaren.com";

    void Awake()
    {
        // Disabling here stops Update and OnGUI until another component turns this one on.
        enabled = false;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // HSPExample is enabled before this component disables itself, so exactly one of the
            // two screens keeps drawing.
            GetComponent<HSPExample>().enabled = true;
            enabled = false;
        }
    }

    void OnGUI()
    {
        HSPGUI.PresetGUI();

        GUILayout.Space(10f);

        GUILayout.BeginHorizontal();
        {
            GUILayout.BeginVertical();
            {
                // touch some position of main scroll, log area(e.g. result) is scrolled.
                if (Input.touchCount > 0)
                {
                    // Adds the first touch's vertical drag to the scroll offset before
                    // BeginScrollView reads it, so dragging scrolls the column in the same frame.
                    if (Input.GetTouch(0).phase == TouchPhase.Moved) scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
                }

                // console
                scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.MinWidth(HSPGUI.MenuWidth));
                {
                    if(HSPGUI.Button("Back to main"))
                    {
                        GetComponent<HSPExample>().enabled = true;
                        enabled = false;
                    }

                    GUILayout.Space(10f);

                    // launch ui area
                    GUILayout.BeginVertical("Box");
                    {
                        // One-column grid half the screen wide, for example 540 pixels on a
                        // 1080-pixel-wide display.
                        selectedUiView = HSPGUI.SelectionGrid(selectedUiView, uiViews, 1, GUILayout.Width(Screen.width / 2));

                        if (HSPGUI.Button("Launch UI view"))
                        {
                            string name = null;

                            switch (selectedUiView)
                            {
                                case 1: name = "supports.faq"; break;
                                case 2: name = "supports.notice"; break;
                                case 3: name = "supports.toast.event"; break;
                                default: name = "supports.cscenter"; break;
                            }

                            HSPUiUri uri = HSPUiFactory.GetUiUri(name);
                            bool result = HSPUiLauncher.GetInstance().Launch(uri);

                            if (result) textString = string.Format("UI view [{0}] is launched.", name);
                            else textString = string.Format("Failed to launch UI view [{0}].", name);
                        }
                    }
                    GUILayout.EndVertical();

                    // launch web area
                    GUILayout.BeginVertical("Box");
                    {
                        string url = webUrl;
                        HSPGUI.LabelAndTextField("URL", ref url);
                        // The edited copy is written back so the typed address survives to the
                        // next frame.
                        webUrl = url;

                        if (HSPGUI.Button("Launch web view"))
                        {
                            // A null or empty address skips the launch and reports the same text
                            // as a failed launch.
                            if (!string.IsNullOrEmpty(url))
                            {
                                // ui uri for web view.
                                HSPUiUri uri = HSPUiFactory.GetUiUri("webview");

                                // parameter for web view.
                                uri.SetParameter("_title", "HSP web view");
                                uri.SetParameter("weburl", url);

                                bool result = HSPUiLauncher.GetInstance().Launch(uri);

                                if (result) textString = string.Format("Web view is launched.\n URL : {0}", url);
                                else textString = "Failed to launch web view.";
                            }
                            else
                            {
                                textString = "Failed to launch web view.";
                            }
                        }
                    }
                    GUILayout.EndVertical();

                    // launch alert view.
                    GUILayout.BeginVertical("Box");
                    {
                        if (HSPGUI.Button("Launch alert view\n with Toast terms"))
                        {
                            // The answer arrives later through onCheckResult, because this
                            // component is passed as the callback.
                            HSPUtil.AlertViewWithToastTerms(this);
                        }
                    }
                    GUILayout.EndVertical();
                }
                GUILayout.EndScrollView();
            }
            GUILayout.EndVertical();

            // result area
            GUILayout.BeginVertical();
            {
                // Reserves a rect half the screen wide and the full screen high beside the scroll
                // column.
                Rect boxRect = GUILayoutUtility.GetRect(Screen.width / 2, Screen.height);

                GUI.TextArea(boxRect, textString);
            }
            GUILayout.EndVertical();
        }
        GUILayout.EndHorizontal();

        HSPGUI.RestoreGUI();
    }

    /// <summary>
    /// Alert callback that replaces the shown result with the formatted agreement flag.
    /// </summary>
    public void onCheckResult (bool isAgree)
    {
        textString = HSPExampleUtil.GetDisplayCallbackResult("Is agree?", isAgree, false);
    }
}
