/*
 * Base for option buttons that show a prefix followed by a localized value. Awake finds the child
 * TextMesh and an optional MakeTextShadow. Start stores the label's existing text as the prefix
 * when usePre is set. SetText writes the prefix plus the localized value and mirrors the result to
 * the shadow.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class AbstractOptionMenuButton : MonoBehaviour
{
    private TextMesh text;

    public bool usePre;

    /// <summary>
    /// Stays null when usePre is false, so SetText shows only the localized value. Subclasses call
    /// base.Start before their first SetText, so this holds the authored label rather than a
    /// replaced one.
    /// </summary>
    private string pre;

    private MakeTextShadow shadow;

    public AbstractOptionMenuButton()
    {
        usePre = true;
    }

    public virtual void Awake()
    {
        text = GetComponentInChildren<TextMesh>();
        shadow = GetComponentInChildren<MakeTextShadow>();
    }

    public virtual void Start()
    {
        if (usePre)
            pre = text.text;
    }

    public virtual void SetText(string value)
    {
        text.text = pre + Localization.Get(value);
        if (shadow)
        {
            StartCoroutine(shadow.SetText(text.text) as IEnumerator);
        }
    }
}
