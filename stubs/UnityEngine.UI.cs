// Stand-in for Unity's UI: the text and the scrollbar's filled size, with nothing drawn.
namespace UnityEngine.UI;

public class Text : Component { public string text = ""; }
public class Scrollbar : Component { public float size; }
