// Stand-in for UnityEngine.UI.Button: the inspector wires its clicks to the game's OnBtn methods,
// which the host calls.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
