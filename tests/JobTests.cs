using UnityEngine;
using Xunit;
using static Play;
using static Scenes;

// One test a job of the game, played through the example's scenes as a player would.
public class JobTests
{
    [Fact]
    public void MenuStartSetsUpTheSdkAndAdsOnTheFirstLoadOnly()
    {
        // The SDK and ads start only on the first load of the menu in the process.
        Assert.Contains("SDK started YOUR_SDK_APP_ID", FirstMenu);
        Assert.Contains("ads initialized YOUR_ADS_GAME_ID", FirstMenu);
        string again = Load("menu");
        Assert.DoesNotContain("SDK started", again);
        Assert.DoesNotContain("ads initialized", again);
    }

    [Fact]
    public void MenuPlayLoadsTheFightAndEscapeQuits()
    {
        Load("menu");
        Assert.Equal("clicked Play", Click("Play"));
        Assert.Contains("scene a", Run(0.05f));
        Load("menu");
        Assert.Contains("quit", Press(KeyCode.Escape));
        Assert.True(Engine.HasQuit);
        // HasQuit is static, so it is reset to keep it from carrying over into other tests.
        Engine.HasQuit = false;
    }

    [Fact]
    public void IntroPlaysHitThenFightThenLetsBothFightersAct()
    {
        Load("a");
        // In the first second only the intro's 0.5 s sound plays; Space does nothing because the
        // fighters are still disabled.
        string early = Press(KeyCode.Space, 1);
        Assert.Contains("sound hit", early);
        Assert.DoesNotContain("sound fight", early);
        Assert.DoesNotContain("attack2", early);
        // At 2 s the intro's 1.5 s event has run, but its 2.5 s event has not.
        Assert.Contains("sound fight", Run(1));
        Assert.True(intro.activeSelf);
        Run(0.5f);
        Assert.False(intro.activeSelf);
        Assert.True(player.enabled && enemy.enabled);
        Assert.Contains("sound attack2", Press(KeyCode.Space));
    }

    [Fact]
    public void ArrowsRunFaceAndStayInTheArenaUpJumpsOnceAndShadowsFollow()
    {
        Fight(1);
        Press(KeyCode.UpArrow, 0.3f);
        Assert.True(player.transform.position.y > 1);
        Press(KeyCode.UpArrow, 0.6f);
        // Exactly 0, because landing snaps the feet to the ground top.
        Assert.Equal(0, player.transform.position.y);
        Assert.Equal("idle", player._ani.state);
        Press(KeyCode.LeftArrow, 0.9f);
        Assert.Equal("run", player._ani.state);
        Assert.Equal(180, player.transform.eulerAngles.y);
        // The player stops at -6.2, the left edge of the arena.
        Assert.Equal(-6.2f, player.transform.position.x);
        Assert.Equal(-6.2f, playerShadow.position.x);
        Release(KeyCode.LeftArrow);
        Assert.Equal("idle", player._ani.state);
        Press(KeyCode.RightArrow, 0.1f);
        Assert.Equal(0, player.transform.eulerAngles.y);
        Assert.True(player.transform.position.x > -6);
        Assert.Equal(enemy.transform.position.x, enemyShadow.position.x);
    }

    [Fact]
    public void DownCrouchesOnTheGroundOnlyAndZShieldsLowInACrouch()
    {
        Fight(1);
        Press(KeyCode.DownArrow);
        Assert.Equal("shit", player._ani.state);
        Press(KeyCode.Z);
        Assert.Equal("shitshield", player._ani.state);
        Release(KeyCode.DownArrow);
        Assert.Equal("shield", player._ani.state);
        Release(KeyCode.Z);
        Assert.Equal("idle", player._ani.state);
        Press(KeyCode.UpArrow, 0.1f);
        Press(KeyCode.DownArrow);
        Assert.Equal("jump", player._ani.state);
    }

    [Fact]
    public void SpaceCombosAndHitsTheOpponentInReachOnly()
    {
        Fight(4);
        string missed = Press(KeyCode.Space, 0.45f);
        Assert.Contains("sound attack2", missed);
        Assert.DoesNotContain("sound hit", missed);
        Until(() => enemy.transform.position.x < -1.9f, 2);
        string combo = Press(KeyCode.Space, 0.3f);
        Assert.Equal("attack1", player._ani.state);
        // Each landed hit takes 0.05 of the bar: one hit leaves 0.95, and three leave 0.85.
        Assert.Equal(0.95f, enemy.hpBar.fillAmount);
        combo += Press(KeyCode.Space, 0.3f);
        Assert.Equal("attack2", player._ani.state);
        combo += Press(KeyCode.Space, 0.3f);
        Assert.Equal("attack3", player._ani.state);
        Assert.Equal(0.85f, enemy.hpBar.fillAmount);
        Assert.Contains("sound hit", combo);
        // The player's mana is at its cap of 10 from the start.
        Assert.Equal(1, player.manaBar.fillAmount);
    }

    [Fact]
    public void LowAndJumpAttacksPlayWithTheAttackSound()
    {
        Fight(5);
        Press(KeyCode.DownArrow);
        Assert.Contains("sound attack2", Press(KeyCode.Space));
        Assert.Equal("shitattack", player._ani.state);
        Run(0.45f);
        Release(KeyCode.DownArrow);
        Press(KeyCode.UpArrow, 0.4f);
        Assert.Contains("sound attack2", Press(KeyCode.Space));
        Assert.Equal("jumpattack", player._ani.state);
        // Replayed as a ground attack on landing.
        Assert.Contains("sound attack2", Run(0.4f));
        Assert.Equal("attack1", player._ani.state);
    }

    [Fact]
    public void OpponentRunsInAttacksAndWaitsWhileThePlayerIsDown()
    {
        Fight(1);
        Run(0.2f);
        Assert.Equal("run", enemy._ani.state);
        Assert.True(Until(() => enemy._stt == EnemyControl.status.attack, 2));
        Assert.Contains("sound attack", Run(0));
        Assert.True(Until(() => player._stt == PlayerControl.status.hitfinal, 5));
        Run(0);
        Assert.True(Until(() => player._stt == PlayerControl.status.idle, 3));
        Assert.DoesNotContain("sound attack", Run(0));
        Assert.Equal("idle", enemy._ani.state);
        // A combo event while the player has stepped back: it runs in and attacks again.
        Fight(1);
        Until(() => enemy._stt == EnemyControl.status.attack, 2);
        Press(KeyCode.LeftArrow, 0.2f);
        // The combo event is sent directly, while the player is out of reach.
        enemy.gameObject.SendMessage("CallAniCallAttack");
        Release(KeyCode.LeftArrow);
        Assert.Equal("run", enemy._ani.state);
        Assert.True(Until(() => enemy._stt == EnemyControl.status.attack, 2));
    }

    [Fact]
    public void OpponentShieldsNearbyAttacksLowAgainstTheLowAttackForOneMana()
    {
        Fight(1);
        Until(() => enemy.transform.position.x < -1.7f, 3);
        Press(KeyCode.Space);
        Assert.Equal("shield", enemy._ani.state);
        Run(0.3f);
        // One shield costs one mana out of ten, so the bar drops from 1 to 0.9.
        Assert.Equal(0.9f, enemy.manaBar.fillAmount);
        Assert.Equal(1, enemy.hpBar.fillAmount);
        Fight(1);
        Press(KeyCode.DownArrow);
        Until(() => enemy.transform.position.x < -1.7f, 3);
        Press(KeyCode.Space);
        Assert.Equal("shitshield", enemy._ani.state);
    }

    [Fact]
    public void FourthUnblockedHitInARowKnocksDownOntoNohitUntilStandingUp()
    {
        Fight(1);
        Assert.True(Until(() => player.hpBar.fillAmount < 1, 5));
        Assert.Contains("sound hit", Run(0));
        Assert.Equal("hit", player._ani.state);
        Until(() => player._stt == PlayerControl.status.hitfinal, 5);
        // Four hits of 0.05 leave 0.8.
        Assert.Equal(0.8f, player.hpBar.fillAmount);
        Assert.Equal(LayerMask.NameToLayer("nohit"), player.gameObject.layer);
        Run(0.3f);
        // The knockdown throws the player upward.
        Assert.True(player.transform.position.y > 0.5f);
        Until(() => player._stt == PlayerControl.status.idle, 3);
        Assert.Equal(LayerMask.NameToLayer("player"), player.gameObject.layer);
        // Attacks at most 10 times, stopping once the enemy is down.
        for (int i = 0; i < 10 && enemy._stt != EnemyControl.status.hitfinal; i++)
            Press(KeyCode.Space, 0.3f);
        Assert.Equal(LayerMask.NameToLayer("nohit"), enemy.gameObject.layer);
        Until(() => enemy._stt == EnemyControl.status.idle, 3);
        Assert.Equal(LayerMask.NameToLayer("enemy"), enemy.gameObject.layer);
    }

    [Fact]
    public void PlayerAtZeroHpLosesAndThePanelShowsASecondLater()
    {
        Fight(1);
        Assert.True(Until(() => manager.losetext.activeSelf, 30));
        string end = Run(0);
        Assert.Contains("sound ko", end);
        Assert.Contains("ad shown", end);
        Assert.True(manager.KO.activeSelf);
        Assert.False(manager.wintext.activeSelf || manager.PanelOver.activeSelf);
        Assert.Equal("hitfinal", player._ani.state);
        Assert.Equal("idle", enemy._ani.state);
        // Space in the second after the KO starts no attack; by then the panel has replaced the
        // KO.
        Assert.DoesNotContain("attack2", Press(KeyCode.Space, 1));
        Assert.True(manager.PanelOver.activeSelf);
        Assert.False(manager.KO.activeSelf);
    }

    [Fact]
    public void OpponentAtZeroHpLosesAndThePlayerWins()
    {
        Fight(1);
        string end = "";
        // At most 300 attacks of 0.3 s, that is 90 s.
        for (int i = 0; i < 300 && !manager.KO.activeSelf; i++)
            end = Press(KeyCode.Space, 0.3f);
        Assert.Contains("sound ko", end);
        Assert.True(manager.wintext.activeSelf);
        Assert.Equal(0, enemy.hpBar.fillAmount);
        Assert.Equal("hitfinal", enemy._ani.state);
        Assert.False(player.enabled);
    }

    [Fact]
    public void ReplayAndHomeWorkOnlyOnTheGameOverPanel()
    {
        Fight(1);
        Assert.Equal("button Replay is not shown", Click("Replay"));
        Until(() => manager.PanelOver.activeSelf, 30);
        Assert.Equal("clicked Replay", Click("Replay"));
        // Replay rebuilds the fight, so the intro plays again and hp is full.
        Run(0.05f);
        Assert.True(intro.activeSelf);
        Assert.Equal(1, player.hpBar.fillAmount);
        Run(2.5f);
        Until(() => manager.PanelOver.activeSelf, 30);
        Click("Home");
        string home = Run(0.05f);
        Assert.Contains("scene menu", home);
        // Returning home does not start the SDK again.
        Assert.DoesNotContain("SDK started", home);
    }
}
