// Stand-in for the UnitZ kit's HUD, outside code that no registry serves: the static Hud that the
// scene sets, holding the rate pop-up.
using UnityEngine;

public static class UnitZ
{
    public static Hud Hud;
}

public class Hud
{
    public GameObject PopUpRateUs;
}
