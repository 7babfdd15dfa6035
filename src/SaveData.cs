using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// セーブデータ。Setした値はSaveまでメモリに持ち、Saveで1つのファイルに書き出す。
/// ファイルは最初のGet/Setの時に一度だけ読み込む。
/// </summary>
public static class SaveData {

	// ファイルの1項目 (XmlSerializerはDictionaryを扱えないため)
	public class Entry {
		public string Key;
		public string Value;
	}

	// 値はSetの時点でXML文字列にしておく (元のListを後でClearしても影響しない)
	static Dictionary<string, string> data;

	static string FilePath {
		get { return Path.Combine(Application.persistentDataPath, "SaveData.xml"); }
	}

	public static void SetList<T>(string key, List<T> list) {
		Load();
		XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
		using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
			serializer.Serialize(writer, list);
			data[key] = writer.ToString();
		}
	}

	public static List<T> GetList<T>(string key, List<T> defaultList) {
		Load();
		string xml;
		if (!data.TryGetValue(key, out xml)) {
			return defaultList;
		}
		XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
		using (StringReader reader = new StringReader(xml)) {
			return (List<T>)serializer.Deserialize(reader);
		}
	}

	public static void SetInt(string key, int value) {
		Load();
		data[key] = value.ToString(CultureInfo.InvariantCulture);
	}

	public static int GetInt(string key, int defaultValue) {
		Load();
		string s;
		int value;
		if (data.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return defaultValue;
	}

	public static void Save() {
		Load();
		List<Entry> entries = new List<Entry>();
		foreach (KeyValuePair<string, string> kv in data) {
			entries.Add(new Entry { Key = kv.Key, Value = kv.Value });
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(FilePath)) {
			new XmlSerializer(typeof(List<Entry>)).Serialize(stream, entries);
		}
	}

	// ファイルが無い・壊れている時は空のまま (Getはデフォルトを返す)
	static void Load() {
		if (data != null) {
			return;
		}
		data = new Dictionary<string, string>();
		if (!File.Exists(FilePath)) {
			return;
		}
		try {
			using (FileStream stream = File.OpenRead(FilePath)) {
				List<Entry> entries = (List<Entry>)new XmlSerializer(typeof(List<Entry>)).Deserialize(stream);
				foreach (Entry e in entries) {
					data[e.Key] = e.Value;
				}
			}
		} catch (System.Exception ex) {
			Debug.LogWarning("SaveData: " + ex.Message);
			data.Clear();
		}
	}
}
