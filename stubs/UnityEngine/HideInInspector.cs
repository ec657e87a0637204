// Stand-in for UnityEngine.HideInInspector: there is no inspector.
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
