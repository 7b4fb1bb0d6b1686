/*
 * Runs the logo, title, room and ending levels through Play, drives them with the start's tap,
 * click, check and wait commands, and checks widget state, saved values and the printed sound,
 * music, ad, purchase and level lines. A wait is rounded to 0.02 s frames, so checks at 3.9 s and
 * 4.1 s fall on either side of a 4 s timer. Level loads go through AutoFade, so tests wait past
 * its fade before looking for the level line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The logo, the title, the room and the ending.
public class MenuTests
{
	[Fact]
	public void Logo_plays_its_sound_and_loads_the_title_after_4_seconds()
	{
		// At 3.9 s the logo's 4 s timer has not run out; at 4.1 s it has. The further 2 s let the
		// fade reach its load.
		Play.Start(0);
		Play.Do("wait 3.9");
		Assert.Contains("sound m_snd[0]", Play.Out());
		Assert.False(AutoFade.Instance.m_Fading);
		Play.Do("wait 0.2");
		Assert.True(AutoFade.Instance.m_Fading);
		Play.Do("wait 2");
		Assert.Contains("level 1", Play.Out());
	}

	[Fact]
	public void Title_shows_the_menu_on_a_tap_and_starts_the_game()
	{
		Play.Start(1);
		Play.Do("wait 1");
		Assert.False(Play.Active("m_startgame"));
		// Waiting alone leaves the menu hidden; a single tap frame shows it.
		Play.Do("tap");
		Assert.True(Play.Active("m_startgame"));
		Play.Do("click butStartGame", "wait 2");
		Assert.Contains("level 2", Play.Out());
	}

	[Fact]
	public void Options_apply_at_once_are_saved_and_read_in_battle()
	{
		Play.Start(1);
		Play.Do("tap", "click butOption");
		Assert.True(Play.Active("m_panel_option"));
		Play.Out();
		// Each check builds a checkbox named after the button with the given state and sends it to
		// the level's OnActivate. "music off" is printed only because music was playing.
		Play.Do("check butMusic off", "check butSound off", "check butVibrate off");
		Assert.Contains("music off", Play.Out());
		Assert.False(define._enablesound);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Play.Saved("music"), Play.Saved("sound"), Play.Saved("vibrate") });
		Play.Do("click butBackOption");
		Assert.False(Play.Active("m_panel_option"));
		Assert.True(Play.Active("m_panel_main"));

		// _enablemusic is set true before the battle, yet no music starts, so the battle follows
		// the saved 0. The checks then turn the music back on.
		define._enablemusic = true;
		Play.Restart(3);
		Play.Do("wait 0.1");
		Assert.DoesNotContain("music on", Play.Out());
		Play.Do("check butMusic on", "check butSound on");
		Assert.Contains("music on", Play.Out());
		Assert.Equal(1, Play.Saved("sound"));
	}

	[Fact]
	public void Reset_YES_writes_the_fresh_save_and_NO_changes_nothing()
	{
		Play.Start(1, () => { define._coin = 5000; define._stageno = 7; define._bombcount = 9; define._upgradGunLv[2] = 4; define._tutorial0 = 1; });
		// NO leaves every saved value as it was set up. YES saves the fresh values, including two
		// bombs and gun 0 at level 1, and returns to the main panel.
		Play.Do("tap", "click butOption", "click butReset", "click butResetNO");
		Assert.Equal(new[] { 5000, 7, 9, 4, 1 }, new[] { Play.Saved("coin"), Play.Saved("stageno"), Play.Saved("bombcount"), Play.Saved("gun2"), Play.Saved("tutorial0") });
		Play.Do("click butOption", "click butReset", "click butResetYES");
		Assert.Equal(new[] { 0, 0, 2, 1, 0, 0 }, new[] { Play.Saved("coin"), Play.Saved("stageno"), Play.Saved("bombcount"), Play.Saved("gun0"), Play.Saved("gun2"), Play.Saved("tutorial0") });
		Assert.True(Play.Active("m_panel_main"));
	}

	[Fact]
	public void Help_opens_and_a_tap_after_half_a_second_closes_it()
	{
		Play.Start(1);
		// A tap right after opening help does not close it; a tap after 0.5 s does.
		Play.Do("tap", "click butHelp", "tap");
		Assert.True(Play.Active("m_panel_tutorial"));
		Play.Do("wait 0.5", "tap");
		Assert.False(Play.Active("m_panel_tutorial"));
		Assert.True(Play.Active("m_panel_main"));
	}

	[Fact]
	public void Stage_select_stays_within_the_unlocked_stages_and_plays_the_chosen_one()
	{
		Play.Start(2, () => define._stageno = 2);
		// With _stageno 2 the display reaches 3 and goes down to 1, one above the index. Starting
		// after one right click plays index 1, whose boss is 13.
		Play.Do("click butStageRight");
		Assert.Equal("3", Play.Text("m_stagenum_main"));
		Play.Do("click butStageLeft", "click butStageLeft", "click butStageLeft");
		Assert.Equal("1", Play.Text("m_stagenum_main"));
		Play.Do("click butStageRight", "click butStartBattle", "wait 2");
		Assert.Contains("level 3", Play.Out());
		Assert.Equal(1, define._stagecu);
		Assert.Equal(13, Play.Get<_Regen>("m_regen").boss);
	}

	[Fact]
	public void Upgrades_are_bought_through_the_dialog()
	{
		Play.Start(2, () => define._coin = 40000);
		// Each YES takes the shown price: 40000 − 500 = 39500 for gun 1, then −3000 for a third
		// bomb, then −200 for the HP step. NO on max bullets leaves state0 at 1, and m_panel[6] is
		// shut.
		Play.Do("click butUpgrad", "click butUpgradWeapon01");
		Assert.Equal("500", Play.Text("m_upgrad_confirm_price"));
		Assert.Equal("a automatic rifle is\nobtained.", Play.Text("m_upgrad_comment"));
		Play.Out();
		Play.Do("click butUpgradYES");
		Assert.Contains("sound m_snd[5]", Play.Out());
		Assert.Equal("39500", Play.Text("m_totalgold[0]"));
		Assert.Equal(new[] { 39500, 1 }, new[] { Play.Saved("coin"), Play.Saved("gun1") });

		Play.Do("click butUpgradWeapon05");
		Assert.Equal("3000", Play.Text("m_upgrad_confirm_price"));
		Assert.Equal("a bomb is obtained.", Play.Text("m_upgrad_comment"));
		Play.Do("click butUpgradYES");
		Assert.Equal(new[] { 36500, 3 }, new[] { Play.Saved("coin"), Play.Saved("bombcount") });

		Play.Do("click butPassive", "click butHP");
		Assert.Equal("200", Play.Text("m_upgrad_confirm_price"));
		Assert.Equal("Increase the stamina.", Play.Text("m_upgrad_comment"));
		Play.Do("click butUpgradYES", "click butMaxBullet", "click butUpgradNO");
		Assert.Equal(new[] { 36300, 2, 1 }, new[] { Play.Saved("coin"), Play.Saved("state1"), Play.Saved("state0") });
		Assert.False(Play.Active("m_panel[6]"));
	}

	[Fact]
	public void Prices_follow_each_kind_of_item()
	{
		Play.Start(2);
		// Prices depend on the current levels: type 0 costs 500 at level 3 and 100 at level 1, and
		// types 2 to 4 at level 0 cost 2000, 8000 and 32000.
		define._upgradGunLv = new[] { 3, 0, 2, 2, 2 };
		define._upgradStateLv = new[] { 3, 2, 1, 3 };
		int[] prices = new int[10];
		for (int type = 0; type < 10; type++) prices[type] = (int)Play.Call("get_price", type);
		Assert.Equal(new[] { 500, 500, 600, 1000, 10000, 3000, 900, 400, 10000, 40000 }, prices);
		define._upgradGunLv = new[] { 1, 2, 0, 0, 0 };
		Assert.Equal(new[] { 100, 400, 2000, 8000, 32000 }, new[] { 0, 1, 2, 3, 4 }.Select(type => (int)Play.Call("get_price", type)).ToArray());
	}

	[Fact]
	public void An_upgrade_is_refused_when_coins_are_short_or_the_item_is_maxed()
	{
		// 400 coins are short of gun 1's 500, and gun 0 at 31 and 99 bombs count as maxed. Each
		// refusal plays m_snd[4] and changes nothing.
		Play.Start(2, () => { define._coin = 400; define._upgradGunLv[0] = 31; define._bombcount = 99; });
		Play.Do("click butUpgrad");
		foreach (string item in new[] { "butUpgradWeapon01", "butUpgradWeapon00", "butUpgradWeapon05" })
		{
			Play.Out();
			Play.Do("click " + item, "click butUpgradYES");
			Assert.Contains("sound m_snd[4]", Play.Out());
		}
		Assert.Equal(new[] { 400, 0, 31, 99 }, new[] { define._coin, define._upgradGunLv[1], define._upgradGunLv[0], define._bombcount });
	}

	[Fact]
	public void Room_panels_open_and_each_back_button_returns()
	{
		Play.Start(2);
		// butUpgrad hides m_panel[0] and shows [1] and [4]. Each back button undoes its own step,
		// and butBackMain leaves for the title.
		Play.Do("click butUpgrad");
		Assert.Equal(new[] { false, true, true }, new[] { Play.Active("m_panel[0]"), Play.Active("m_panel[1]"), Play.Active("m_panel[4]") });
		Play.Do("click butPassive");
		Assert.Equal(new[] { false, true }, new[] { Play.Active("m_panel[1]"), Play.Active("m_panel[2]") });
		Play.Do("click butGetMore");
		Assert.Equal(new[] { true, false }, new[] { Play.Active("m_panel[3]"), Play.Active("m_panel[2]") });
		Play.Do("click butBackCash");
		Assert.Equal(new[] { false, true, true }, new[] { Play.Active("m_panel[3]"), Play.Active("m_panel[2]"), Play.Active("m_panel[4]") });
		Play.Do("click butWeapon", "click butBackWeapon");
		Assert.Equal(new[] { true, false, false }, new[] { Play.Active("m_panel[0]"), Play.Active("m_panel[1]"), Play.Active("m_panel[4]") });
		Play.Do("click butBackMain", "wait 2");
		Assert.Contains("level 1", Play.Out());
	}

	[Fact]
	public void Cash_shop_grants_nothing_unpaid_and_a_completed_purchase_grants_and_stops_ads()
	{
		Play.Start(2);
		// The billing class never pays, so the five cash buttons change nothing. success_purchase
		// is then sent by hand for each product, giving 630000 coins, 60 more bombs and the
		// purchase flag that hides ads.
		Play.Do("click butCash0", "click butCash1", "click butCash2", "click butCash3", "click butCash4");
		Assert.Contains("purchase gz1bomb01 not paid", Play.Out());
		Assert.Equal(new[] { 0, 2, 0 }, new[] { define._coin, define._bombcount, define._ispurchase });
		foreach (string id in new[] { "gz1gold0", "gz1gold01", "gz1gold02", "gz1bomb00", "gz1bomb01" })
			Play.Send("success_purchase", new PurchaseInfo { productId = id });
		Assert.Contains("ads hidden", Play.Out());
		Assert.Equal("630000", Play.Text("m_totalgold[0]"));
		Assert.Equal(new[] { 630000, 62, 1 }, new[] { Play.Saved("coin"), Play.Saved("bombcount"), Play.Saved("ispurchase") });
	}

	[Fact]
	public void Ads_show_in_the_room_until_something_is_bought_and_hide_when_it_closes()
	{
		// Ads show on entering the room and hide on leaving it; with _ispurchase 1 they never
		// show.
		Play.Start(2);
		Assert.Contains("ads shown", Play.Out());
		Play.Do("click butBackMain", "wait 2");
		Assert.Contains("ads hidden", Play.Out());
		Play.Start(2, () => define._ispurchase = 1);
		Assert.DoesNotContain("ads shown", Play.Out());
	}

	[Fact]
	public void Ending_loads_the_title_after_6_seconds()
	{
		// As with the logo, 5.9 s and 6.1 s fall on either side of the 6 s timer.
		Play.Start(4);
		Play.Do("wait 5.9");
		Assert.False(AutoFade.Instance.m_Fading);
		Play.Do("wait 0.2");
		Assert.True(AutoFade.Instance.m_Fading);
		Play.Do("wait 3");
		Assert.Contains("level 1", Play.Out());
	}
}
