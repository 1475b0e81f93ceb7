/*
 * Menu states; controllers are only assigned during PLAYERSELECT.
 */
using UnityEngine;
public enum MainMenuState
{
     MAINMENU,
     PLAYERSELECT,
     CREDITS,
     NONE
}
