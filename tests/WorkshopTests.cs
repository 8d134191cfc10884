/*
 * Drives the workshop through Program's helpers: Open builds it and runs one frame, Drag asks
 * Program.Drag to put a backpack part of a type into a builder slot, and Count and Green read the
 * backpack and the 5 by 5 builder grid. The tests pin down the starter kit, which slots
 * checkLocations marks green, where placed parts land in builderArray and the grid, the stats
 * text, reset, and the hand-off to GameVariables.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkshopTests : GameTest
{
    /// <summary>
    /// Green compares colours exactly, so a slot tinted any other shade, alpha included, does not
    /// count as green.
    /// </summary>
    static readonly Color green = new Color(0, 1, 0, .8f);
    /// <summary>
    /// Set by Open, which each test calls before it touches the inventory.
    /// </summary>
    InventoryScript inventory;

    void Open()
    {
        inventory = Program.BuildWorkshop();
        Program.Run(1);
    }

    bool Drag(PartType type, int slot) => Program.Drag(inventory, type, slot);

    static int Count(Transform grid, PartType type)
    {
        int count = 0;
        for (int i = 0; i < grid.childCount; i++)
            if (grid.GetChild(i).GetComponent<Part>().type == type) count++;
        return count;
    }

    List<int> Green()
    {
        List<int> slots = new List<int>();
        for (int i = 0; i < inventory.builderGrid.childCount; i++)
            if (inventory.builderGrid.GetChild(i).GetComponent<Image>().color == green) slots.Add(i);
        return slots;
    }

    [Fact]
    public void AnEmptyBackpackGetsTheStarterKitDrawnFromThePlayersName()
    {
        Open();
        Transform backpack = inventory.backpackGrid;
        int arms = Count(backpack, PartType.arm);
        // Only the arm count may vary, between one and two; the rest is one head, one heart, two
        // bodies and two legs, so the backpack holds 6 + arms parts.
        Assert.InRange(arms, 1, 2);
        Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { Count(backpack, PartType.head), Count(backpack, PartType.heart), Count(backpack, PartType.body), Count(backpack, PartType.leg) });
        Assert.Equal(6 + arms, backpack.childCount);
        for (int i = 0; i < backpack.childCount; i++)
        {
            SpriteRenderer renderer = backpack.GetChild(i).GetComponent<SpriteRenderer>();
            Assert.Same(renderer.sprite, renderer.GetComponent<Image>().sprite);
            // Each backpack part is shown through its Image with the same sprite, while its
            // SpriteRenderer stays off.
            Assert.False(renderer.enabled);
        }
        Assert.Equal(25, Count(inventory.builderGrid, PartType.empty));
        Assert.Equal(25, inventory.builderGrid.childCount);

        // A fresh build from a cleared engine must give the same arm count, so the kit comes out
        // the same on every build.
        Engine.Clear();
        Open();
        Assert.Equal(arms, Count(inventory.backpackGrid, PartType.arm));
    }

    [Fact]
    public void ABackpackThatIsNotEmptyIsShownAsItIsLessTheEntriesThatReadAsNull()
    {
        GameObject gone = new GameObject("gone");
        Object.Destroy(gone);
        // The destroyed object is expected to read as null, so both "gone" entries are dropped
        // from the list and the grid, and the leg and arm keep their order.
        GameVariables.Instance.backpackList.AddRange(new[] { Program.Prefab(PartType.leg), gone, gone, Program.Prefab(PartType.arm) });
        Open();
        Assert.Equal(2, GameVariables.Instance.backpackList.Count);
        Assert.Equal(2, inventory.backpackGrid.childCount);
        Assert.Equal(PartType.leg, inventory.backpackGrid.GetChild(0).GetComponent<Part>().type);
        Assert.Equal(PartType.arm, inventory.backpackGrid.GetChild(1).GetComponent<Part>().type);
    }

    [Fact]
    public void BeforeTheFirstPlacementOnlyABodyOrHeartMayGoAnywhere()
    {
        Open();
        // With nothing placed, an arm gets no slot, while a heart lights all 25.
        Assert.False(inventory.checkLocations(Program.InBackpack(inventory, PartType.arm)));
        Assert.Empty(Green());
        Assert.True(inventory.checkLocations(Program.InBackpack(inventory, PartType.heart)));
        Assert.Equal(25, Green().Count);
    }

    [Fact]
    public void AfterItTheFreeNeighboursOfBodiesAndHeartsTurnGreenAndOccupiedSlotsWhite()
    {
        Open();
        Assert.True(Drag(PartType.heart, 12));
        Assert.True(Drag(PartType.arm, 13));
        Assert.True(inventory.checkLocations(Program.InBackpack(inventory, PartType.leg)));
        // Heart at 12 is row 2, column 2. Its neighbours are 7, 11, 13 and 17, and 13 is taken by
        // the arm. The arm's own neighbours 8, 14 and 18 stay unmarked because only bodies and
        // hearts spread.
        Assert.Equal(new List<int> { 7, 11, 17 }, Green());
        Assert.Equal(Color.white, inventory.builderGrid.GetChild(13).GetComponent<Image>().color);
    }

    [Fact]
    public void NeighboursNeverWrapAtAnEdgeOrACorner()
    {
        Open();
        for (int slot = 0; slot < 25; slot++)
        {
            List<int> expected = new List<int>();
            // Added as up, left, right, down, which is ascending order. For example, slot 4 gives
            // 3 and 9, and no 5, because 4 % 5 is 4.
            if (slot >= 5) expected.Add(slot - 5);
            if (slot % 5 > 0) expected.Add(slot - 1);
            if (slot % 5 < 4) expected.Add(slot + 1);
            if (slot < 20) expected.Add(slot + 5);
            Assert.True(Drag(PartType.body, slot));
            inventory.checkLocations(Program.InBackpack(inventory, PartType.arm));
            Assert.Equal(expected, Green());
            // Reset after each slot, so the body just dropped is the only placed part.
            inventory.resetBuilderGrid();
        }
    }

    [Fact]
    public void APlacedPartTakesItsSlotsPlaceAndTheStatsAreShown()
    {
        Open();
        GameObject heart = Program.InBackpack(inventory, PartType.heart);
        Assert.True(Drag(PartType.heart, 12));
        Assert.Same(heart, inventory.builderArray[12]);
        Assert.Same(heart.transform, inventory.builderGrid.GetChild(12));
        Assert.True(Drag(PartType.arm, 13));
        Assert.Equal(25, inventory.builderGrid.childCount);
        // Together with the heart-only stats at 183 (30, 10, 0), this shows the arm adds 20
        // health, 15 weight and 20 attack.
        Assert.Equal("Level: 0\nHealth: 50\nWeight: 25\nAttack: 20", inventory.statsText.text.text);
    }

    [Fact]
    public void ASlotThatIsNotGreenRefusesThePartAndTheColoursReset()
    {
        Open();
        Drag(PartType.heart, 12);
        // Slot 0 is not next to the heart and slot 12 is occupied, so both drops fail and both
        // legs stay in the backpack.
        Assert.False(Drag(PartType.leg, 0));
        Assert.Empty(Green());
        Assert.False(Drag(PartType.leg, 12));
        Assert.Equal(PartType.empty, inventory.builderArray[0].GetComponent<Part>().type);
        Assert.Equal(2, Count(inventory.backpackGrid, PartType.leg));
        Assert.Equal("Level: 0\nHealth: 30\nWeight: 10\nAttack: 0", inventory.statsText.text.text);
    }

    [Fact]
    public void TheLevelIsTheHighestHeadsAndHeadsAddNothingElse()
    {
        GameVariables.Instance.backpackList.AddRange(new[] { Program.Prefab(PartType.heart), Program.Prefab(PartType.head), Program.Prefab(PartType.head) });
        Open();
        Program.InBackpack(inventory, PartType.head).GetComponent<Part>().level = 4;
        Drag(PartType.heart, 12);
        Drag(PartType.head, 11);
        Drag(PartType.head, 13);
        // The level comes from the level-4 head alone, and the other stats equal the heart's
        // alone.
        Assert.Equal("Level: 4\nHealth: 30\nWeight: 10\nAttack: 0", inventory.statsText.text.text);
    }

    [Fact]
    public void ResetReturnsThePlacedPartsAndTheNextPlacementsGoWhereDropped()
    {
        Open();
        int inBackpack = inventory.backpackGrid.childCount;
        Drag(PartType.heart, 12);
        Drag(PartType.arm, 13);
        inventory.resetBuilderGrid();
        Assert.Equal(inBackpack, inventory.backpackGrid.childCount);
        // The returned part's Image is enabled again in the backpack.
        Assert.True(inventory.backpackGrid.GetChild(inBackpack - 1).GetComponent<Image>().enabled);
        Assert.Equal(25, Count(inventory.builderGrid, PartType.empty));
        Assert.True(Drag(PartType.body, 12));
        Assert.True(Drag(PartType.arm, 13));
        // After a reset and new drops, each builderArray entry still sits at its own grid index.
        for (int i = 0; i < 25; i++) Assert.Same(inventory.builderArray[i].transform, inventory.builderGrid.GetChild(i));
    }

    [Fact]
    public void ABuiltMonsterIsReadyAndHandsEverySlotsPartToTheBattle()
    {
        Open();
        Assert.False(inventory.battleReady());
        Drag(PartType.heart, 12);
        Drag(PartType.head, 13);
        Assert.True(inventory.battleReady());
        Assert.Equal(2, inventory.monsterLevel());
        inventory.transferData();
        // One entry per slot, and entry 13 is the very Part placed in slot 13, not a copy.
        Assert.Equal(25, GameVariables.Instance.builderList.Count);
        Assert.Same(inventory.builderArray[13].GetComponent<Part>(), GameVariables.Instance.builderList[13]);
    }
}
