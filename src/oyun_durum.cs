/*
 * Lists game states oyna, dur and game_over, numbered 0 to 2.
 */
using UnityEngine;

public enum oyun_durum
{
    oyna,//0
    dur,//1
    game_over//2
}
