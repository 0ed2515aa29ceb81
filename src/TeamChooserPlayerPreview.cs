/*
 * Shows one shirt cell from sheets of 9 columns by 4 rows, 36 cells per texture. For example,
 * Set(40) gives row 4, column 4 and TextureNo 1, so row becomes 0, mainTrikots[1] is used and the
 * offset is about (0.441, 0.75). SetOtherTrikots swaps the sheet but keeps that offset, relying on
 * TextureNo from the last Set.
 */
using System;
using UnityEngine;

[Serializable]
public class TeamChooserPlayerPreview : MonoBehaviour
{
    public Texture[] mainTrikots;

    public Texture[] otherTrikots;

    public int TrSchTou;

    private int TextureNo;

    public void Set(int i)
    {
        int row = (int)Mathf.Floor(i / 9);
        int column = (int)Mathf.Floor(i - row * 9);
        TextureNo = (int)Mathf.Floor(i / 36);
        row -= TextureNo * 4;
        GetComponent<Renderer>().material.mainTexture = mainTrikots[TextureNo];
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0.1103144f * column, 0.25f * (3 - row));
    }

    public void SetOtherTrikots(bool other)
    {
        GetComponent<Renderer>().material.mainTexture = ((!other) ? mainTrikots[TextureNo] : otherTrikots[TextureNo]);
    }
}
