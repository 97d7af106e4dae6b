public class UI_SheZhi
{
    public static bool quchuqidonghuamian; // remove the startup animation
}
