/*
 * Spawns the ro prefab in Start unless the scene and joutaiList flags hide it, tints its shared
 * materials by scene, and places it with ro_Now 0 unless Clear_Boss3 is set. In Scene, Update then
 * turns ro each frame to face PC in the horizontal plane while fusuma3F_Opened is set,
 * yayoi_Looked is not, and EVcamfrag is below 1. sigezou_SetUp runs from Start, before Update
 * reads ro.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class roSetUp : MonoBehaviour
{
	private string sceneName;
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;

	private GameObject PC;

	public GameObject roprfb;
	private GameObject ro;
	private Animator animatorRO;
	private GameObject ROmodel;
	private Renderer ROrend;

	void Start ()
	{
		sceneName = SceneManager.GetActiveScene ().name;
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		PC = GameObject.Find ("PC");
		sigezou_SetUp ();
	}

	private void sigezou_SetUp ()
	{
		// Four cases leave ro unspawned: Scene_Mori before Clear_Boss3, Scene before
		// fusuma3F_Opened or after yayoi_Looked, and Scene_IN before yayoi_Looked. So Scene and
		// Scene_IN show ro at opposite settings of yayoi_Looked.
		if (sceneName == "Scene_Mori" && !GlobalSetScript.joutaiList.Contains ("Clear_Boss3")) {
			//村で出すクリア：ボス退治・前
		} else if (sceneName == "Scene" && !GlobalSetScript.joutaiList.Contains ("fusuma3F_Opened")) {//家の中を見ちゃいけないが、祖父と遭遇したいので。
			//3Fの扉が空くまで透明化
		} else if (sceneName == "Scene" && GlobalSetScript.joutaiList.Contains ("yayoi_Looked")) {
			//家の中が見えてるので透明化
		} else if (sceneName == "Scene_IN" && !GlobalSetScript.joutaiList.Contains ("yayoi_Looked")) {
			//家の中が見えてるので透明化
		} else {
			ro = Instantiate (roprfb);
			ro.name = roprfb.name;
			roujinMatColorSet ();

			// With Clear_Boss3, animatorRO is never fetched and ro keeps the prefab pose.
			// Otherwise ro_Now is 0, and only Scene and Scene_IN move ro; any other scene keeps
			// the prefab pose.
			if (GlobalSetScript.joutaiList.Contains ("Clear_Boss3")) {
			} else {
				animatorRO = ro.GetComponent<Animator> ();
				animatorRO.SetInteger ("ro_Now", 0);

				switch (sceneName) {
					case"Scene":
						{
							ro.transform.position = new Vector3 (14.54f, 11.75f, -19.61f); 
							ro.transform.eulerAngles = new Vector3 (0, -135, 0); 
						}
						break;
					case"Scene_IN":
						{
							ro.transform.position = new Vector3 (9.775f, -3.585f, -15.65f); 
							// In Scene_IN the standing point is fixed and only the facing changes:
							// -40° before sane_Backed and -90° after it.
							if (!GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
								ro.transform.eulerAngles = new Vector3 (0, -40, 0); 
							} else {
								ro.transform.eulerAngles = new Vector3 (0, -90, 0); 
							}
						}
						break;
				}
			}
		}
	}

	/// <summary>
	/// Tints children 1 and 2 through sharedMaterial, so every renderer sharing those materials
	/// changes and the tint outlives ro; ro_MatReset writes the Scene_Mori values back. Scene_Mori
	/// gets 0.59, Scene and Scene_IN get 0.51, and other scenes keep the material as it was.
	/// </summary>
	private void roujinMatColorSet ()
	{
		switch (sceneName) {
			case"Scene_Mori":
				{
					for (int i = 1; i <= 2; i++) {
						ROmodel = ro.gameObject.transform.GetChild (i).gameObject;
						ROrend = ROmodel.GetComponent<Renderer> (); 
						ROrend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							ROrend.sharedMaterial.SetColor ("_BaseColor", new Color (0.863f, 0.863f, 0.863f, 1f));
							ROrend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.627f, 0.627f, 0.627f, 1f));
							ROrend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.431f, 0.431f, 0.431f, 1f));
						}
					}
				}
				break;
			case"Scene":
				{
					for (int i = 1; i <= 2; i++) {
						ROmodel = ro.gameObject.transform.GetChild (i).gameObject;
						ROrend = ROmodel.GetComponent<Renderer> (); 
						ROrend.sharedMaterial.SetColor ("_Color", new Color (0.51f, 0.51f, 0.51f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							ROrend.sharedMaterial.SetColor ("_BaseColor", new Color (0.746f, 0.746f, 0.746f, 1f));
							ROrend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.542f, 0.542f, 0.542f, 1f));
							ROrend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.373f, 0.373f, 0.373f, 1f));
						}
					}
				}
				break;
			case"Scene_IN":
				{
					for (int i = 1; i <= 2; i++) {
						ROmodel = ro.gameObject.transform.GetChild (i).gameObject;
						ROrend = ROmodel.GetComponent<Renderer> (); 
						ROrend.sharedMaterial.SetColor ("_Color", new Color (0.51f, 0.51f, 0.51f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							ROrend.sharedMaterial.SetColor ("_BaseColor", new Color (0.746f, 0.746f, 0.746f, 1f));
							ROrend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.542f, 0.542f, 0.542f, 1f));
							ROrend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.373f, 0.373f, 0.373f, 1f));
						}
					}
				}
				break;
		}
	}

	void Update ()
	{
		if (sceneName == "Scene") {
			if (GlobalSetScript.joutaiList.Contains ("fusuma3F_Opened")) {
				if (!GlobalSetScript.joutaiList.Contains ("yayoi_Looked")) {//見ちゃいけない家の中が見えたら完全撤去
					// The flags are re-read every frame, so setting yayoi_Looked or raising
					// EVcamfrag stops the turning and leaves ro facing wherever it last faced.
					if (GlobalSetScript.EVcamfrag < 1) {
						Vector3 targetPos = PC.transform.position;
						// Copying ro's own height into the target limits LookAt to a turn about Y:
						// with ro at (14.54, 11.75, -19.61) and PC at (10, 0, -20), ro looks at
						// (10, 11.75, -20) and does not tilt down.
						targetPos.y = ro.transform.position.y;
						ro.transform.LookAt (targetPos);
					}
				}
			}
		}
	}
}
