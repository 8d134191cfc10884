/*
 * Builds the world camera and the menu, steps frames and checks the shared GameVariables, the
 * camera's position and viewport rect, Engine.loadedScene, the logged music start and Engine.quit.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void TheWorldCameraFollowsThePlayerEvenOneThatAppearsLate()
    {
        // Set before the build, so the test can check that the first frame clears it.
        GameVariables.Instance.BattleInitiate = true;
        Transform camera = Program.BuildWorld().transform;
        Program.Run(1);
        Assert.False(GameVariables.Instance.BattleInitiate);
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(3, 4, 0);
        Program.Run(2); // found in the first frame, followed from the next
        // The camera takes the player's x and y but keeps z at -10.
        Assert.Equal(new Vector3(3, 4, -10), camera.position);
        player.transform.position = new Vector3(5, 1, 0);
        Program.Run(1);
        Assert.Equal(new Vector3(5, 1, -10), camera.position);
    }

    [Fact]
    public void TransitionShrinksTheViewportToTheCornerAndOnlyOnceItIsGoneLoadsTheWorkshop()
    {
        CameraController controller = Program.BuildWorld();
        Camera camera = controller.GetComponent<Camera>();
        Program.Run(1);
        controller.Transition();
        Program.Run(1);
        // After one frame the viewport has lost 0.01 on each side.
        Assert.Equal(0.99, camera.rect.width, 4);
        Assert.Equal(0.99, camera.rect.height, 4);
        // Capped at 200 frames, so a viewport that never empties ends the loop and fails at the
        // scene check instead of hanging.
        for (int frame = 0; camera.rect.width > 0 && frame < 200; frame++)
        {
            Assert.Null(Engine.loadedScene);
            // x and y stay at 0, so the viewport shrinks toward the bottom-left corner.
            Assert.Equal(0, camera.rect.x);
            Assert.Equal(0, camera.rect.y);
            Program.Run(1);
        }
        Assert.Equal("Workshop", Engine.loadedScene);
    }

    [Fact]
    public void TheMenuMusicStartsAtTwentySecondsCreditsToggleAndEscapeClosesThemOrQuits()
    {
        CreditToggler menu = Program.BuildMenu();
        Program.Run(1);
        Assert.Contains("AudioSource plays music from 20 s", log.ToString());
        menu.ToggleCredits();
        Assert.True(menu.creditPanel.activeSelf);
        // The first Escape only closes the open credits. The second, with the panel already
        // closed, quits.
        Engine.PressKey(KeyCode.Escape);
        Program.Run(1);
        Assert.False(menu.creditPanel.activeSelf);
        Assert.False(Engine.quit);
        Engine.PressKey(KeyCode.Escape);
        Program.Run(1);
        Assert.True(Engine.quit);
    }
}
