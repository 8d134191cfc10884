/*
 * Builds the eight effect demos, steps frames and reads the console log: nothing may appear in the
 * first 19 frames, each demo must have logged by frame 21, and over the next 600 frames every line
 * must name one of its own demo's effects.
 */
using System;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void EachDemoFiresOnlyItsOwnEffectsAtItsOwnPositionFromAThirdOfASecond()
    {
        string[] own = { "Lightning Electric", "Shield Bubble", "Slash Claw SplatterBlood", "Sparks Consume", "Poison Dark", "Fire Earth Ice Water", "Heal", "Warp Explode" };
        Program.BuildEffects();
        Program.Run(19); // 0.317 s
        Assert.Equal("", log.ToString());
        Program.Run(2); // 0.35 s: every demo has fired once
        string first = log.ToString();
        Program.Run(600);
        string[] lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        int atOwnPositions = 0;
        for (int demo = 0; demo < 8; demo++)
        {
            // Demo n is expected at x = n + 2, so demo 0 owns the lines that end in " at " plus
            // the text of Vector3(2, 0, 0).
            string at = " at " + new Vector3(demo + 2, 0, 0);
            string[] mine = Array.FindAll(lines, line => line.EndsWith(at));
            Assert.Contains(at, first);
            Assert.All(mine, line => Assert.Contains(line.Split(' ')[0], own[demo].Split(' ')));
            atOwnPositions += mine.Length;
        }
        // A line that no demo claims would make the two totals differ.
        Assert.Equal(lines.Length, atOwnPositions);
    }
}
