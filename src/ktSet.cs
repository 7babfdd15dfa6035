/*
 * Creates two enemy instances, each with a gengonKT and a motoKT helper, unless a boss state is
 * active. It hides them and parks them at height 100. SetENposList fills a list of candidate spots
 * for the named area. Each ktHaichi call moves one instance to a random spot and removes that
 * spot, so the two instances never share one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ktSet : MonoBehaviour {
	public GameObject kt_prfb;
	public GameObject gengonKT_prfb;
	public GameObject motoKT_prfb;

	private GlobalSet GlobalSetScript;
	/// <summary>
	/// Name of the area list last applied; "nashi" until the first one.
	/// </summary>
	private string nowColList;
	/// <summary>
	/// Remaining candidate spots, used up by ktHaichi.
	/// </summary>
	private List<Vector3> ktPosList;
	/// <summary>
	/// Index 0 is kt1 and index 1 is kt2, which is why ktHaichi uses u - 1.
	/// </summary>
	private List<GameObject> ktObjList;
	private GameObject kt1;
	private GameObject kt2;
	private GameObject gengonKT1;
	private GameObject motoKT1;
	private GameObject gengonKT2;
	private GameObject motoKT2;


	void Start () {
		GlobalSetScript = GameObject.Find ( "Global_Null" ).GetComponent<GlobalSet> ();
		nowColList = "nashi";
		ktPosList = new List<Vector3> ();
		ktObjList = new List<GameObject> ();
		karatenSetUp ();
	} //Start終わり //


	//カラテン生成処理
	void karatenSetUp () {
		//ラスボス戦ではカラテンを配置しない
		if ( GlobalSetScript.joutaiList.Contains ( "Battle_Boss0" ) ) {
			return;
		}
		if ( GlobalSetScript.joutaiList.Contains ( "Battle_Boss1" ) ) {
			return;
		}
		if ( GlobalSetScript.joutaiList.Contains ( "Battle_Boss1" ) ) {
			return;
		}
		//カラテンその１　ゲンゴとモトを作る
		kt1 = Instantiate ( kt_prfb );
		// The "1" and "2" suffixes must match the names ktControl looks for, kt1 or kt2 and
		// gengonKT1, motoKT1 and so on.
		kt1.name = kt_prfb.name + "1";
		ktObjList.Add ( kt1 );
		//カラテンその２　ゲンゴとモトを作る
		kt2 = Instantiate ( kt_prfb );
		kt2.name = kt_prfb.name + "2";
		ktObjList.Add ( kt2 );

		//カラテン１のゲンゴ
		gengonKT1 = Instantiate ( gengonKT_prfb );
		gengonKT1.name = gengonKT_prfb.name + "1";
		//カラテン１のモト
		motoKT1 = Instantiate ( motoKT_prfb );
		motoKT1.name = motoKT_prfb.name + "1";
		//カラテン２のゲンゴ
		gengonKT2 = Instantiate ( gengonKT_prfb );
		gengonKT2.name = gengonKT_prfb.name + "2";
		//カラテン２のモト
		motoKT2 = Instantiate ( motoKT_prfb );
		motoKT2.name = motoKT_prfb.name + "2";

		//カラテンを消しておく
		GameObject KT1 = kt1.transform.GetChild ( 0 ).gameObject;
		GameObject KT2 = kt2.transform.GetChild ( 0 ).gameObject;
		for ( int i = 0; i <= 6; i++ ) {
			KT1.gameObject.transform.GetChild ( i ).gameObject.SetActive ( false );
			KT2.gameObject.transform.GetChild ( i ).gameObject.SetActive ( false );
		}
		KT1.transform.localScale = new Vector3 ( 0 , 0 , 0 ); //キエタｗｗｗｗ
		KT2.transform.localScale = new Vector3 ( 0 , 0 , 0 ); //キエタｗｗｗｗ

		//どっかにおいとく
		for ( int i = 0; i <= 1; i++ ) {
			ktObjList [ i ].transform.position = new Vector3 ( 0 , 100 , 0 );
		}
	} //karatenSetUp  //


	//SetENposList自体はどこからでも呼ばないでね
	//ktPosList につっこむ情報変えるだけだから
	//ktObjList.transform.position いじる処理はHP=0（kt.enResetのみ



	//リストに対応の置き位置のセットアップ
	void SetENposList ( string thisCol ) {

		Vector3 ktPos00 = new Vector3 ( 12.02f , -1.65f , 74.5f );
		Vector3 ktPos01 = new Vector3 ( 12.84f , -1.65f , 62.29f );
		Vector3 ktPos02 = new Vector3 ( 4f , 0f , 6f );
		Vector3 ktPos03 = new Vector3 ( -4f , 0f , -8.00f );
		Vector3 ktPos04 = new Vector3 ( -3.3f , 0f , -27.33f );
		Vector3 ktPos05 = new Vector3 ( 4f , 0f , 6f );
		Vector3 ktPos06 = new Vector3 ( -4f , 0f , -8.00f );
		Vector3 ktPos07 = new Vector3 ( -3.3f , 0f , -27.33f );
		Vector3 ktPos08 = new Vector3 ( 4f , 0f , 6f );
		Vector3 ktPos09 = new Vector3 ( -4f , 0f , -8.00f );
		Vector3 ktPos10 = new Vector3 ( -3.3f , 0f , -27.33f );
		Vector3 ktPos11 = new Vector3 ( 39.02f , -19.65f , 22.93f );
		Vector3 ktPos12 = new Vector3 ( 58.97f , -15.77f , -13.11f );
		Vector3 ktPos13 = new Vector3 ( 39.24f , -19.812f , 34.00f );
		Vector3 ktPos14 = new Vector3 ( 39.25f , -19.812f , 34.00f );

		//カラテンが配置されている最後のリスト
		ktPosList.Clear ();

		switch ( thisCol ) {
		case "Mori_00":
			// Each case assigns a fresh list rather than adding to the cleared one.
			ktPosList = new List<Vector3> { ktPos00 , ktPos01 };
			break;
		case "Out_00":
			ktPosList = new List<Vector3> { ktPos02 , ktPos03 , ktPos04 };
			break;
		case "Out_omt":
			ktPosList = new List<Vector3> { ktPos05 , ktPos06 , ktPos07 };
			break;
		case "Out_ura":
			ktPosList = new List<Vector3> { ktPos08 , ktPos09 , ktPos10 };
			break;
		case "INjigenEV":
			ktPosList = new List<Vector3> { ktPos08 , ktPos09 , ktPos10 }; //JikuUra
			break;

		case "Dou_01":
		case "Dou_02":
		case "Dou_03":
		case "Dou_04":
		case "Dou_05":
		case "Dou_06":
		case "enSetCol_Boss1Rev":
		case "INsaneKatsugi":
		case "enSetCol_Boss3":
			ktPosList = new List<Vector3> { ktPos11 , ktPos12 };
			break;
		case "enSetCol_Boss2Rev":
			ktPosList = new List<Vector3> { ktPos13 , ktPos14 };
			break;

		} //switch ( thisCol ) 終わり //

		//リセットした後のため　カラテンが先にリセットされる対応
		if ( nowColList == "nashi" ) {
			nowColList = thisCol; //初回
		} else { //ロードしたとき


			// The candidate list has already been replaced before these returns.
			if ( thisCol == "INjigenEV" ||
				thisCol == "enSetCol_Boss1Rev" ||
				thisCol == "enSetCol_Boss2Rev" ||
				thisCol == "enSetCol_Boss3" ||
				thisCol == "INsaneKatsugi" ) {
				return;
			}

			if ( nowColList != thisCol ) {
				if ( nowColList == "INjigenEV" ||
					nowColList == "enSetCol_Boss1Rev" ||
					nowColList == "enSetCol_Boss2Rev" ||
					nowColList == "enSetCol_Boss3" ||
					nowColList == "INsaneKatsugi" ) {
					//何もせずリストを上書って配置する
					nowColList = thisCol;
				} else {
					//リセットしてないのになんか違うリストのカラテンが残ったとき
					GameObject.Find ( nowColList ).transform.position = new Vector3 ( 0 , 0 , 0 ); //キエタｗｗｗｗ
					nowColList = thisCol;
				}
			} //if ( nowColList != thisCol ) 終わり //

		} //if ( nowColList == "nashi" ) 終わり //


	} //SetENposList終わり //



	//ktObjList.transform.position をいじる処理
	//スタートで呼んでもらってリスタで呼ばれない場合あり
	//リスタで呼ばれなかった場合は、欠損対策のためカラテンを消しておく 次にロードしたときに復活するので「消しておく」が正解
	public void ktHaichi ( int u ) {
		// Example: three candidates give Random.Range(0, 3), which picks 0, 1 or 2. For u = 2 the
		// instance gets yaw -240. That spot is removed, so the next call draws from the two that
		// remain. u must be 1 or 2.
		int ktObjNum = ktPosList.Count;
		//カラテンがいない列の場合ここで処理を切る
		if ( ktObjNum == 0 ) {
			return;
		}
		int getRnd = Random.Range ( 0 , ktObjNum );

		//おくの先に飛ばしておく
		ktObjList [ u - 1 ].transform.position = ktPosList [ getRnd ];
		ktObjList [ u - 1 ].transform.eulerAngles = new Vector3 ( 0 , -120f * u , 0 );

		//配置したのでリストから削除
		ktPosList.RemoveAt ( getRnd );
	} //ktHaichi終わり //
} //ktSet終わり //
