/*
 * Tests LoginEvent: state 1 shows a slot's collect button, state 2 shows its tick, and state 0
 * shows neither. Collecting slot 0 pays 10000 coins and moves it to state 2. A second collect pays
 * nothing.
 */
using UnityEngine;
using Xunit;

public class LoginEventTests : SceneTest
{
    [Fact]
    public void StartShowsEachSlotAndCollectPaysOnce()
    {
        Transform root = Root();
        var login = Add<LoginEvent>(root);
        login.btnCollect = Objs(root, 14);
        login.ticked = Objs(root, 14);
        GameManager.BonusLoginEvent[0] = 1;
        GameManager.BonusLoginEvent[1] = 2;
        root.gameObject.SetActive(true);
        Host.Run(0.1f);

        Assert.True(login.btnCollect[0].activeSelf);
        Assert.False(login.ticked[0].activeSelf);
        Assert.True(login.ticked[1].activeSelf);
        Assert.False(login.btnCollect[1].activeSelf);
        Assert.False(login.btnCollect[2].activeSelf || login.ticked[2].activeSelf);

        login.OnclickCollect(0);
        Assert.Equal(10000, GameManager.totalCoin);
        Assert.Equal(2, (int)GameManager.BonusLoginEvent[0]);
        Assert.True(login.ticked[0].activeSelf);
        login.OnclickCollect(0);
        Assert.Equal(10000, GameManager.totalCoin);
    }
}
