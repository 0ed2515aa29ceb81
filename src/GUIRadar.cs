/*
 * Drives a standalone minimap. Start scales the field and 22 player icons by Screen.height /
 * DefaultScreenY, places the field and derives the world-to-pixel mapping. Update then moves the
 * first Game.iPlayersGesamt icons to those players' world x and z positions every frame.
 */
using UnityEngine;

[System.Serializable]
public class GUIRadar : MonoBehaviour
{
	public GUITexture GUIFeld;
	public GUITexture[] GUIPlayer;
	private int offsetX;
	private int offsetY;
	private Vector2 factor;
	private Vector2 ScreenFactor;
	
	public virtual void Start()
	{
		int i;
		ScreenFactor.x = Screen.width;
		ScreenFactor.x = ScreenFactor.x / MenuGameVars.DefaultScreenX;
		ScreenFactor.y = Screen.height;
		ScreenFactor.y = ScreenFactor.y / MenuGameVars.DefaultScreenY;
		Rect c = GUIFeld.pixelInset;
		c.width = GUIFeld.pixelInset.width * ScreenFactor.y;
		GUIFeld.pixelInset = c;
		Rect e = GUIFeld.pixelInset;
		e.height = GUIFeld.pixelInset.height * ScreenFactor.y;
		GUIFeld.pixelInset = e;
		i=0;
		for(; i<22; i++)
		{
			Rect g = GUIPlayer[i].pixelInset;
			g.width = GUIPlayer[i].pixelInset.width * ScreenFactor.y;
			GUIPlayer[i].pixelInset = g;
			Rect p = GUIPlayer[i].pixelInset;
			p.height = GUIPlayer[i].pixelInset.height * ScreenFactor.y;
			GUIPlayer[i].pixelInset = p;
		}
		Rect r = GUIFeld.pixelInset;
		r.y = GUIFeld.pixelInset.y * ScreenFactor.x;
		GUIFeld.pixelInset = r;
		Rect t = GUIFeld.pixelInset;
		// The field's top edge ends up 50 pixels below its anchor.
		t.y = -50 - GUIFeld.pixelInset.height;
		GUIFeld.pixelInset = t;
		// Half-icon offsets centre each icon on its mapped point.
		offsetX = (int)(GUIFeld.pixelInset.x - GUIPlayer[0].pixelInset.width/2);
		offsetY = (int)(GUIFeld.pixelInset.y - GUIPlayer[0].pixelInset.height/2);
		// Pixel = (world + vEcke) * factor + offset, so world 0 lands at the field's centre and
		// ±vEcke at its edges.
		factor.x = GUIFeld.pixelInset.width / Game.vEcke.x / 2;
		factor.y = GUIFeld.pixelInset.height / Game.vEcke.y / 2;
	}
	
	public virtual void Update()
	{
		int i;
		// Icons past iPlayersGesamt are not moved.
		for(i=0;i<Game.iPlayersGesamt;i++)
		{
			Rect b = GUIPlayer[i].pixelInset;
			b.x = (Game.Players[i].transform.position.x + Game.vEcke.x) * factor.x + offsetX;
			GUIPlayer[i].pixelInset = b;
			Rect d = GUIPlayer[i].pixelInset;
			d.y = (Game.Players[i].transform.position.z + Game.vEcke.y) * factor.y + offsetY;
			GUIPlayer[i].pixelInset = d;
		}
	}
	
	public virtual void Main()
	{
	}
}
