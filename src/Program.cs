using System;
using UnityEngine;
using Scenes;

/// <summary>
/// The start: builds the shared assets, registers every scene's builder with the host, opens
/// loadingMenu and then reads one command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        boot();
        Host.Run(Console.In);
    }

    /// <summary>
    /// Tests call this after Host.Reset().
    /// </summary>
    public static void boot()
    {
        Host.BuildAssets(SharedAssets.build);

        Host.RegisterScene("loadingMenu", LoadingScenes.buildLoadingMenu);
        Host.RegisterScene("menu", MenuScene.build);
        Host.RegisterScene("loadingGarage", LoadingScenes.buildLoadingGarage);
        Host.RegisterScene("garage", GarageScene.build);
        Host.RegisterScene("loadingRace", LoadingScenes.buildLoadingRace);
        Host.RegisterScene("race", RaceScene.build);

        Host.LoadScene("loadingMenu");
    }
}
