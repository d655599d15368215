/*
 * Moves a pattern with the mouse, snapping it to the grid every 0.1 seconds while IsMoving is set.
 * Escape destroys it while it moves, and Space fixes it in place, turns its colliders off and
 * hands it to the level editing panel.
 */
using UnityEngine;

public class PatternHolder : MonoBehaviour 
{
	public bool IsMoving;
	private Vector3 coordinateOffset;
	public float TimeToSnap = 0.1f;
	public float patternWidth = 2;
	public float patternHeight = 8;
	
	// Update is called once per frame
	void Update () 
	{
		if(IsMoving)
		{
			// Counts down by the frame time, so a snap comes every 0.1 seconds at any frame rate.
			TimeToSnap -= Time.deltaTime;
			if(TimeToSnap <=0 )
			{
				SnapGrid();
				TimeToSnap =0.1f;
			}
		}
		
		if(IsMoving && Input.GetKey(KeyCode.Escape))
		{
			cancelUseCurrentPattern();
		}
		if(Input.GetKey(KeyCode.Space))
		{
			// Space is checked even when the pattern is not moving.
			setPatternPosition();
		}
	}
	
	void setPatternPosition()
	{
		// The panel keeps this object as its loaded pattern, and the colliders are turned off so
		// it no longer takes clicks.
		LELevelEditingPanel.Instance.CurrentPatternLoaded = this.gameObject;
		IsMoving = false;
		foreach(Collider col in GetComponentsInChildren<Collider>())
		{
			col.enabled = false;
			
			Debug.Log("Disabling colliders in pattern");
		}
		LELevelEditingPanel.Instance.ShowPatternMenuDropList(true);

		LevelEditorUI.Instance.Blocker.SetActive(true);

	}
	
	void cancelUseCurrentPattern()
	{
		
		DestroyObject(this.gameObject);
	}
	
	void SnapGrid()
	{
		Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 alignAxes = alignToGrid(p);

		// Cell index times cell size plus half a cell puts the pattern at the cell's centre; with
		// gridWidth 2 and no offset, mouse x 3.3 gives cell 1 and x 3.
		Vector3 alignedPos = new Vector3 ( alignAxes.x * Grid.instance.gridWidth - Mathf.Abs(coordinateOffset.x) + Grid.instance.gridWidth/2, alignAxes.y * Grid.instance.gridHeight - Mathf.Abs(coordinateOffset.y) + Grid.instance.gridHeight/2, 0);
		transform.position = alignedPos;
	}
	
	Vector2 alignToGrid (Vector3 position){
		float posX = position.x + Mathf.Abs (coordinateOffset.x);
		float posY = position.y + Mathf.Abs (coordinateOffset.y);
		
		int currentX = Mathf.FloorToInt (posX / Grid.instance.gridWidth);
		int currentY = Mathf.FloorToInt (posY / Grid.instance.gridHeight) ;
		
		return new Vector2 (currentX, currentY);
	}

}
