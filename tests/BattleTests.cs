/*
 * Plays the battle level through Play and the start's commands, then reads its fields by name, the
 * saved values and the printed lines. Seen sets define._tutorial0 to 1, the value that the first
 * tutorial's button saves, so the tutorial does not hold up spawning. Time moves only in 0.02 s
 * frames, so spawn times and timers land on those steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The battle (level 3), reached from the room's Start Battle.
public class BattleTests
{
	static void Seen() { define._tutorial0 = 1; }

	[Fact]
	public void Battle_starts_with_its_tables_music_and_the_first_tutorial()
	{
		Play.Battle();
		Assert.Contains("music on", Play.Out());
		Assert.Equal(15, Play.Get<List<MobData>>("m_mobs").Count);
		Assert.Equal(6, Play.Get<_Regen>("m_regen").spawns.Count);
		Assert.NotNull(GameObject.FindWithTag("butTutorial"));
		// While the tutorial is up, three seconds spawn no mob.
		Play.Do("wait 3");
		Assert.Empty(Play.Mobs());
		Play.Do("click butTutorial0");
		Assert.Null(GameObject.FindWithTag("butTutorial"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Play.Saved("tutorial0"));

		// The third tutorial comes up once the first is seen and gun 2 is at level 1. Its name has
		// two (Clone) suffixes, one for each copy made.
		Play.Battle(() => { Seen(); define._upgradGunLv[2] = 1; });
		Assert.Equal("butTutorial2(Clone)(Clone)", GameObject.FindWithTag("butTutorial").name);
		Play.Do("click butTutorial2");
		Assert.Equal(1, Play.Saved("tutorial2"));
	}

	[Fact]
	public void Every_row_of_the_tables_is_read()
	{
		Play.Battle(Seen);
		for (int stage = 0; stage < 134; stage++)
		{
			Play.Send("read_regeninfo", stage);
			Assert.NotEmpty(Play.Get<_Regen>("m_regen").spawns);
		}
		Assert.Equal(3000, Play.Get<List<MobData>>("m_mobs")[14].hp);
		Assert.Equal(5, define.Instance.m_movepartten.Count);
	}

	[Fact]
	public void Waves_spawn_the_stage_kinds_scaled_and_the_boss_after_3_seconds()
	{
		Play.Battle(() => { Seen(); define._stageno = 1; });
		// At 0.6 s the single mob is kind 1 or 6, with 21 or 27 HP by kind. A second later the
		// boss, picked out by its id, has kind 13, 1500 HP and 26 attack.
		Play.Do("wait 0.6");
		GEnemy mob = Assert.Single(Play.Mobs());
		Assert.Contains(Play.Get<int>(mob, "m_kind"), new[] { 1, 6 });
		Assert.Equal(Play.Get<int>(mob, "m_kind") == 1 ? 21 : 27, mob.m_chp);
		Play.Do("wait 1");
		GEnemy boss = Play.Mobs().Single(m => m.m_idnr == 0x4e1f);
		Assert.Equal(new[] { 13, 1500, 26 }, new[] { Play.Get<int>(boss, "m_kind"), boss.m_chp, boss.m_atk });
	}

	[Fact]
	public void A_burst_spawns_regencount_mobs_half_a_second_apart_then_waits_the_interval()
	{
		Play.Battle(Seen);
		List<float> spawns = new List<float>();
		// Mob counts before and after each frame mark the frames where a mob appeared, until there
		// are four. The gaps are rounded to tenths because summed float steps drift.
		for (float time = 0; spawns.Count < 4; time += 0.02f)
		{
			int count = Play.Mobs().Length;
			Play.Do("wait 0.02");
			if (Play.Mobs().Length > count) spawns.Add(time);
		}
		// Stage 1: a 2 s interval and bursts of 2.
		Assert.Equal(new[] { 0.5f, 2f, 0.5f }, new[] { spawns[1] - spawns[0], spawns[2] - spawns[1], spawns[3] - spawns[2] }.Select(t => (float)System.Math.Round(t, 1)));
	}

	[Fact]
	public void The_first_hit_after_the_sort_takes_the_current_attack()
	{
		Play.Battle(Seen);
		Play.Do("wait 1");
		GEnemy[] mobs = Play.Mobs();
		int[] hp = mobs.Select(m => m.m_chp).ToArray();
		// With mobs[0] moved to z 1, the sorted queue applies define._curatk only to mobs[1]: it
		// loses 5, mobs[0] keeps its HP, and the queue empties in that frame.
		mobs[0].transform.position = new Vector3(0, 0, 1);
		define._curatk = 5;
		define.Instance.m_hiteds.AddRange(mobs);
		Play.Do("wait 0.02");
		Assert.Equal(new[] { hp[0], hp[1] - 5 }, mobs.Select(m => m.m_chp).ToArray());
		Assert.Empty(define.Instance.m_hiteds);

		// An attack equal to mobs[1]'s HP kills it within two frames, for one kill and 8 gold.
		define._curatk = hp[1];
		define.Instance.m_hiteds.Add(mobs[1]);
		Play.Do("wait 0.04");
		Assert.Single(Play.Mobs());
		Assert.Equal(new[] { 1, 8 }, new[] { Play.Get<int>("m_killno"), Play.Get<int>("m_goldno") });
	}

	[Fact]
	public void The_bomb_kills_every_mob_and_ends_the_wave()
	{
		Play.Battle(Seen);
		// The 0.04 s wait gives the bomb its Start, which clears every mob, and then the
		// end-of-frame destroys. One of the two bombs is left.
		Play.Do("wait 1", "click butBomb", "wait 0.04");
		Assert.Equal("1", Play.Text("m_bomblabel"));
		Assert.Equal(1, define._bombcount);
		Assert.Empty(Play.Mobs());
		Assert.Equal(2, Play.Get<int>("m_killno"));
		Assert.Empty(Play.Get<_Regen>("m_regen").spawns);
	}

	[Fact]
	public void Nothing_happens_with_no_bomb_left_or_paused()
	{
		// With no bomb left, or while paused, the click does nothing.
		Play.Battle(() => { Seen(); define._bombcount = 0; });
		Play.Do("wait 1", "click butBomb", "wait 0.04");
		Assert.Equal(2, Play.Mobs().Length);
		Play.Battle(Seen);
		Play.Do("click butPause", "click butBomb", "click butResumeGame", "wait 1");
		Assert.Equal(2, define._bombcount);
		Assert.Equal(2, Play.Mobs().Length);
	}

	[Fact]
	public void A_wave_ends_in_the_rush_then_the_clear_and_the_result_pays_the_coins()
	{
		Play.Battle(Seen);
		// Sound 8 follows the end of the first wave. Two seconds on, the next wave lists 4 spawns,
		// and clearing it plays sound 15 and unlocks stage 1.
		Play.Do("wait 1", "click butBomb", "wait 0.1");
		Assert.Contains("sound m_snd[8]", Play.Out());
		Play.Do("wait 2");
		Assert.Equal(4, Play.Get<_Regen>("m_regen").spawns.Count);
		Play.Do("wait 1.2", "click butBomb", "wait 0.1");
		Assert.Contains("sound m_snd[15]", Play.Out());
		Assert.Equal(1, define._stageno);
		Play.Do("wait 2");
		Assert.True(Play.Active("m_resultpanel"));
		// Kills past the first wave's 2 are the rushed ones. With 3 rushed, the label shows 16 +
		// 12 = 28 and 20 coins are saved after rounding down to tens.
		int rushed = int.Parse(Play.Text("m_clearlabel[0]")) - 2;
		Assert.Equal(16 + 4 * rushed, int.Parse(Play.Text("m_clearlabel[2]")));
		Play.Do("click butCloseResult", "wait 2");
		Assert.Contains("level 2", Play.Out());
		Assert.Equal(new[] { (16 + 4 * rushed) / 10 * 10, 1 }, new[] { Play.Saved("coin"), Play.Saved("stageno") });
	}

	[Fact]
	public void Kill_gold_is_8_and_a_third_of_the_stage_halved_in_a_rush_with_a_head_kill_bonus()
	{
		// At stage 30 a kill is worth 8 + 30/3 = 18, so the kill and head kill give 18 + 18 + 2.
		// Once the rush starts, a kill gives 18/2 = 9.
		Play.Battle(() => { Seen(); define._stageno = 30; });
		Play.Send("increase_killcount");
		Play.Send("increase_headkillcount");
		Assert.Equal(18 + 18 + 2, Play.Get<int>("m_goldno"));
		Play.Send("destory_all_enemys");
		Play.Do("wait 0.1");
		int gold = Play.Get<int>("m_goldno");
		Play.Send("increase_killcount");
		Assert.Equal(gold + 9, Play.Get<int>("m_goldno"));
	}

	[Fact]
	public void Only_the_highest_unlocked_stage_unlocks_the_next_and_the_last_leads_to_the_ending()
	{
		// Playing a stage below the highest unlocked one leaves _stageno at 3.
		Play.Start(2, () => { Seen(); define._stageno = 3; });
		Play.Do("click butStageLeft", "click butStartBattle", "wait 3.1");
		Play.Send("destory_all_enemys");
		Play.Do("wait 2.2", "click butCloseResult");
		Assert.Equal(3, define._stageno);

		// From stage 99, two clears show _stageno 100, but once the ending loads it reads 99.
		Play.Battle(() => { Seen(); define._stageno = 99; });
		Play.Send("destory_all_enemys");
		Play.Do("wait 2.2");
		Play.Send("destory_all_enemys");
		Play.Do("wait 2.2");
		Assert.Equal(100, define._stageno);
		Play.Do("click butCloseResult", "wait 2");
		Assert.Contains("level 4", Play.Out());
		Assert.Equal(99, define._stageno);
	}

	[Fact]
	public void Pause_stops_the_battle_resume_goes_on_and_go_to_title_leaves()
	{
		Play.Battle(Seen);
		// While paused for 3 s no mob spawns. A second after resuming there are two, and leaving
		// for the title puts timeScale back to 1.
		Play.Do("click butPause", "wait 3");
		Assert.True(Play.Active("m_pausepanel"));
		Assert.Empty(Play.Mobs());
		Play.Do("click butResumeGame", "wait 1");
		Assert.False(Play.Active("m_pausepanel"));
		Assert.Equal(2, Play.Mobs().Length);
		Play.Do("click butPause", "click butGoTitle", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("level 1", Play.Out());
	}

	[Fact]
	public void Game_over_pays_half_the_gold_rounded_down_to_tens_and_loads_the_title()
	{
		Play.Battle(Seen);
		for (int kill = 0; kill < 7; kill++) Play.Send("increase_killcount");
		Play.Send("set_gameover");
		Play.Do("wait 2");
		Assert.Equal(25, Play.Saved("coin"));
		Assert.Contains("level 1", Play.Out());
	}
}
