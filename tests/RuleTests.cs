/*
 * Drives seeded fights through Play's frame loop and checks the hp and mana bars after shield and
 * attack keys.
 */
using UnityEngine;
using Xunit;
using static Play;
using static Scenes;

// The rules that the jobs rest on: shields against the low attack, and blocking while mana lasts.
public class RuleTests
{
    [Fact]
    public void StandingShieldFailsAgainstTheLowAttack()
    {
        Fight(1);
        Press(KeyCode.Z);
        Assert.True(Until(() => player.hpBar.fillAmount < 1, 30));
        // Mana is still left, so the hit came through with the shield up rather than after it ran
        // dry.
        Assert.True(enemy._isShit);
        Assert.True(player.manaBar.fillAmount >= 0.1f);
    }

    [Fact]
    public void LowShieldBlocksEveryAttackUntilManaRunsOutAndLandedHitsGiveManaBack()
    {
        Fight(3);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Z);
        bool low = false;
        // low latches any frame where enemy._isShit was set, so the wait ends only after such a
        // frame and a lost hit point.
        Assert.True(Until(() => (low |= enemy._isShit) && player.hpBar.fillAmount < 1, 60));
        Assert.Equal(0, player.manaBar.fillAmount);
        Release(KeyCode.Z);
        Release(KeyCode.DownArrow);
        // Waits for an idle player and an unshielded enemy before the Space attack.
        Until(() => player._stt == PlayerControl.status.idle && enemy._stt != EnemyControl.status.shield, 3);
        Press(KeyCode.Space, 0.3f);
        Assert.Equal(0.05f, player.manaBar.fillAmount);
    }
}
