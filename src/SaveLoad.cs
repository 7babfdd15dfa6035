/*
 * Saves the game's progress through SaveData and loads it back. kiroku works out a respawn number
 * from the active scene's name, and in one scene from where the save_Zone object stands. It then
 * writes the parameter, item, state and clock lists of the GlobalSet component on this object
 * under fixed keys, and calls Save. yomikomi reads the same keys back into GlobalSet, with
 * defaults for missing keys, restores savePos and sends inWindow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// セーブとロードを行うコンポーネント
/// </summary>
public class SaveLoad : MonoBehaviour
{
    GlobalSet GlobalSetScript;
    GameObject save_Zone;

    //リスポーン用の番号、0はセーブできない場所。
    public int savePos;
    string sceneName;

    ////////セーブするデータから作る////////
    [SerializeField]
    public List<int> paramListS;
    public int itemKazuS;
    public List<List<string>> itemUDListS;
    public List<string> joutaiListS;
    public int savePosS;

    //初期化
    void Start()
    {
        GlobalSetScript = GetComponent<GlobalSet>();
        save_Zone = GameObject.Find("save_Zone");

        savePos = 0;
    }

    //初期化は別のステージに飛ぶたびに行うので、ここに書く。
    public void kiroku()
    {
        save_Zone = GameObject.Find("save_Zone");

        ///////リスポーン用/////////
        savePos = 0;

        sceneName = SceneManager.GetActiveScene().name;

        // Any scene not named here keeps savePos at 0.
        switch (sceneName)
        {
            case "Scene_Mori":
                savePos = 1;
                break;
            case "Scene":
                savePos = 2;
                break;
            case "Scene_IN":
                // Scene_IN has two save_Zone placements, each with its own number; any other
                // position keeps 0.
                if (save_Zone.transform.position == new Vector3(12.908f, 6.435f, -5.691f))
                {
                    savePos = 3;
                }
                if (save_Zone.transform.position == new Vector3(10.6f, -3.587f, -16.54f))
                {
                    savePos = 5;
                }
                break;
            case "Scene_Dou":
                savePos = 4;
                break;
        }
        //////////////////

        SaveData.SetList("paramListS", GlobalSetScript.paramList);
        // The count tells yomikomi how many item keys to read; for example, three lists are stored
        // as itemUDListS0 to itemUDListS2.
        SaveData.SetInt("itemKazuS", GlobalSetScript.itemUDList.Count);
        for (int i = 0; i < GlobalSetScript.itemUDList.Count; i++)
        {
            SaveData.SetList("itemUDListS" + i, GlobalSetScript.itemUDList[i]);
        }

        SaveData.SetList("joutaiListS", GlobalSetScript.joutaiList);

        // Exactly three clock lists, indices 0 to 2, are written, so clockList must hold at least
        // three.
        for (int i = 0; i <= 2; i++)
        {
            SaveData.SetList("clockListS" + i, GlobalSetScript.clockList[i]);
        }

        SaveData.SetInt("savePosS", savePos);

        SaveData.Save();
    }

    public void yomikomi()
    {
        GlobalSetScript.paramList.Clear();
        // With no saved data this starts from the two values 100 and 100.
        GlobalSetScript.paramList = SaveData.GetList("paramListS", new List<int>() { 100, 100 });

        GlobalSetScript.itemUDList.Clear();

        int itemKazuS = SaveData.GetInt("itemKazuS", 0);
        for (int i = 0; i < itemKazuS; i++)
        {
            List<string> List = SaveData.GetList("itemUDListS" + i, new List<string>());

            GlobalSetScript.itemUDList.Add(List);
        }

        //joutaiList読み込み
        GlobalSetScript.joutaiList.Clear();
        GlobalSetScript.joutaiList = SaveData.GetList("joutaiListS", new List<string>() { "OpeningRT"});

        GlobalSetScript.clockList.Clear();
        for (int i = 0; i <= 2; i++)
        {
            List<float> list;
            // A missing clock list becomes 45 and 180, and the list is cleared first, so clockList
            // ends with exactly three entries.
            list = SaveData.GetList("clockListS" + i, new List<float>() { 45f, 180f });

            GlobalSetScript.clockList.Add(list);
        }

        //リスポーンポジション読み込み
        savePos = SaveData.GetInt("savePosS", 0);

        // Runs after every list and savePos are restored.
        SendMessage("inWindow");
    }
}
