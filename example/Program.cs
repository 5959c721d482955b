// The host's part for one scene, the way the engine would run it: a result screen with the
// player's level box and a score that counts up, driven frame by frame through the engine stand-in.
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        var root = new GameObject("LevelRoot");
        UILabel exp = Child<UILabel>(root, "Exp");
        UILabel level = Child<UILabel>(root, "Level");
        UISlider gauge = Child<UISlider>(root, "ExpGauge");

        var infoObject = new GameObject("LevelInfo");
        infoObject.SetActive(false);
        LevelInfo info = infoObject.AddComponent<LevelInfo>();
        info.root = root;
        info.Exp = 40;
        info.Level = 7;
        infoObject.SetActive(true);

        var scoreObject = new GameObject("Score");
        UILabel score = scoreObject.AddComponent<UILabel>();
        scoreObject.AddComponent<IncreaseLabel>().SetAccountResult(500);

        for (int frame = 1; frame <= 125; frame++)
        {
            Engine.Frame(1f / 60f);
            if (frame % 30 == 0 || frame == 125)
                Console.WriteLine("t={0:F2}s  level {1}  exp {2} (gauge {3:F2})  score {4}",
                    Time.time, level.text, exp.text, gauge.sliderValue, score.text);
        }
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }
}
