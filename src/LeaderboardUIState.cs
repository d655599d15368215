using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using UnityEngine;

/// <summary>
/// Score-attack leaderboard (all-time or weekly) with the rank rewards, and the entry to a
/// score-attack run.
/// </summary>
public class LeaderboardUIState : AnimatedPanel
{
	private static LeaderboardUIState _instance;

	[SerializeField]
	UIGrid grid = null;
	[SerializeField]
	GameObject entryPrefab = null;
	[SerializeField]
	UIGrid rewardGrid = null;
	[SerializeField]
	GameObject rewardPrefab = null;

	public static LeaderboardUIState instance
	{
		get { return FindInstance(ref _instance); }
	}

	/// <summary>
	/// Stamina of the "Score Attack" stage record; 1 before the stages are loaded.
	/// </summary>
	public int StaminaCost
	{
		get
		{
			Stage stage = PlayerData.allStages == null ? null : PlayerData.allStages.FirstOrDefault(s => s.area == "Score Attack");
			return stage != null ? stage.stamina : 1;
		}
	}

	private void Awake()
	{
		_instance = this;
	}

	protected override void PanelWillShow()
	{
		ShowAllTime();
		GameClient.SendEventRequest(Constants.SCDownloadReward, ShowRewards, null, false);
	}

	public void ShowAllTime()
	{
		new LeaderboardDataRequest_SCORE_ATTACK().SetEntryCount(100).Send(res => ShowBoard(res, res.Data_SCORE_ATTACK, entry => entry.SC_SCORE));
	}

	public void ShowWeekly()
	{
		new LeaderboardDataRequest_SCORE_ATTACK_WEEKLY().SetEntryCount(100).Send(res => ShowBoard(res, res.Data_SCORE_ATTACK_WEEKLY, entry => entry.SC_WEEKLY_SCORE));
	}

	/// <summary>
	/// One row per entry of the board; an error answer leaves the board empty.
	/// </summary>
	private void ShowBoard<T>(LeaderboardDataResponse res, IEnumerable<T> entries, System.Func<T, long?> score) where T : LeaderboardDataResponse._LeaderboardData
	{
		NGUITools.DestroyChildren(grid.transform);
		if (res.HasErrors)
			return;
		foreach (T entry in entries)
		{
			LeaderboardEntry row = NGUITools.AddChild(grid.gameObject, entryPrefab).GetComponent<LeaderboardEntry>();
			row.rankString = entry.Rank.ToString();
			row.usernameString = entry.UserName;
			row.scoreString = score(entry).ToString();
		}
		grid.Reposition();
	}

	/// <summary>
	/// One row per "rewards" record of GET_REWARD.
	/// </summary>
	private void ShowRewards(LogEventResponse res)
	{
		NGUITools.DestroyChildren(rewardGrid.transform);
		List<object> rewards = res.ScriptData.GetObjectList("rewards");
		if (rewards == null)
			return;

		foreach (IDictionary<string, object> dict in rewards)
		{
			RewardMetadata reward = new RewardMetadata(dict);
			RankingEntry row = NGUITools.AddChild(rewardGrid.gameObject, rewardPrefab).GetComponent<RankingEntry>();
			row.minRankString = reward.minRank.ToString();
			row.maxRankString = reward.maxRank.ToString();
			row.rewardString = reward.reward;
			row.valueString = reward.value.ToString();
		}
		rewardGrid.Reposition();
	}

	/// <summary>
	/// Starts a run when the stamina covers the cost, else offers to restore the stamina.
	/// </summary>
	public void CheckedStamina()
	{
		if (Game.Stamina >= StaminaCost)
		{
			StartCoroutine(LoadScoreAttack());
			return;
		}
		AlertPanel.Show(Language.Get("alert_q_stamina_restore", "UIStrings"), ok =>
		{
			if (ok)
				RefreshStamina();
		}, true, true);
	}

	/// <summary>
	/// The same restore as StageUI.RefreshStamina, then the run starts.
	/// </summary>
	private void RefreshStamina()
	{
		if (Game.Gems_Present >= 1)
			GameClient.SendEventRequest("TRANSFER_GEMS", "amount", 1, null, null, false);

		GameClient.SendEventRequest("REFRESH_STAMINA", res =>
		{
			if (res.ScriptData.GetString("result") == "Ok")
			{
				Game.Stamina = (int)res.ScriptData.GetInt("stamina");
				Game.reduceGames(1);
				StartCoroutine(LoadScoreAttack());
			}
			else
			{
				AlertPanel.Show(Language.Get("alert_q_gem_buy", "UIStrings"), ok =>
				{
					if (ok)
						GameGui.instance.PushPanel("IAPUIState");
				}, true, true);
			}
		}, res =>
		{
			AlertPanel.Show(Language.Get("alert_a_fail_transmission", "UIStrings"), ok =>
			{
				if (ok)
					RefreshStamina();
				else
					GameGui.instance.PushPanel("TitleUIState");
			}, true, true);
		});
	}

	/// <summary>
	/// ScoreAttackResultUIState.LoadScoreAttackIE, with STAGE_START sent the stamina cost.
	/// </summary>
	private IEnumerator LoadScoreAttack()
	{
		IntermissionUIState._stamina = StaminaCost;
		yield return StartCoroutine(((ScoreAttackResultUIState)GameGui.instance.GetPanel("ScoreAttackResultUIState")).LoadScoreAttackIE());

		// Turned on by the result panel's try-again without being shown.
		if (!IsShowing)
			gameObject.SetActive(false);
	}
}
