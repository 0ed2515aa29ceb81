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
        // The index covers 36 cells per texture, laid out as 4 rows of 9. For example, 40 gives
        // texture 1, row 0, column 4.
        int num = (int)Mathf.Floor(i / 9);
        int num2 = (int)Mathf.Floor(i - num * 9);
        TextureNo = (int)Mathf.Floor(i / 36);
        num -= TextureNo * 4;
        GetComponent<Renderer>().material.mainTexture = mainTrikots[TextureNo];
        Material component = GetComponent<Renderer>().material;
        // Row 0 is placed at the top, because the V offset counts up from the bottom.
        component.mainTextureOffset = new Vector2(0.1103144f * (float)num2, 0.25f * (float)(3 - num));
    }

    public void SetOtherTrikots(bool other)
    {
        // TextureNo comes from the last Set call, so Set must run before this.
        GetComponent<Renderer>().material.mainTexture = ((!other) ? mainTrikots[TextureNo] : otherTrikots[TextureNo]);
    }
}
