/*
 * Tints this object's renderer material with textCol once, in Awake.
 */
using UnityEngine;

[System.Serializable]
public class MakeTextColor : MonoBehaviour
{
    public Color textCol = Color.white;

    public virtual void Awake()
    {
        GetComponent<Renderer>().material.color = textCol;
    }
}
