/*
 * Stores one difficulty's ball spawn-interval ranges, in seconds, and numbers each instance in
 * order of construction; the static current field holds the level in play.
 */
using UnityEngine;

public class difficultyLevels
{
    public static string[] levelsNames = { "< Easy >", "< Hard >" };
    public static int counter = 0;
    public float BallRespawnMinimum;
    public float BallRespawnMaximum;
    public float WhiteBallRespawnMinimum;
    public float WhiteBallRespawnMaximum;

    public int levelNumber;

    public difficultyLevels(float min, float max, float whiteMin,  float whiteMax)
    {
        BallRespawnMinimum = min;
        BallRespawnMaximum = max;
        WhiteBallRespawnMinimum = whiteMin;
        WhiteBallRespawnMaximum = whiteMax;
        // The first instance built gets 0 and the second gets 1. The counter then also gives the
        // number of levels, which the menu uses to cycle.
        levelNumber = counter;
        counter++;
    }

    public static difficultyLevels current;
}
