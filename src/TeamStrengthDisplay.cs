/*
 * Draws a team's strength as a bar of level 1 to 6: one plus the count of thresholds reached. Both
 * texture scale and x scale become level/6 of the full size; for example, 1000 reaches three
 * thresholds, giving level 4 and 4/6 width. Awake must run before Set so the original width is
 * known.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamStrengthDisplay : MonoBehaviour
{
    private float startScale;

    public virtual void Awake()
    {
        startScale = base.transform.localScale.x;
    }

    public virtual void Set(int s)
    {
        int level = 1;
		int[] thresholds = new int[]
		{
            650, 800, 950, 1100, 1300
		};
		foreach (int threshold in thresholds)
		{
            if (s >= threshold)
            {
                level++;
            }
		}
        GetComponent<Renderer>().material.mainTextureScale = new Vector2(level / 6f, 1f);
        Vector3 localScale = base.transform.localScale;
        localScale.x = startScale / 6f * level;
        base.transform.localScale = localScale;
    }
}
