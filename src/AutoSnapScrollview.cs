using UnityEngine;

// Snaps a UIScrollView to each cell by driving its SpringPanel.
[RequireComponent(typeof(SpringPanel), typeof(UIScrollView))]
public class AutoSnapScrollview : MonoBehaviour
{

    /// <summary>
    /// Snaps an NGUI scroll view to whole cells and updates the page label on the horizontal axis.
    /// </summary>
    UIScrollView _scroll;
    SpringPanel _spring;
    UIGrid _grid;
    UIPanel _panel;
    [SerializeField]
    float snapVal;
    [SerializeField]
    float snapOffset;
    // Automatically set the list offset using the clip range - useful if your list starts sidways offscreen.
    [SerializeField]
    bool autoSetOffset = true;

    void Awake()
    {
        // Cache our values
        _spring = GetComponent<SpringPanel>();
        _scroll = GetComponent<UIScrollView>();
        _grid = GetComponentInChildren<UIGrid>();
        _panel = GetComponent<UIPanel>();

        // Check which axis this list scrolls along
        if (_scroll.movement == UIScrollView.Movement.Horizontal)
        {
            // Listen for the scroll bar finishing so that we can snap
            _scroll.onDragFinished += OnScrollDragFinishedX;

            // Auto inherit the snap value from the Grid if we have one
            if (snapVal == 0 && _grid != null)
            {
                // A snap value of zero in the inspector means it is taken from the grid cell size.
                snapVal = _grid.cellWidth;
            }

            // Auto set the center offset for the X list axis
            if (autoSetOffset)
            {
                // The offset is the list's resting position, so snapping lines cells up with that
                // start rather than with zero.
                snapOffset = _scroll.transform.localPosition.x + _panel.clipOffset.x;
            }
        }
        else
        {
            // Listen for the scroll bar finishing so that we can snap
            _scroll.onStoppedMoving += OnScrollDragFinishedY;

            // Auto inherit the snap value from the Grid if we have one
            if (snapVal == 0 && _grid != null)
            {
                snapVal = _grid.cellHeight;
            }

            // Auto set the center offset for the Y list axis
            if (autoSetOffset)
            {
                snapOffset = _scroll.transform.localPosition.y + _panel.clipOffset.y;
            }
        }

        // Don't allow div by zero
        if (snapVal == 0)
        {
            snapVal = 1f;
        }
    }

    // This event will fire when the user finishes dragging the list
    void OnScrollDragFinishedX()
    {
        // Pages are 570 units wide, with their boundaries at -285, -855, -1425 and -1995; at x =
        // -900 the label is 3. A position exactly on a boundary falls through to 5.
        if(_scroll.transform.localPosition.x > -285)
        {
            _scroll.gameObject.GetComponent<PageScrollView>().SetAreaLabel(1);
        }else if(_scroll.transform.localPosition.x < -285 && _scroll.transform.localPosition.x > -855)
        {
            _scroll.gameObject.GetComponent<PageScrollView>().SetAreaLabel(2);
        }
        else if (_scroll.transform.localPosition.x < -855 && _scroll.transform.localPosition.x > -1425)
        {
            _scroll.gameObject.GetComponent<PageScrollView>().SetAreaLabel(3);
        }
        else if (_scroll.transform.localPosition.x < -1425 && _scroll.transform.localPosition.x > -1995)
        {
            _scroll.gameObject.GetComponent<PageScrollView>().SetAreaLabel(4);
        }
        else
        {
            _scroll.gameObject.GetComponent<PageScrollView>().SetAreaLabel(5);
        }
        // Don't snap if the list is at the edge
        bool atBottom, atRight, atTop, atLeft;
        ScrollListAtEdge(out atBottom, out atRight, out atTop, out atLeft);
        // At an edge, RestrictWithinBounds already springs the list back, so snapping here would
        // fight it.
        if (atRight || atLeft) { return; }

        Debug.LogError("POS : " + _scroll.transform.localPosition.x);
        // Snap our scrollview
        Vector3 targetPos = _scroll.transform.localPosition;
        // Rounds to the nearest cell relative to snapOffset. For example, with offset 0, a snap
        // value of 570 and x = -700, the target is -570.
        targetPos.x = snapOffset + Mathf.Round((targetPos.x - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Since our spring is disabled during dragging we need this to turn it back on afterward
    // Otherwise our snapping only works once
    void LateUpdate()
    {
        if (_spring.enabled)
        {
            // When the list is pulled back within its bounds, the spring is turned off so NGUI's
            // own restriction drives the move.
            if (_scroll.RestrictWithinBounds(true))
            {
                _scroll.DisableSpring();
            }
        }
    }

    // Snap the list in the axis that it is scrolling
    public void Snap()
    {
        if (_scroll.movement == UIScrollView.Movement.Horizontal)
        {
            OnScrollDragFinishedX();
        }
        else
        {
            OnScrollDragFinishedY();
        }
    }

    // Snap Y
    void OnScrollDragFinishedY()
    {
        // Don't snap if the list is at the edge
        bool atBottom, atRight, atTop, atLeft;
        ScrollListAtEdge(out atBottom, out atRight, out atTop, out atLeft);
        // Vertical lists use the same edge rule, on the top and bottom edges.
        if (atBottom || atTop) { return; }

        // Snap our scrollview
        Vector3 targetPos = _scroll.transform.localPosition;
        targetPos.y = snapOffset + Mathf.Round((targetPos.y - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Scroll list to the right
    public void ScrollRight()
    {
        Vector3 targetPos = _scroll.transform.localPosition;
        // Moves one cell further than the nearest snap point, which shifts the content toward
        // negative x.
        targetPos.x = -snapVal + snapOffset + Mathf.Round((targetPos.x - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Scroll list to the left
    public void ScrollLeft()
    {
        Vector3 targetPos = _scroll.transform.localPosition;
        // Moves one cell the other way, toward positive x.
        targetPos.x = snapVal + snapOffset + Mathf.Round((targetPos.x - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Scroll list up
    public void ScrollUp()
    {
        Vector3 targetPos = _scroll.transform.localPosition;
        targetPos.y = -snapVal + snapOffset + Mathf.Round((targetPos.y - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Scroll list down
    public void ScrollDown()
    {
        Vector3 targetPos = _scroll.transform.localPosition;
        targetPos.y = snapVal + snapOffset + Mathf.Round((targetPos.y - snapOffset) / snapVal) * snapVal;
        _spring.target = targetPos;
        _spring.enabled = true;
    }

    // Check whether the list content touches the edges of the panel's clip region
    private void ScrollListAtEdge(out bool atBottom, out bool atRight, out bool atTop, out bool atLeft)
    {
        Bounds scrollViewBounds = _scroll.bounds;
        Vector2 minScroll = scrollViewBounds.min;
        Vector2 maxScroll = scrollViewBounds.max;
        Vector4 listInnerClipRegion = _panel.finalClipRegion;
        // The clip region packs centre x, centre y, width and height into x, y, z and w.
        float listInnerHalfWidth = listInnerClipRegion.z * 0.5f;
        float listInnerHalfHeight = listInnerClipRegion.w * 0.5f;

        Vector2 scrollMinValues = new Vector2(minScroll.x, minScroll.y);
        Vector2 scrollMaxValues = new Vector2(maxScroll.x, maxScroll.y);
        Vector2 minValues = new Vector2(listInnerClipRegion.x - listInnerHalfWidth, listInnerClipRegion.y - listInnerHalfHeight);
        Vector2 maxValues = new Vector2(listInnerClipRegion.x + listInnerHalfWidth, listInnerClipRegion.y + listInnerHalfHeight);

        // With soft-border padding, the usable edge lies inward by the clip softness, so the edges
        // are narrowed to match.
        if (_panel.softBorderPadding && _panel.clipping == UIDrawCall.Clipping.SoftClip)
        {
            minValues.x += _panel.clipSoftness.x;
            minValues.y += _panel.clipSoftness.y;
            maxValues.x -= _panel.clipSoftness.x;
            maxValues.y -= _panel.clipSoftness.y;
        }

        // Exact-match tests: a list only close to an edge counts as not at the edge.
        atBottom = Mathf.Approximately(minValues.y, scrollMinValues.y);
        atRight = Mathf.Approximately(maxValues.x, scrollMaxValues.x);
        atTop = Mathf.Approximately(maxValues.y, scrollMaxValues.y);
        atLeft = Mathf.Approximately(minValues.x, scrollMinValues.x);
    }
}
