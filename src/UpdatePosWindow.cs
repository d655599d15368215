/*
 * Dialog for moving a selected object to typed grid coordinates and setting its layer.
 * AssignObject fills the fields from the object and turns its collider off. UpdatePos applies the
 * values, turns the collider back on and re-enables selection in both editors, while Cancel only
 * closes. Both invoke caller and hide the dialog, and coordinates count whole units from the axes
 * object.
 */
using UnityEngine;
using UnityEngine.Events;

public class UpdatePosWindow : MonoBehaviour 
{
	[SerializeField]
	private GameObject selectedObject;

	public Callee delegateFunction;

	/// <summary>
	/// Invoked whenever the dialog closes, on confirm or cancel.
	/// </summary>
	public UnityEvent caller;
	
		
	public UIInput XInputField;
	public UIInput YInputField;
	public UIInput layer;

	public AxesSystem axes;
	
	Obstacles obstacle;
	
	Vector3 coordinateOffset;
	
	void Awake () 
	{
		// The negative of the axes position, so adding it measures from the axes origin.
		coordinateOffset = -axes.transform.position;	
	}

	public void UpdatePos()
	{
		int x, y, newLayer;
		// The dialog stays open until both coordinates are numbers. A layer that isn't one is
		// left as it is, as an out-of-range one is below.
		if(!int.TryParse(XInputField.label.text, out x) || !int.TryParse(YInputField.label.text, out y)){
			return;
		}
		int.TryParse(this.layer.label.text, out newLayer);

		selectedObject.transform.position = inferPosByAxes(x,y);

		selectedObject.GetComponent<BoxCollider>().enabled = true;

		int currentLayer = obstacle.addLayer;

		//Input validation
		if(newLayer >=10 && newLayer <= 70 && newLayer%10==0){
			obstacle.setAddLayer(newLayer);
		}


		
		selectedObject = null;
		
		caller.Invoke();


		if(PatternEditor.Instance != null){
			PatternEditor.Instance.SetCreatePatternSelectable(true);
		}

		
		if(LevelEditor.Instance != null){
			LevelEditor.Instance.SetCreatePatternSelectable(true);
		}

		gameObject.SetActive(false);
		
	}

	public void Cancel()
	{
		selectedObject = null;
		caller.Invoke();
		gameObject.SetActive(false);
	}
	
	public void AssignObject(GameObject assginedObj)
	{

		selectedObject = assginedObj;
		// The collider stays off while the dialog is open, and UpdatePos turns it back on.
		selectedObject.GetComponent<BoxCollider>().enabled = false;
		
		Vector2 coordinate = inferAxesByPos(assginedObj);
		
		XInputField.value = coordinate.x.ToString();
		YInputField.value = coordinate.y.ToString();

		//update Layer
		obstacle = selectedObject.GetComponent<Obstacles>();
		layer.value = obstacle.addLayer.ToString();
	}

	Vector3 inferPosByAxes(int xAxes, int yAxes){
		
		// The z coordinate is kept from the object's current z.
		Vector3 newPos = new Vector3(axes.unit * xAxes , axes.unit * yAxes , selectedObject.transform.position.z);
		// With unit 2, axes at (-4, -2) and input (3, 1), the object lands at (2, 0).
		return newPos - coordinateOffset;
	}

	Vector2 inferAxesByPos(GameObject go){

		Vector3 pos = go.transform.position + coordinateOffset;
		// Rounded to whole units, so an object between grid points shows the nearest one and moves
		// there when the form is confirmed.
		int xAxes = Mathf.RoundToInt(pos.x / axes.unit);
		int yAxes = Mathf.RoundToInt(pos.y / axes.unit);
		return new Vector2(xAxes, yAxes);
	}

	void OnDisable()
	{

	}
	
	void OnEnable()
	{

	}

	/// <summary>
	/// Raises the layer by 10 under whichever editor panel is open; the maximum is only logged and
	/// does not limit the step.
	/// </summary>
	public void increase(){
		if((LevelEditorUI.Instance.currentPanel).name == "PatternEditingPanel"){
			int max = PatternEditor.Instance.getMaxLayer();
			if(max == obstacle.addLayer){
				UnityEngine.Debug.LogError(" INCREASE = "+ max);
			}
			obstacle.setAddLayer(obstacle.addLayer+10);
			UnityEngine.Debug.LogError("CHANGE = "+ PatternEditor.Instance.getMaxLayer());

		}
		if((LevelEditorUI.Instance.currentPanel).name == "LevelEditingPanel"){
			int max = LevelEditor.Instance.getMaxLayer();
			if(max == obstacle.addLayer){
				UnityEngine.Debug.LogError(" INCREASE = "+ max);
			}
			obstacle.setAddLayer(obstacle.addLayer+10);
			UnityEngine.Debug.LogError("CHANGE = "+LevelEditor.Instance.getMaxLayer() );

		}
	}

	/// <summary>
	/// Lowers the layer by 10 the same way, with no lower limit here.
	/// </summary>
	public void descrease(){
		if((LevelEditorUI.Instance.currentPanel).name == "PatternEditingPanel"){
			int max = PatternEditor.Instance.getMaxLayer();
			if(max == obstacle.addLayer){
				UnityEngine.Debug.LogError(" DESCREASE = "+ max);
			}
			obstacle.setAddLayer(obstacle.addLayer-10);
			UnityEngine.Debug.LogError("CHANGE = "+ PatternEditor.Instance.getMaxLayer());
			
		}
		if((LevelEditorUI.Instance.currentPanel).name == "LevelEditingPanel"){
			int max = LevelEditor.Instance.getMaxLayer();
			if(max == obstacle.addLayer){
				UnityEngine.Debug.LogError(" DESCREASE = "+ max);
			}
			obstacle.setAddLayer(obstacle.addLayer-10);
			UnityEngine.Debug.LogError("CHANGE = "+LevelEditor.Instance.getMaxLayer() );
			
		}
	}


}
