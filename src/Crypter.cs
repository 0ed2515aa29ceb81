/*
 * Every method returns its value argument unchanged and ignores pw, except CryptIntToString, which
 * returns null.
 */
using UnityEngine;

[System.Serializable]
public class Crypter : MonoBehaviour {

	public Crypter () {
	
	}

	public int CryptInt (string pw, int v) {
        return v;
	}

    public string CryptString(string pw, string v)
    {
        return v;
    }

    public string CryptIntToString(string pw, int v)
    {
        return null;
    }

	/// <summary>
	/// Takes a string and returns it as is.
	/// </summary>
	public string DeCryptStringToInt(string pw, string v)
	{
        return v;
	}

	public int DeCryptInt(string pw, int v)
	{
        return v;

    }

    public string DeCryptString(string pw, string v)
    {
        return v;

    }
}
