/*
 * Checks the five-slot best-score table that GameScript.insertScore keeps in PlayerPrefs, without
 * loading a scene.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreTests
{
    [Fact]
    public void InsertScoreMergesIntoTheFiveBest()
    {
        PlayerPrefs.DeleteAll();
        GameScript.gameMode = GameScript.practiceMode;
        GameScript game = new GameObject("GameScript").AddComponent<GameScript>();
        // In an empty table 4 goes first, and the other four slots are written as 0.
        game.insertScore(4);
        Assert.Equal(new[] { 4, 0, 0, 0, 0 }, Best());
        int[] stored = { 9, 7, 5, 3, 1 };
        for (int i = 0; i < 5; i++)
            PlayerPrefs.SetInt(" Your Best Scores score" + i, stored[i]);
        // 6 goes between 7 and 5, and the lowest score, 1, falls off.
        game.insertScore(6);
        Assert.Equal(new[] { 9, 7, 6, 5, 3 }, Best());
    }

    static int[] Best()
    {
        int[] best = new int[5];
        // A default of -1 tells a missing slot apart from a stored 0.
        for (int i = 0; i < 5; i++)
            best[i] = PlayerPrefs.GetInt(" Your Best Scores score" + i, -1);
        return best;
    }
}
