/*
 * Static state shared by the game's scripts; GameStarted is 0 at the title, 1 while playing and 2
 * once the ball has popped.
 */
using System;

[Serializable]
public class Globals
{
    public static int Score = 0;

    public static int GameStarted = 0;

    public static int SpawnNew = 0;

    public static int AdCounter = 0;
}
