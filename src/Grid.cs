/*
 * Holds the editor grid's cell size and extent, and draws its lines with immediate-mode GL after
 * the camera renders and as scene gizmos. The lines start at the coordinate transform and cover
 * gridColumn by gridRow cells. getPosFromGrid and getNearestGrid convert between cell indices and
 * world positions, and Awake publishes the static instance that other scripts read.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
	public Material lineMat;
	public Transform coordinate;
	public static Grid instance;
	public float gridWidth = 1f;
	public float gridHeight = 1f;
	public int gridRow = 10;
	public int gridColumn = 10;
	// Use this for initialization
	void Awake ()
	{
		instance = this;
		lineMat.SetInt ("_ZWrite", 1);
	}
	
	private void DrawConnectingLines ()
	{
		
		// The <= draws both edges, so 10 rows give 11 horizontal lines.
		for (int i = 0; i <= gridRow; i++) {
			Vector3 start = new Vector3 (coordinate.position.x, coordinate.position.y + i * gridHeight, coordinate.position.z);
			Vector3 end = new Vector3 (coordinate.position.x + gridColumn * gridWidth, coordinate.position.y + i * gridHeight, coordinate.position.z);
			GL.Begin (GL.LINES);
			lineMat.SetPass (0);
			GL.Color (new Color (lineMat.color.r, lineMat.color.g, lineMat.color.b, lineMat.color.a));
			GL.Vertex3 (start.x, start.y, start.z);
			GL.Vertex3 (end.x, end.y, end.z);
			GL.End ();
		}
		for (int i = 0; i <= gridColumn; i++) {
			Vector3 start = new Vector3 (coordinate.position.x + i * gridWidth, coordinate.position.y, coordinate.position.z);
			Vector3 end = new Vector3 (coordinate.position.x + i * gridWidth, coordinate.position.y + gridHeight * gridRow, coordinate.position.z);
			GL.Begin (GL.LINES);
			lineMat.SetPass (0);
			GL.Color (new Color (lineMat.color.r, lineMat.color.g, lineMat.color.b, lineMat.color.a));
			GL.Vertex3 (start.x, start.y, start.z);
			GL.Vertex3 (end.x, end.y, end.z);
			GL.End ();
		}
	}

	public Vector2 getPosFromGrid (int row, int colum)
	{
		// Returns the centre of the cell: with width 1 and the origin at x 0, column 2 gives x
		// 2.5.
		return new Vector2 (coordinate.position.x + colum * gridWidth + gridWidth / 2, coordinate.position.y + row * gridHeight + gridHeight / 2);
	}

	public Vector2 getNearestGrid (Vector3 pos)
	{
		float row = 0;
		float colum = 0;
		// Floor sends points left of or below the origin to negative indices, for example y −0.5
		// with height 1 gives row −1. The vector holds (row, column), so its x is the row.
		row = Mathf.Floor (((pos.y - coordinate.position.y) / gridHeight));
		colum = Mathf.Floor (((pos.x - coordinate.position.x) / gridWidth));

		return new Vector2 (row, colum);
	}
	/// <summary>
	/// Unity calls OnPostRender only when this script sits on a camera.
	/// </summary>
	void OnPostRender ()
	{
		DrawConnectingLines ();
	}
	void OnDrawGizmos ()
	{
		DrawConnectingLines ();
	}
}
