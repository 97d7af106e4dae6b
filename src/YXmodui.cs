using UnityEngine;

public class YXmodui : MonoBehaviour
{
    public static YxMod _instance;

    // Loads the game settings that the player saved
    public static void YouXi_UiSheZhi()
    {
        UI_SheZhi.quchuqidonghuamian = PlayerPrefs.GetInt("quchuqidonghuamian") == 1;
    }
}
