// Plays the Unity engine's part for one launch of the game: remote settings from key=value
// arguments, the HUD that the scene builds, TimesManager's Start, and PlayerPrefs saved on quit.
using System;
using UnityEngine;

foreach (var setting in args)
{
    var pair = setting.Split('=');
    RemoteSettings.SetBool(pair[0], bool.Parse(pair[1]));
}

var popUp = new GameObject();
popUp.SetActive(false);
UnitZ.Hud = new Hud { PopUpRateUs = popUp };

new TimesManager().SendMessage("Start");
PlayerPrefs.Save();
Console.WriteLine("PopUpRateUs active: " + popUp.activeSelf);
