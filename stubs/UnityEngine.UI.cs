// Stand-in for Unity's UI package (UnityEngine.UI): a toggle's state and a button's click.
namespace UnityEngine.UI
{
    public class Toggle : Component
    {
        public bool isOn;
    }

    // onClick holds the handler that the scene wires to the button.
    public class Button : Component
    {
        public System.Action onClick;
    }
}
