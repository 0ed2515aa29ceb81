/*
 * Builds the objects of the manual, first-start instruction and key-remapping screens, and
 * connects components by setting their public fields as each object is made. Each button and the
 * component it serves hold references to each other, and both sides of every such link are filled
 * here.
 */
using UnityEngine;

public static partial class Host
{
	// The manual: pages of text with up to two pictures, turned by the arrow buttons.
	static void Manual()
	{
		GameObject manual = Obj("Manual");
		ManualAnzeige m = manual.AddComponent<ManualAnzeige>();
		// The four manual texts come in a fixed order: English desktop, English mobile, German
		// desktop, German mobile.
		m.ManualText = new[] { Data("ManualEnglishDesktop.txt"), Data("ManualEnglishMobile.txt"), Data("ManualGermanDesktop.txt"), Data("ManualGermanMobile.txt") };
		m.TextOut = Text("TextOut", "", manual, -12, 7);
		m.TextOutShadow = Text("TextOutShadow", "", manual, -11.9f, 6.9f, 0.1f);
		m.ManualPic = new[] { Obj("ManualPic1", manual), Obj("ManualPic2", manual) };
		foreach (GameObject pic in m.ManualPic) pic.AddComponent<Renderer>();
		m.ManualPics = Blanks(4);
		m.amountOfLines = 8;
		m.PicPos = new Vector4(-8, 3, 8, -3);
		// Each arrow points back at the manual root through ParentObj, and the manual holds both
		// arrows' objects. Only the left arrow sets leftButton; the right one keeps the field's
		// default.
		ManualNextPrevButton left = Button<ManualNextPrevButton>("ButtonLeft", "<", manual, -12, -8);
		left.ParentObj = manual;
		left.leftButton = true;
		m.ButtonLeft = left.gameObject;
		ManualNextPrevButton right = Button<ManualNextPrevButton>("ButtonRight", ">", manual, 12, -8);
		right.ParentObj = manual;
		m.ButtonRight = right.gameObject;
		Button<GetBackToPreviousSceneOnActivation>("Back", "Back", manual, 0, -8).gameObject.AddComponent<LocalizedMenuButtonText>().key = "back";
	}

	// The first start's slides: three planes side by side, moved by the arrows.
	static void Instructions()
	{
		GameObject root = Obj("Instructions");
		GameObject holder = Obj("InstructionPlaneHolder");
		// The three planes are placed 100 apart (0, 100, 200) under the holder. The holder and
		// both arrows then reference each other, and only the right arrow sets right.
		for (int i = 0; i < 3; i++) Obj("InstructionPlane" + (i + 1), holder, i * 100).AddComponent<Renderer>();
		InstructionPlaneHolder h = holder.AddComponent<InstructionPlaneHolder>();
		InstructionPlaneMover left = Button<InstructionPlaneMover>("ArrowLeft", "<", root, -14, 0);
		left.holder = h;
		InstructionPlaneMover right = Button<InstructionPlaneMover>("ArrowRight", ">", root, 14, 0);
		right.holder = h;
		right.right = true;
		h.left = left.gameObject;
		h.right = right.gameObject;
		LoadSceneOnActivation menu = Button<LoadSceneOnActivation>("Continue", "Continue", root, 0, -8);
		menu.scene = "menu";
		menu.gameObject.AddComponent<LocalizedMenuButtonText>().key = "instructionsContinue";
	}

	// Key remapping: RemapMain on CameraPosition, a reset button and one button per key.
	static void Remap()
	{
		GameObject root = Obj("Remap");
		RemapMain r = Obj("CameraPosition").AddComponent<RemapMain>();
		r.Buttons = new GameObject[5];
		string[] names = { "Reset", "Shoot", "Pass", "Zoom", "Teams" };
		for (int i = 0; i < 5; i++)
		{
			// Buttons run down from y 6 to -2 in steps of 2, with Reset first. RemapNo and the
			// Buttons slot both equal i, so the button with RemapNo i is always Buttons[i].
			RemapButton b = Button<RemapButton>(names[i], names[i], root, 0, 6 - 2 * i);
			b.RemapNo = i;
			b.gameObject.AddComponent<Renderer>();
			r.Buttons[i] = b.gameObject;
		}
		// Only Reset gets a localized label; the other four keep the names passed to Button.
		r.Buttons[0].AddComponent<LocalizedMenuButtonText>().key = "remapReset";
		TextMesh info = Text("RemapInfo", "", root, 12, 4);
		DemoStart d = info.gameObject.AddComponent<DemoStart>();
		d.Txt = new[] { info };
		d.RemapText = true;
		LoadSceneOnActivation back = Button<LoadSceneOnActivation>("Back", "Back", root, 0, -8);
		back.scene = "menu";
		back.gameObject.AddComponent<LocalizedMenuButtonText>().key = "back";
	}
}
