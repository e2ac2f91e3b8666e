/*
 * Maps player number 1 or 2 to that player's named axes and buttons in Unity's input settings. Any
 * other number gives 0 or false. Movement merges joystick and keyboard input, and the buttons
 * report single-frame down or up edges.
 */
using UnityEngine;

public static class InputManager
{
    
    /// <summary>
    /// Both sources are added and then clamped, so full right on both gives 2, clamped to 1, while
    /// opposite directions cancel to 0.
    /// </summary>
    public static float MainHorizontal(int player)
    {
        float mainHorizontal = 0;

        if (player == 1)
        {
            mainHorizontal += Input.GetAxis("L_Joystick_P1");
            mainHorizontal += Input.GetAxis("Keyboard_Horizontal_P1");
        }

        if (player == 2)
        {
            mainHorizontal += Input.GetAxis("L_Joystick_P2");
            mainHorizontal += Input.GetAxis("Keyboard_Horizontal_P2");
        }

        mainHorizontal = Mathf.Clamp(mainHorizontal, -1f, 1f);

        return mainHorizontal;
    }

    public static bool JumpButton(int player)
    {
        if (player == 1)
        {
            return Input.GetButtonDown("JumpButton_P1");
        }

        if (player == 2)
        {
            return Input.GetButtonDown("JumpButton_P2");
        }

        return false;
    }

    /// <summary>
    /// True only on the frame the button goes down; ActionButtonUp is the matching release edge.
    /// Callers needing a held state must track it themselves.
    /// </summary>
    public static bool ActionButtonDown(int player)
    {
        if (player == 1)
        {
            return Input.GetButtonDown("ActionButton_P1");
        }

        if (player == 2)
        {
            return Input.GetButtonDown("ActionButton_P2");
        }

        return false;
    }

    public static bool ActionButtonUp(int player)
    {
        if (player == 1)
        {
            return Input.GetButtonUp("ActionButton_P1");
        }

        if (player == 2)
        {
            return Input.GetButtonUp("ActionButton_P2");
        }

        return false;
    }

    /// <summary>
    /// A one-frame press edge, like JumpButton.
    /// </summary>
    public static bool BackButton(int player)
    {
        if (player == 1)
        {
            return Input.GetButtonDown("BackButton_P1");
        }

        if (player == 2)
        {
            return Input.GetButtonDown("BackButton_P2");
        }

        return false;
    }
}
