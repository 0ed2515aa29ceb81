using UnityEngine;

public static partial class Host
{
	static void Training()
	{
	}

	static void QuickGame()
	{
	}
}
