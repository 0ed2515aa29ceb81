/*
 * Localizes every child TextMesh with key once Localization is parsed. It does this in Awake if
 * parsing is already done, otherwise in Start. It can also remove its own GameObject: at once in
 * Awake when deleteFull applies, three seconds after Game.iAction first becomes positive, or at
 * once whenever deleteOnPause is set and Game.oPause is true.
 */
using UnityEngine;

[System.Serializable]
public class LocalizedMenuButtonDeleteFull : MonoBehaviour
{
    /// <summary>
    /// Set when Awake has already localized, so Start does not localize a second time.
    /// </summary>
    private bool done;

    /// <summary>
    /// Ensures the delayed destroy is scheduled only once.
    /// </summary>
    private bool o;

    public string key;

    public bool deleteFull;

    public bool deleteOnPause;

    public virtual void Start()
    {
        if (!done)
            Localize();
    }

    public virtual void Awake()
    {
        if (deleteFull)
            if (!MenuGameVars.oDemo || MenuGameVars.oTraining)
            {
                Object.Destroy(gameObject);
                // Returning here skips localizing an object that is already queued for
                // destruction.
                return ;
            }
        if (Localization.parsed)
        {
            done = true;
            Localize();
        }
    }

    public virtual void Update()
    {
        if (!o && Game.iAction > 0)
        {
            Object.Destroy(gameObject, 3f);
            o = true;
        }
        if (deleteOnPause && Game.oPause)
            Object.Destroy(gameObject);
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
