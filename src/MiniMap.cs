/// <summary>
/// A Unity component type that declares no members of its own.
/// </summary>
public class MiniMap : UnityEngine.MonoBehaviour
{
}
