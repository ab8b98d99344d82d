using UnityEngine;
using UnityEngine.UI;

public class UiHeart : MonoBehaviour
{
    Image image;
    [SerializeField] Sprite[] sprites;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }
    /// <summary>
    /// Always switches to the second sprite, so the array needs at least two entries.
    /// </summary>
    public  void ChangeImage()
    {
        image.sprite = sprites[1];
    }
}
