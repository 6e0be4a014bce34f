// The start: plays the Unity player's part. It loads LoadingFirst and runs frames until the menu is up;
// then each line of standard input, "<object> <method>", is a tap on that object, followed by a second
// of frames and the name of the active scene. At the end of input the player quits.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

GameScenes.Register();
SceneManager.LoadScene("LoadingFirst");
while (SceneManager.GetActiveScene().name != "Menu")
{
    Host.Frame(1f / 60);
}
Host.Frame(1f / 60);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] tap = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (tap.Length < 2)
    {
        continue;
    }
    GameObject target = GameObject.Find(tap[0]);
    if (target == null)
    {
        Console.WriteLine(tap[0] + " is not in the scene");
    }
    else
    {
        target.SendMessage(tap[1]);
    }
    Host.Run(1);
    Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
}
Host.Quit();
