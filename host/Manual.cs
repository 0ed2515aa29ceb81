using UnityEngine;

public static partial class Host
{
	static void Manual()
	{
	}

	static void Instructions()
	{
	}

	static void Remap()
	{
	}
}
