// Stand-in for the Unity engine (UnityEngine.Events): plain behaviour that lets the SDK run outside Unity.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        // Inert: no host presses a button here.
        public void AddListener(UnityAction call)
        {
        }
    }
}
