// Stand-in for the Unity engine: the images and buttons of its UI.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Color color = new(1, 1, 1, 1);
    public Sprite sprite;
    public override string ToString() => $"Image {color} {sprite?.name}";
}

public class Button : Behaviour { public Image image; }
