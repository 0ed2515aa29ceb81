/*
 * Each frame, rescales the x position captured in Awake by the current aspect ratio relative to
 * 4:3. For example, x=3 at 16:9 becomes 3/1.333*1.778, which is 4.
 */
using System;
using UnityEngine;

[Serializable]
public class XPositionByAspectRatio : MonoBehaviour
{
    private float x;

    public virtual void Awake()
    {
        x = base.transform.position.x;
    }

    public virtual void Update()
    {
        Vector3 position = base.transform.position;
        position.x = x / aspect(4f, 3f) * aspect(Screen.width, Screen.height);
        base.transform.position = position;
    }

    private float aspect(float width, float height)
    {
        return width / height;
    }
}
