using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    BattleManager battle;

    // The workshop's monster (heart, arm, leg and a head, which adds nothing: hp 70, attack 30) against
    // the scene's opponent (hp 120, attack 10).
    void Open()
    {
        InventoryScript inventory = Program.BuildWorkshop();
        Program.Run(1);
        Program.Drag(inventory, PartType.heart, 12);
        Program.Drag(inventory, PartType.head, 11);
        Program.Drag(inventory, PartType.arm, 13);
        Program.Drag(inventory, PartType.leg, 17);
        Program.Fight(inventory);
        Assert.Equal("Battle", Engine.loadedScene);
        Engine.loadedScene = null;
        battle = Program.BuildBattle();
    }

    // Runs a frame and notes each count that the countdown label shows.
    void Frame(List<string> shown)
    {
        Program.Run(1);
        if (battle.countdown.gameObject.activeSelf && (shown.Count == 0 || shown[shown.Count - 1] != battle.countdown.text)) shown.Add(battle.countdown.text);
    }

    [Fact]
    public void TheCountdownShowsThreeTwoOneWithAClipAtEachCountAndStartsTheFightersOnce()
    {
        Open();
        List<string> shown = new List<string>();
        for (int frame = 0; frame <= 3 * 60; frame++) Frame(shown);
        Assert.Equal(new[] { "3", "2", "1", "0" }, shown);
        string[] clips = System.Array.FindAll(log.ToString().Split('\n'), line => line.StartsWith("AudioSource"));
        Assert.Equal(new[] { "countdown3", "countdown2", "countdown1", "countdown0" }, System.Array.ConvertAll(clips, line => line.Split(' ')[2]));
        Assert.Equal("100%", battle.playerDamage.text);
        Assert.Equal("100%", battle.opponentDamage.text);
        Program.Run(60);
        Assert.Equal("75%", battle.opponentDamage.text);
    }

    [Fact]
    public void EachHitShowsTheHealthLeftWithTheLesserLossGreenAndEvenLossesWhite()
    {
        Open();
        Program.Run(4 * 60 + 2);
        Assert.Equal("86%", battle.playerDamage.text);
        Assert.Equal("75%", battle.opponentDamage.text);
        Assert.Equal(Color.green, battle.playerDamage.color);
        Assert.Equal(Color.red, battle.opponentDamage.color);
        Object.FindObjectOfType<Player>().damageTaken = 35;
        battle.Damaged();
        Assert.Equal(Color.red, battle.playerDamage.color);
        Assert.Equal(Color.green, battle.opponentDamage.color);
        Object.FindObjectOfType<Player>().damageTaken = 7;
        Object.FindObjectOfType<Opponent>().damageTaken = 12;
        battle.Damaged();
        Assert.Equal("90%", battle.playerDamage.text);
        Assert.Equal(Color.white, battle.playerDamage.color);
        Assert.Equal(Color.white, battle.opponentDamage.color);
    }

    [Fact]
    public void TenSecondsWithNoHitAfterTheFirstTenOfTheFightEndItAndTheWinnerGetsTheLoot()
    {
        Open();
        Object.FindObjectOfType<Opponent>().hp = 30; // felled by the first hit, at 4 s
        int backpack = GameVariables.Instance.backpackList.Count;
        List<string> shown = new List<string>();
        int frames = 0;
        for (; Engine.loadedScene == null && frames < 60 * 60; frames++) Frame(shown);
        Assert.InRange(frames, 23 * 60 - 3, 23 * 60 + 3); // 3 s countdown, 10 s before the idle count runs, then 10 s
        Assert.Equal(new[] { "3", "2", "1", "0", "5", "4", "3", "2", "1", "0" }, shown);
        Assert.Equal("Results", Engine.loadedScene);
        Assert.Equal(Battleresult.win, GameVariables.Instance.battleresult);
        Assert.Equal(backpack + 1, GameVariables.Instance.backpackList.Count);
        Assert.Same(Program.Prefab(PartType.arm), GameVariables.Instance.backpackList[backpack]);
    }

    [Fact]
    public void HitsKeepTheBattleGoing()
    {
        Open();
        Object.FindObjectOfType<Opponent>().hp = 2000;
        Object.FindObjectOfType<Opponent>().attackDamage = 0;
        Program.Run(40 * 60);
        Assert.Null(Engine.loadedScene);
    }

    [Theory]
    [InlineData(10, 60, Battleresult.win, 1)]
    [InlineData(35, 12, Battleresult.lose, 0)]
    [InlineData(7, 12, Battleresult.tie, 0)]
    public void TheLowerFractionLostWinsTheHigherLosesAndOnlyAWinAddsTheLoot(int playerDamage, int opponentDamage, Battleresult result, int loot)
    {
        Open();
        int backpack = GameVariables.Instance.backpackList.Count;
        Object.FindObjectOfType<Player>().damageTaken = playerDamage;
        Object.FindObjectOfType<Opponent>().damageTaken = opponentDamage;
        battle.EndGame();
        Assert.Equal(result, GameVariables.Instance.battleresult);
        Assert.Equal(backpack + loot, GameVariables.Instance.backpackList.Count);
        Assert.Equal("Results", Engine.loadedScene);
    }

    [Fact]
    public void TheCameraEasesToTheFightersMidpointThenToTheSurvivorOnceTheOtherIsFelled()
    {
        Open();
        Object.FindObjectOfType<Opponent>().hp = 30;
        Transform camera = Object.FindObjectOfType<BattleCamera>().transform;
        Program.Run(1);
        Assert.Equal(0.02, camera.position.x, 4); // 1% of the way to (2, 0, -10), between x -2 and 6
        Assert.Equal(-0.1, camera.position.z, 4);
        Program.Run(4 * 60);
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        Program.Run(10 * 60);
        Assert.Equal(-2, camera.position.x, 1);
        Assert.Equal(0, camera.position.y);
        Assert.Equal(-10, camera.position.z, 1);
    }
}
