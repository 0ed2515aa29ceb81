/*
 * Shows a start notice about the display-size check on InfoLine and its shadow, with the language
 * picked by MenuGameVars.iLanguage, where 0 gives English. Outside demo and preview mode the game
 * object is destroyed after six seconds. In those modes the text shows for five seconds, after
 * which Update clears and hides both meshes and disables the component.
 */
using UnityEngine;

[System.Serializable]
public class FirstGameInfo : MonoBehaviour {

  // GAME

  public TextMesh InfoLine;
  public TextMesh InfoLineShadow;

  private bool oKillMe;
  private float fWaitUntil;

  // Use this for initialization
  public FirstGameInfo()
  {
  }

  public void Awake()
  {
    bool killme;
    if (MenuGameVars.oDemo || MenuGameVars.oPreview)
      killme = false;
    else
      killme = true;

    if (MenuGameVars.iLanguage == 0)
      Init("** Checking size of display **",killme);
    else
      Init("** Bildschirmgröße testen **",killme);
  }

  public void Init(string s, bool killme)
  {
    InfoLine.text = s;
    InfoLineShadow.text = s;
    
    // Update acts only when this is false.
    oKillMe = killme;

    if (killme)
      Destroy(gameObject,6.0f);
    else
    {
      enabled = true;
      InfoLine.GetComponent<Renderer>().enabled = true;
      InfoLineShadow.GetComponent<Renderer>().enabled = true;
      fWaitUntil = Time.time + 5;
    }
  }

	// Update is called once per frame
	public new void Update () {
        if (!oKillMe)
        {
          if (Time.time>fWaitUntil)
          {
            InfoLine.text = string.Empty;
            InfoLineShadow.text = string.Empty;
            InfoLine.GetComponent<Renderer>().enabled = false;
            InfoLineShadow.GetComponent<Renderer>().enabled = false;
            enabled = false;
          }
        }
	}
}
