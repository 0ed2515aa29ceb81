using UnityEngine;

public static partial class Host
{
	static void Tournament()
	{
	}

	static void Tabelle()
	{
	}

	static void TabelleKO()
	{
	}
}
