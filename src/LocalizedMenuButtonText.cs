/*
 * Replaces the text of every child TextMesh using key. Awake does this if Localization is already
 * parsed; otherwise Start does it, and done prevents doing it twice.
 */
using UnityEngine;

[System.Serializable]
public class LocalizedMenuButtonText : MonoBehaviour
{
    /// <summary>
    /// True once Awake has localized, which makes Start skip its call.
    /// </summary>
    private bool done;

    public string key;

    public virtual void Start()
    {
        if (!done)
            Localize();
    }

    public virtual void Awake()
    {
        if (Localization.parsed)
        {
            done = true;
            Localize();
        }
    }

    private void Localize()
    {
        TextMesh[] components = GetComponentsInChildren<TextMesh>();
        int i = 0;
        TextMesh[] componentArray = components;
        for (int length = componentArray.Length; i < length; i++)
        {
            TextMesh text = componentArray[i];
            text.text = Localization.Get(key, text.text);
        }
    }
}
