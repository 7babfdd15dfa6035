/*
 * Loads one tab-separated text table for a chosen language and book into a static dictionary, then
 * serves lookups by key. Init must run before Get. Each Init call clears the previous table, so
 * only one table is held at a time, and Clear empties it. Get(KEY) looks up by the enum member's
 * name, so a table's first column must hold names like LINE01.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class TextManager
{
	public enum LANGUAGE
	{
		JAPANESE,

		ENGLISH,

		HANTAIJI,

		CHINESE
	}

	public enum KEY
	{
		LINE01,

		LINE02,

		LINE03,

		LINE04,

		LINE05,

		LINE06,

		LINE07,

		LINE08,

		LINE09,

		LINE10,

		LINE11,

		LINE12,

		LINE13,

		LINE14,

		LINE15,

		LINE16,

		LINE17,

		LINE18,

		LINE19,

		LINE20,

		LINE21,

		LINE22,

		LINE23,

		LINE24,

		LINE25,

		LINE26,

		LINE27,

		LINE28,

		LINE29,

		LINE30,

		LINE31,

		LINE32,

		LINE33,

		LINE34,

		LINE35,

		LINE36,

		LINE37,

		LINE38,

		LINE39,

		LINE40,

		LINE41,

		LINE42,

		LINE43,

		LINE44,

		LINE45,

		LINE46,

		LINE47,

		LINE48,

		LINE49,

		LINE50,
	}

	private static Dictionary<string, string> sDictionary = new Dictionary<string, string>();

	/// <summary>
	/// The resource path is built from a per-language folder and suffix. For example, ENGLISH with
	/// Book "menu" loads Text/en/menu_en.
	/// </summary>
	public static void Init(LANGUAGE lang, string Book)
	{
		string path;

		if (lang == LANGUAGE.JAPANESE)
		{
			path = "Text/jp/"+Book+"_jp";			
		}

		else if (lang == LANGUAGE.ENGLISH)
		{
			path = "Text/en/"+Book+"_en";	
		}

		else if (lang == LANGUAGE.HANTAIJI)
		{
			path = "Text/ht/"+Book+"_ht";	
		}

		else if (lang == LANGUAGE.CHINESE)
		{
			path = "Text/ch/"+Book+"_ch";	
		}

		else
		{
			throw new System.Exception ("TextManager Init failed.");
		}

		sDictionary.Clear ();

		TextAsset tx;
		tx = Resources.Load<TextAsset> (path);

		StringReader sr = new StringReader (tx.text);

		while( sr.Peek() > -1 )
		{
			// Column 0 is the key and column 1 the value, with each literal backslash-n turned
			// into a newline. A repeated key makes Add throw, and a line without a tab makes
			// split[1] throw.
			string[] split = sr.ReadLine ().Split ('\t');
			sDictionary.Add (split [0], split [1].Replace ("\\n", "\n"));
		}


		// The asset is released once its text has been copied into the dictionary.
		Resources.UnloadAsset(tx);
		tx = null;
		Resources.UnloadUnusedAssets ();
	}

	public static string Get(KEY key)
	{
		return Get(System.Enum.GetName (typeof(KEY), key));
	}

	public static string Get(string key)
	{
		// Throws KeyNotFoundException for any key the loaded table lacks, including after Clear.
		return sDictionary[key];
	}

	public static void Clear()
	{
		sDictionary.Clear ();
	}
}
