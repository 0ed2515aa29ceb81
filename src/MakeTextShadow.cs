using UnityEngine;
using System.Collections;

[System.Serializable]
public class MakeTextShadow : MonoBehaviour
{
    private TextMesh text;

    public Color shadowColor = Color.black;

    /// <summary>
    /// The default offset shifts the shadow 0.18 along x, -0.2 along y and 0.1 along z.
    /// </summary>
    public Vector3 offset = new Vector3(0.18f, -0.2f, 0.1f);

    /// <summary>
    /// Builds a child TextMesh that copies this text's font and layout, shifted by offset in world
    /// space and tinted shadowColor.
    /// </summary>
    public virtual void Start()
    {
        GameObject go = new GameObject("Text Shadow");
        go.transform.parent = transform;
        go.transform.position = transform.position + offset;
        go.transform.rotation = transform.rotation;
        go.transform.localScale = new Vector3(1, 1, 1);
        TextMesh shadowText = GetComponent<TextMesh>();

        text = go.AddComponent<TextMesh>();
        text.text = shadowText.text;
        text.font = shadowText.font;
        text.characterSize = shadowText.characterSize;
        text.anchor = shadowText.anchor;
        text.fontSize = shadowText.fontSize;
        text.fontStyle = shadowText.fontStyle;
        text.GetComponent<Renderer>().material = shadowText.GetComponent<Renderer>().material;
        // The color is set through the shadow's own material, so the original text keeps its
        // color.
        text.GetComponent<Renderer>().material.color = shadowColor;
    }

    /// <summary>
    /// This is a coroutine so callers can use it before Start has built the shadow. It waits
    /// frame by frame while text is still unset.
    /// </summary>
    public virtual IEnumerator SetText(string s)
    {
        while (!text)
        {
            yield return null;
        }
        text.text = s;
    }
}
