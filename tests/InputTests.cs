/*
 * Checks that MainHorizontal sums one player's joystick and keyboard axes and clamps the sum to
 * between -1 and 1.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
    [Fact]
    public void MainHorizontalAddsThePlayersOwnAxesClamped()
    {
        Engine.Reset();
        Input.SetAxis("L_Joystick_P1", 0.25f);
        Input.SetAxis("Keyboard_Horizontal_P1", 0.5f);
        Input.SetAxis("Keyboard_Horizontal_P2", -1f);
        Assert.Equal(0.75f, InputManager.MainHorizontal(1));
        Assert.Equal(-1f, InputManager.MainHorizontal(2));
        // Sums outside that range are clamped: -1 + -1 gives -1, and 0.25 + 1 gives 1.
        Input.SetAxis("L_Joystick_P2", -1f);
        Input.SetAxis("Keyboard_Horizontal_P1", 1f);
        Assert.Equal(1f, InputManager.MainHorizontal(1));
        Assert.Equal(-1f, InputManager.MainHorizontal(2));
    }
}
