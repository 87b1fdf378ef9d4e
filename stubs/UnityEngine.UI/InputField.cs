// Stand-in for UnityEngine.UI.InputField: a Selectable the game only refers to.
namespace UnityEngine.UI
{
    public class InputField : Selectable { }
}
