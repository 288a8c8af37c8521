/*
 * Swaps a UI image between two sprites and flips a highlight renderer as the pointer enters or
 * leaves.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonStates : MonoBehaviour
{
    public Sprite[] icon;
    public Image imgRenderer;
    public SpriteRenderer highlight;


    // Use this for initialization
    public void Awake()
    {
    }

    public void OnHover()
    {
        // The icon array needs at least two sprites.
        imgRenderer.sprite = icon[1];
        // This toggles rather than sets, so the highlight shows on hover only if it starts
        // disabled and hover and exit calls alternate.
        highlight.enabled = !highlight.enabled;
    }
    public void OnExit()
    {
        imgRenderer.sprite = icon[0];
        highlight.enabled = !highlight.enabled;
    }
}
