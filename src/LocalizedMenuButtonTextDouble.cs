/*
 * Localizes every child TextMesh, like the single-key variant, but picks between two keys. Awake
 * localizes if Localization is parsed; otherwise Start does.
 */
using UnityEngine;

[System.Serializable]
public class LocalizedMenuButtonTextDouble : MonoBehaviour
{
    private bool done;

    public string key;

    public string keyB;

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
            // key is used only when TabelleKO[15, 1] equals -1; any other value selects keyB. The
            // test runs again for each TextMesh.
            if (MenuGameVars.TabelleKO[15, 1] == -1)
                text.text = Localization.Get(key, text.text);
            else
                text.text = Localization.Get(keyB, text.text);
        }
    }
}
