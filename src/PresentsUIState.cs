/*
 * Shows a scrollable panel of presents fetched from the game server. Showing the panel sets up
 * background sound and sends a GET_PRESENTS event request. The success callback stores the present
 * count and the Present array in PlayerData, then either instantiates one row prefab per present
 * under the grid or shows the empty label. Both outcomes hide the loading indicator and reposition
 * the grid after a short delay. A failed request offers a retry or a return to the title panel,
 * and rows tagged PresentsUI are destroyed when the panel hides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

using GameSparks.Core;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;

public class PresentsUIState : AnimatedPanel {

	[SerializeField] private PresentUI presentPrefab;
	[SerializeField] private UIScrollView scrollView;
	[SerializeField] private GameObject noPresentLabel;
	[SerializeField] private UIGrid grid;
	[SerializeField] private GameObject Loading;

	protected override void PanelWillShow ()
	{
		// Coming from the home panel restarts the "NormalEnd" track and destroys leftover rows;
		// any other origin resumes the current background sound instead.
		if (GameGui.instance.lastPanel != null
			&& GameGui.instance.lastPanel.name == "HomeUIState") {
			SoundManager.Instance.BackgroundSoundSource.Stop ();
			SoundManager.Instance.PlayBackgroundSound ("NormalEnd");
			GameObject[] presentRows = GameObject.FindGameObjectsWithTag ("PresentsUI");
			if (presentRows.Length > 0) {
				for (int i = 0; i < presentRows.Length; i++) {
					Destroy (presentRows [i]);
				}
			}
		} else {
			SoundManager.Instance.continuePlayBackground = false;
			SoundManager.Instance.PauseBackgroundSound (false);
		}
		noPresentLabel.SetActive (false);
		DownloadPresents ();
	}

	public void PopSelf(){
		GameGui.instance.PopPanel ("PresentsUIState");
	}
	public void setLabelEnable()
	{
		noPresentLabel.SetActive (true);
		// Non-English locales get the smaller font size, 35 instead of 55.
		if (Language.locale != "EN") {
			noPresentLabel.GetComponent<UILabel> ().fontSize = 35;
		} else {
			noPresentLabel.GetComponent<UILabel> ().fontSize = 55;
		}
	}

	private void DownloadPresents(){
		var req = "GET_PRESENTS";
		GameClient.SendEventRequest(req, DownloadPresentsResponeCallBack, ErrorDownloadPresentsResponeCallBack,true);
	}
	private  void DownloadPresentsResponeCallBack(LogEventResponse res) {
		PlayerData.numberOfPresent = res.ScriptData.GetInt("numberOfPresents").Value;

		if(PlayerData.numberOfPresent>0) {
			IList<object> list = res.ScriptData.GetObjectList("presents").ToArray();
			var presentsMetadatas = LoadPresentsMetadatas(list);
			PlayerData.allPresents = presentsMetadatas.Select(m => new Present(m)).ToArray();

			Present[] presentToAdd = PlayerData.allPresents;

			// Rows are created from last to first, each at local x = i * 350 - 350, so index 0
			// starts at -350 and index 2 at 350 until the grid repositions them.
			for (int i = presentToAdd.Length - 1; i >= 0; i--) {

				var present = Instantiate(presentPrefab);
				present.present = presentToAdd[i];
				present.transform.parent = grid.gameObject.transform;
				present.transform.localScale = Vector3.one;
				present.transform.localPosition = new Vector3 (i * 350 - 350, 0, 0);
			}

			grid.GetComponent<UIGrid>().enabled = true;

			DoneLoading ();
		}
		else {
			setLabelEnable ();
			DoneLoading ();
		}
		BusyPanel.Unblock();
	}

	void ErrorDownloadPresentsResponeCallBack(GameSparks.Api.Responses.LogEventResponse res)
	{
		BusyPanel.Unblock();

		string message = Language.Get("alert_a_fail_transmission", "UIStrings");
		// Confirming resends the request; declining pops this panel and pushes TitleUIState.
		AlertPanel.Show(message, (bool ok) => {
			if(ok)
			{
				DownloadPresents();
			}
			else
			{
				GameGui.instance.PopPanel();
				GameGui.instance.PushPanel("TitleUIState");
			}
		}, true, true);
	}

	private static PresentsMetadata[] LoadPresentsMetadatas(IList<object> list)
	{
		// Every list element must be a string-keyed dictionary, or Cast throws
		// InvalidCastException when enumerated.
		var castedList = list.Cast<IDictionary<string, object>>();
		return castedList.Select(dict => new PresentsMetadata(dict)).ToArray();
	}

	protected override void PanelWillHide(){
		GameObject[] presentRows = GameObject.FindGameObjectsWithTag("PresentsUI");
		if(presentRows.Length > 0)
		{
			for(int i = 0; i < presentRows.Length; i++)
			{
				Destroy(presentRows[i]);
			}
		}
	}

	public void moveLeft(){
		float scrollStep = 0.2f;
		// Each tap moves the horizontal scrollbar value by 0.2.
		scrollView.horizontalScrollBar.value-=scrollStep;
	}

	public void moveRight(){
		float scrollStep = 0.2f;
		scrollView.horizontalScrollBar.value+=scrollStep;
	}

	public void DoneLoading()
	{
		Loading.SetActive(false);
		StartCoroutine(StartCountdown(0.4f));
	}
	void OnEnable()
	{
		// The loading indicator reappears every time the component is enabled, until DoneLoading
		// hides it.
		Loading.SetActive(true);
	}
	public IEnumerator StartCountdown(float timeToWait)
	{
		// The loop runs once: it waits timeToWait seconds, then repositions the grid.
		bool WaitNow=true;
		while(WaitNow)
		{
			yield return new WaitForSeconds(timeToWait);
			WaitNow=false;
			grid.GetComponent<UIGrid>().Reposition();
		}
	}
}
