/*
 * Shows a native web view sized to fit between two anchor objects on a UI panel. Start looks up
 * the UI camera. Before each showing, the panel recomputes screen-edge insets from the anchors.
 * After it has shown, a UniWebView component is added to an object named "WebView", which is
 * created if absent, and is given those insets and the URL field to load. A successful load makes
 * the view visible, and hiding the panel detaches the handler and destroys the component, so every
 * showing adds a fresh one.
 */
using UnityEngine;
using MiniJSON;

public class RemoteLinkPanel : AnimatedPanel {
   
	UniWebView webView;
    public GameObject LeftAnchor;
    public GameObject RightAnchor;
    
    [SerializeField]
    UniWebViewEdgeInsets edgeInsets;

    [SerializeField]
    Camera camera;

    public string URL = "https://google.com";
    void Start () {
        // The camera must be set before getEdgeInsets runs, because the anchor positions are
        // projected through it.
        camera = GameObject.Find("CameraUI").GetComponent<Camera>();
        edgeInsets = getEdgeInsets();
    }
   public void SetUpWebView(){
        
        GameObject go = GameObject.Find("WebView");
        if (go == null)
        {
            go = new GameObject("WebView");
        }

        webView = go.AddComponent<UniWebView>();

        webView.insets = edgeInsets;
        
        webView.OnLoadComplete += OnLoadComplete;

        webView.url = URL;

        webView.Load();   
    }

    /// <summary>
    /// Runs when Load finishes; the view stays hidden unless the load succeeded.
    /// </summary>
    void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        if (success)
        {
            webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);
        }
        else
        {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
        }
    }


    UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        if (orientation == UniWebViewOrientation.Portrait)
        {
            return new UniWebViewEdgeInsets(5, 5, 5, 5);
        }
        else
        {    // Landscape
            return new UniWebViewEdgeInsets(5, 5, 5, 5);
        }
    }
    /// <summary>
    /// Left and bottom come from the left anchor's screen position, and right and top from the
    /// right anchor's distance to the far screen edges, all in pixels. For example, on a 1280x720
    /// screen with anchors projecting to (100,50) and (1180,670), the insets are left 100, bottom
    /// 50, right 100, top 50. The int casts drop fractions.
    /// </summary>
    UniWebViewEdgeInsets getEdgeInsets()
    {
        Vector3 leftScreenPos = camera.WorldToScreenPoint(LeftAnchor.transform.position);
        Vector3 rightScreenPos = camera.WorldToScreenPoint(RightAnchor.transform.position);
        int left = (int)leftScreenPos.x;
        int bottom = (int)leftScreenPos.y;
        int right = (int)(Screen.width - rightScreenPos.x);
        int top = (int)(Screen.height - rightScreenPos.y);
        // The constructor takes its arguments in the order top, left, bottom, right.
        UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(top, left, bottom, right);
        return insets;
    }
    float ConvertPixelsToPointsY(float pixels)
    {
        return (float)UniWebViewHelper.screenHeight / (float)Screen.height * pixels;
    }

    float ConvertPixelsToPointsX(float pixels)
    {
        return (float)UniWebViewHelper.screenWidth / (float)Screen.width * pixels;
    }

    protected override void PanelWillShow()
    {
        base.PanelWillShow();
        // Recomputing here picks up any anchor movement or screen-size change since Start.
        edgeInsets = getEdgeInsets();
    }

    protected override void PanelDidShow()
    {
        base.PanelDidShow();
        // The web view is built only in this callback, after PanelWillShow has refreshed
        // edgeInsets.
        SetUpWebView();
    }

    protected override void PanelWillHide()
    {
        base.PanelWillHide();
        // Unsubscribing before Destroy stops a late load completion from calling back into this
        // panel.
        webView.OnLoadComplete -= OnLoadComplete;
        Destroy(webView);
    }
}
