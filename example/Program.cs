// The start: the startup loading into the main menu, then Play; with the argument "next", the switch to the
// next location after that. Saves go to the folder that PERSISTENT_DATA_PATH names, else ./save.
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Open();
        Scenes.Startup();
        Scenes.Play();
        Report();
        if (args.Contains("next"))
        {
            if (!LevelController.currentLevelData.IsHaveNextLocation())
            {
                Debug.Log("Location " + LevelController.currentLevel + " has no next location");
                return;
            }
            Scenes.Next();
            Report();
        }
    }

    static void Report()
    {
        Debug.Log("Location " + LevelController.currentLevel + ", map " + MapController.MAP_WIDTH + " x " + MapController.MAP_HEIGTH
            + ", advice " + LoadingScreen.instance.progressText.text + ", saved location row 5200/0 = "
            + File.ReadAllLines(DBController.FilePath).First(line => line.StartsWith("5200 0 ")).Split(' ')[2]);
    }
}
