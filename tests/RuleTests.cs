/*
 * Checks the mission rules directly, without driving a race. For each mission, the goals are set
 * to exactly their thresholds, or to one short on a single goal. The level logic's own check is
 * then called by reflection and its condition rows are compared with the expected ticks and
 * crosses. A second theory checks how many waypoints each scene and mission tier has, and which
 * optional track pieces exist.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	// Each mission's goals: P full passengers power, Ln lives left, Gn gems, or the car's object name.
	static readonly string[] Goals = {
		"", "", "P", "L2", "P L2", "P L3", "P G120", "L2 G140", "L2 G160 P", "P Van", "L2 Van", "P G160 Van", "L2 G180 Van",
		"Lord_Bruno", "P G200 Lord_Bruno", "L2 P Lord_Bruno", "L2 G250 Lord_Bruno", "L2 Lamborghini_350GT",
		"P G300 Lamborghini_350GT", "P L3 Lamborghini_350GT", "G300 L3 Lamborghini_350GT", "L3 Aston_Martin_DB5",
		"G350 L2 P Aston_Martin_DB5", "G500 Aston_Martin_DB5", "G400 L3 P Aston_Martin_DB5", "" };

	/// <summary>
	/// Turns a goal code into text expected inside its condition label, for example "L2" gives "2x"
	/// and "G120" gives "120 Gems". Any car name not matched here is read as Aston_Martin_DB5,
	/// shown as "Stallion-XV".
	/// </summary>
	static string Shown(string goal)
	{
		if (goal == "P") return "passengers";
		if (goal[0] == 'L' && char.IsDigit(goal[1])) return goal.Substring(1) + "x";
		if (goal[0] == 'G' && char.IsDigit(goal[1])) return goal.Substring(1) + " Gems";
		return goal == "Van" ? "Van Rider" : goal == "Lord_Bruno" ? "Lord Bruno" : goal == "Lamborghini_350GT" ? "Lambor Sprint" : "Stallion-XV";
	}

	/// <summary>
	/// missed runs from -1, where every goal is met, up to the last goal index. Before each case,
	/// lives are set to 1, gems to 0 and minorColls to 3, and then each goal of the mission is set.
	/// A goal is met at exactly its value and missed at one short. For mission 4 ("L2") with missed
	/// 0, life is 1, the mission must fail, and row 0 must be crossed and read "2x". Rows are
	/// hidden before each check so that only the rows this call shows are counted. Missions with no
	/// goals run only the winning case.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void EachMissionIsWonAtItsGoalsAndAMissedGoalIsTheOneRowCrossed(int scene)
	{
		Play.Start();
		Play.Race(scene, 1);
		MonoBehaviour logic = Play.Obj("LevelLogic").GetComponents<MonoBehaviour>()[0];
		GameObject[] rows = (GameObject[])logic.GetType().GetField("LostConditions").GetValue(logic);
		CarCollisionTester car = Play.Get<CarCollisionTester>("Mini_Cooper");
		for (int mission = 1; mission <= Goals.Length; mission++)
		{
			string[] goals = Goals[mission - 1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			for (int missed = -1; missed < goals.Length; missed++)
			{
				Constants.currentAcheivementNumber = mission;
				Constants.currentVehicleName = "Mini_Cooper";
				Play.Hud.life = 1;
				Play.Hud.gem = 0;
				car.minorColls = 3;
				for (int i = 0; i < goals.Length; i++)
				{
					string goal = goals[i];
					int off = i == missed ? 1 : 0;
					if (goal == "P") car.minorColls = off;
					else if (goal[0] == 'L' && char.IsDigit(goal[1])) Play.Hud.life = int.Parse(goal.Substring(1)) - off;
					else if (goal[0] == 'G' && char.IsDigit(goal[1])) Play.Hud.gem = int.Parse(goal.Substring(1)) - off;
					else if (off == 0) Constants.currentVehicleName = goal;
				}
				foreach (GameObject row in rows) row.SetActive(false);
				bool won = (bool)logic.GetType().GetMethod("checkAcheivement").Invoke(logic, null);
				Assert.True(won == (missed < 0), "mission " + mission + " missing " + missed);
				if (won) continue;
				Assert.Equal(goals.Length, rows.Count(r => r.activeSelf));
				UISprite crossed = rows[missed].transform.FindChild("Sprite").GetComponent<UISprite>();
				Assert.Equal("cross-box", crossed.spriteName);
				Assert.Contains(Shown(goals[missed]), rows[missed].transform.FindChild("Label").GetComponent<UILabel>().text);
				Assert.Equal(goals.Length - 1, rows.Count(r => r.activeSelf && r.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName == "tick-box"));
			}
		}
	}

	/// <summary>
	/// groundY and endPoint are checked only in scene 1. Missions up to 5 put endPoint at x -13.1,
	/// and later ones at 0. activePieces lists the pieces expected to exist: an empty string means
	/// none, and GameObject.Find returns null for the rest. Both lists are sorted so that the order
	/// does not matter.
	/// </summary>
	[Theory]
	[InlineData(1, 5, 4, 0, "")]
	[InlineData(1, 6, 6, -5, "AdditionalTrack_1")]
	[InlineData(1, 14, 8, -10, "AdditionalTrack_1 AdditionalTrack_2")]
	[InlineData(2, 5, 4, 0, "Ground3 Patch3")]
	[InlineData(2, 11, 6, 0, "Patch3 Ground4 Patch4")]
	[InlineData(2, 12, 8, 0, "Patch3 Patch4 Patch5 Ground6 Patch6")]
	[InlineData(3, 5, 4, 0, "Patch2 Ground2")]
	[InlineData(3, 11, 5, 0, "Patch2 Patch3 Ground3")]
	[InlineData(3, 19, 6, 0, "Patch2 Patch3 Patch4 Ground4")]
	[InlineData(3, 20, 8, 0, "Patch2 Patch3 Patch4 Patch5 Ground5")]
	public void EachMissionTierLaysOutItsTrack(int scene, int mission, int maxWayPoint, float groundY, string activePieces)
	{
		Play.Start();
		Play.Race(scene, mission);
		Assert.Equal(maxWayPoint, Play.Get<GameLogics>("Mini_Cooper").maxWayPoint);
		string[] pieces = { "AdditionalTrack_1", "AdditionalTrack_2", "Ground2", "Ground3", "Ground4", "Ground5", "Ground6",
			"Patch2", "Patch3", "Patch4", "Patch5", "Patch6" };
		Assert.Equal(activePieces.Split(' ').Where(p => p != "").OrderBy(p => p), pieces.Where(p => Play.Obj(p) != null).OrderBy(p => p));
		if (scene != 1) return;
		Assert.Equal(groundY, Play.Obj("ground").transform.position.y);
		Assert.Equal(mission <= 5 ? -13.1f : 0, Play.Obj("endPoint").transform.position.x);
	}
}
