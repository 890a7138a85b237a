// Stand-in for Unity's UI package (UnityEngine.UI): the Image and Text members the game's scripts use.
// Nothing is drawn; the values are kept for whoever reads them.
namespace UnityEngine.UI
{
  public class Image : Behaviour
  {
    public float fillAmount = 1f;


    public RectTransform rectTransform
    {
      get { return (RectTransform)transform; }
    }
  }


  public class Text : Behaviour
  {
    public string text;
  }
}
