/*
 * Builds the stage-select list for the area in currentArea and turns a chosen stage into
 * level-loading settings. PanelWillShow stops background and speech audio, unpauses, creates one
 * StageUI per matching stage and shows the default preview image. ShowStageSelectScreenImage
 * records the selected stage. StageButtonClicked then copies that stage's data into static fields
 * of IntermissionUIState and ResultUIState before pushing the stage panel. Without a connection,
 * an alert sends the player elsewhere depending on the previous panel.
 */
using UnityEngine;
using System.Linq;

public class AreaUIState : AnimatedPanel
{
	[SerializeField] private StageUI buttonPrefab;
	[SerializeField] private UIScrollView scrollView;
	[SerializeField] private UILabel areaNameLabel;
	[SerializeField] private SpriteRenderer stageImage;
	[SerializeField] private SpriteRenderer stageImageDefault;
	public Sprite engDefaultStageSprite;
	public Sprite japDefaultStageSprite;
	public Sprite lockedSprite;
	public Sprite[] unlockedSprite;

	/// <summary>
	/// Only stages whose area equals this value are listed, and it is shown in the label as "Area "
	/// followed by the value.
	/// </summary>
	public static string currentArea;
	public static bool backHome;

	/// <summary>
	/// Selected stage, set by ShowStageSelectScreenImage; while it is null, StageButtonClicked only
	/// logs an error.
	/// </summary>
	public Stage stage;
	protected override void PanelWillShow(){
		RefreshShoes ();

		SoundManager.Instance.BackgroundSoundSource.Stop();
		SoundManager.Instance.SpeechSoundSource.Stop();

		Game._isPause = false;
		
		// The index in this filtered array becomes levelIndexInStage, and buttons are stacked 120
		// units apart from y = 200 downward: i = 0 sits at 200, i = 2 at -40.
		Stage[] stages = PlayerData.allStages.Where((u) => u.area == currentArea).ToArray();
		for (int i = 0; i < stages.Length; i++) {
			
			StageUI btn = Instantiate(buttonPrefab);
			btn.stage = stages[i];
			btn.levelIndexInStage = i;
			btn.transform.parent = scrollView.gameObject.transform;
			btn.transform.localScale = new Vector3(1.3f, 1.2f, 1);
			btn.transform.localPosition = new Vector3(0, (-i * 120) + 200, 0);
		}
		scrollView.ResetPosition();

		areaNameLabel.text = "Area " + currentArea;

		ShowDefaultImageForStageSelect ();

		// Offline: coming from HomeUIState, OK returns home and cancel goes to the title; coming
		// from IntermissionUIState, both choices go to the title.
		if(!GSConnectionTests.instance.isNet){
			if(GameGui.instance.lastPanel.name == "HomeUIState"){
				BusyPanel.Unblock();
				string msg = Language.Get("alert_a_fail_transmission", "UIStrings");
				AlertPanel.Show(msg, delegate(bool _ok) {
					if(_ok){
						BusyPanel.Unblock();
						GameGui.instance.PushPanel("HomeUIState");
					} else {
						BusyPanel.Unblock();
						GameGui.instance.PushPanel("TitleUIState");
					}
				}, true, true);
			} 
			
			if(GameGui.instance.lastPanel.name == "IntermissionUIState"){

				BusyPanel.Unblock();
				string msg = Language.Get("alert_single_fail_xfer_data", "UIStrings");
				AlertPanel.Show(msg, delegate(bool _ok) {
					if(_ok){
						BusyPanel.Unblock();
						GameGui.instance.PushPanel("TitleUIState");
					} else {
						BusyPanel.Unblock();
						GameGui.instance.PushPanel("TitleUIState");
					}
				}, false, false);
			}
		}
	}

	protected override void PanelWillHide(){
		GameObject[] objects =  GameObject.FindGameObjectsWithTag("StageUI");
		if(objects.Length > 0){
			for(int i = 0; i < objects.Length; i++){
				Destroy(objects[i]);
			}
		}
	}

	void ShowDefaultImageForStageSelect(){
		stageImageDefault.gameObject.SetActive (true);
		stageImage.gameObject.SetActive (false);

		if (Language.locale == "EN") {
			stageImageDefault.sprite = engDefaultStageSprite;
		} else {
			stageImageDefault.sprite = japDefaultStageSprite;
		}
	}

	public void PushHome(){
		GameGui.instance.PushPanel("HomeUIState");
	}

	public void UpButton(){
		Debug.Log("UP BUTTON");
		// Moves up 50 units per press only while y is at most 450, so y can end as high as 500.
		if(scrollView.transform.localPosition.y <= 450){
			scrollView.MoveRelative(new Vector3(0, 50, 0));
		}
	}

	public void DownButton(){
		Debug.Log("DOWN BUTTON");
		// Moves down only while y is 0 or more, so y can end as low as -50.
		if(scrollView.transform.localPosition.y >= 0){
			scrollView.MoveRelative(new Vector3(0, -50, 0));
		}
	}

	public void StageButtonClicked(){
		if (stage == null) {
			Debug.LogError ("Stage NULL");
		} else {
			// A leading '0' in the stage code is dropped: area "2" with stage "05" gives
			// "stage25", while stage "12" gives "stage212".
			if(stage.stage[0].ToString() == "0"){
				MapLoader.LevelName = "stage" + stage.area  + stage.stage[1];
			} else {
				MapLoader.LevelName = "stage" + stage.area + stage.stage;
			}

			LevelLoader.Load (stage.scene);
			IntermissionUIState._before = true;
			IntermissionUIState._area = stage.area;
			IntermissionUIState._stage = stage.stage;
			IntermissionUIState._scene = stage.scene;
			IntermissionUIState._stamina = stage.stamina;
			IntermissionUIState._exp = stage.exp;
			IntermissionUIState.currentStars = stage.stars;
			IntermissionUIState.canShoot = AreaUIState.CanShoot(stage.area,stage.stage);
			ResultUIState.minusStamina = stage.stamina;

			GameGui.instance.PushPanel("StageUIState");
		}
	}

	public void ShowStageSelectScreenImage(bool isUnlocked, int indexUnlocked, Stage _stage){
		stage = _stage;

		stageImageDefault.gameObject.SetActive (false);
		stageImage.gameObject.SetActive (true);

		if (isUnlocked) {
			stageImage.sprite = unlockedSprite[indexUnlocked];
		} else {
			stageImage.sprite = lockedSprite;
		}

		// Index 50 sets the intermission panel's isFinal flag; any other index clears it.
		if(indexUnlocked == 50){
			IntermissionUIState.isFinal = true;
		} else {
			IntermissionUIState.isFinal = false;
		}
	}
	
	/// <summary>
	/// Returns false only for the listed stages of areas "1" to "5". For example, area "5" stage
	/// "02" returns true and stage "03" returns false; any other pair, including unknown areas,
	/// returns true.
	/// </summary>
	public static bool CanShoot(string _area, string _stage){
		if(_area == "1"){
			if(_stage == "01" || _stage == "02" || _stage == "03" || _stage == "04"){
				return false;
			}
		}
		
		if(_area == "2"){
			if(_stage == "01" || _stage == "02" || _stage == "03"){
				return false;
			}
		}

		if(_area == "3"){
			if(_stage == "01" || _stage == "02" || _stage == "03"){
				return false;
			}
		}

		if(_area == "4"){
			if(_stage == "01" || _stage == "02" || _stage == "03"){
				return false;
			}
		}

		if(_area == "5"){
			if(_stage == "01" || _stage == "03" || _stage == "04"){
				return false;
			}
		}

		return true;
	}

	void RefreshShoes(){
		HomeUIState.instance.GetRuwaRewardSize ();
		HomeUIState.instance.UseGSJumpData ();
	}
}
