using System;
using UnityEngine;
[System.Serializable]
public class PCCurs : MonoBehaviour
{
	public GUITexture CursPic;
	public Vector2 Offset=new Vector2(0,0);

	public virtual void EnableDisable(bool what)
	{
		CursPic.enabled=what;//nicht mehr überflüssig (MenuWin etc.)
		// Moving the picture to -50,-50 keeps it off screen until OnGUI places it again.
		Rect inset=CursPic.pixelInset;inset.x=-50;CursPic.pixelInset=inset;//wieder nach Bildschirmunten damit Cursor nach Wiedereinschalten nicht irgendwo gezeichnet wird.
		inset=CursPic.pixelInset;inset.y=-50;CursPic.pixelInset=inset;
		enabled=what;
	}

	public virtual void OnGUI()//OnGUI mehrmals pro Frame im IDE (Outdatet, heißt "layouting" and "repainting").
	{
		Vector2 maus=Input.mousePosition;//"0/0" liegt für Unity unten links, was für eine PixelInset dumm beim Positionieren ist...
		// Subtracting width and height puts the picture's top right corner on the mouse, since
		// Unity's origin is bottom left.
		Rect inset=CursPic.pixelInset;inset.x=((maus.x-CursPic.pixelInset.width)+Offset.x);CursPic.pixelInset=inset;
		inset=CursPic.pixelInset;inset.y=((maus.y-CursPic.pixelInset.height)+Offset.y);CursPic.pixelInset=inset;
	}
}
