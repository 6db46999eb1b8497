/*
 * Holds a static current game; construction creates its Player.
 */
using UnityEngine;

public class Game
{
    public static Game currentgame;
    public Player spacetrain;

    public Game() //init data 
    {
        spacetrain = new Player();
    }
}
