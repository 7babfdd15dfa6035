/*
 * Spawns the ke prefab from Start, using GlobalSet's joutaiList flags and the scene name to decide
 * whether it spawns, which ke_Now state it starts in and where it stands. Both spawn paths tint
 * the shared material of the model's second child through kaeruMatColorSet, which needs ke to
 * exist already. On the kaeruSetUp2 path, kaeruKataPC then hangs ke on a shoulder bone of the PC
 * object, and kaeruKataPCRT does the same against PCRT. This class only reads the flags and never
 * writes them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class keSetUp : MonoBehaviour
{
	private string sceneName;
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;

	public GameObject keprfb;
	private GameObject ke;
	private Animator animatorKE;
	private GameObject KEmodel;
	private Renderer KErend;

	void Start ()
	{
		sceneName = SceneManager.GetActiveScene().name;
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		// shisyou_PC takes priority over kaeru_ON: while it is set nothing spawns and ke stays
		// null.
		if (GlobalSetScript.joutaiList.Contains ("shisyou_PC")) {
		} else if (!GlobalSetScript.joutaiList.Contains ("kaeru_ON")) {
			kaeruSetUp1 ();
		} else {
			kaeruSetUp2 ();
		}
	}

	public void kaeruSetUp1 ()
	{
		// Without Clear_Boss0 nothing spawns, and even with it the three scenes listed below spawn
		// nothing.
		if (GlobalSetScript.joutaiList.Contains ("Clear_Boss0")) {
			switch (sceneName) {
				case"Scene":
				case"Scene_Hnr":
				case"Scene_Dou":
					{
					}
					break;
				default:
					{
						ke = Instantiate (keprfb);
						ke.name = keprfb.name;
						animatorKE = ke.GetComponent<Animator> ();
						kaeruMatColorSet ();
						animatorKE.SetInteger ("ke_Now", 0);
						// The path must match the prefab hierarchy, or Find returns null and
						// .gameObject throws; SendMessage with default options also expects a
						// receiver on that object.
						GameObject touchGuide = ke.transform.Find ("kaeru/mune/ke_Col_body").gameObject;
						touchGuide.SendMessage ("kePropatyChange");
						ke.transform.position = new Vector3 (7.9f, -2.748f, -14.65f); 
						// Facing steps with the story flags: 15° before yayoi_Looked, 70° once it
						// is set but sane_Backed is not, and 135° once both are set.
						if (!GlobalSetScript.joutaiList.Contains ("yayoi_Looked")) {
							ke.transform.eulerAngles = new Vector3 (0, +15, 0); 
						} else if (!GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
							ke.transform.eulerAngles = new Vector3 (0, +70, 0);
						} else {
							ke.transform.eulerAngles = new Vector3 (0, +135, 0); 
						}
					}
					break;
			}
		}
	}

	public void kaeruSetUp2 ()
	{
		// Unlike kaeruSetUp1, this path has no scene or Clear_Boss0 check, and it starts ke_Now at
		// 1 rather than 0.
		ke = Instantiate (keprfb);
		ke.name = keprfb.name;
		animatorKE = ke.GetComponent<Animator> ();
		kaeruMatColorSet ();
		animatorKE.SetInteger ("ke_Now", 1);
		kaeruKataPC ();
	}

	/// <summary>
	/// Tints only GetChild(1) through sharedMaterial, so every renderer sharing that material
	/// changes too and the tint outlives ke. Brightness depends on the scene: 0.59 in Scene_Mori,
	/// Scene and Yoake; 0.51 in Scene_IN, Scene_Dou and a lit Scene_Hnr; 0.24 in an unlit
	/// Scene_Hnr. Under soutaiIDOU the three toon colours are set as well, and other scenes leave
	/// the material as it was.
	/// </summary>
	private void kaeruMatColorSet ()
	{
		switch (sceneName) {
			case"Scene_Mori":
			case"Scene":
			case"Yoake":
				{
					KEmodel = ke.gameObject.transform.GetChild (1).gameObject;
					KErend = KEmodel.GetComponent<Renderer> (); 
					KErend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1f));
					if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
						KErend.sharedMaterial.SetColor ("_BaseColor", new Color (0.863f, 0.863f, 0.863f, 1f));
						KErend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.627f, 0.627f, 0.627f, 1f));
						KErend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.431f, 0.431f, 0.431f, 1f));
					}
				}
				break;
			case"Scene_Hnr":
				{
					// HnrAkari is read only once here, so a later change to it does not retint ke.
					if (!GlobalSetScript.HnrAkari) {
						//暗い（火入り前）
						KEmodel = ke.gameObject.transform.GetChild (1).gameObject;
						KErend = KEmodel.GetComponent<Renderer> (); 
						KErend.sharedMaterial.SetColor ("_Color", new Color (0.24f, 0.24f, 0.24f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							KErend.sharedMaterial.SetColor ("_BaseColor", new Color (0.351f, 0.351f, 0.351f, 1f));
							KErend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.255f, 0.255f, 0.255f, 1f));
							KErend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.175f, 0.175f, 0.175f, 1f));
						}
					} else {
						//明るい（火入り後）
						KEmodel = ke.gameObject.transform.GetChild (1).gameObject;
						KErend = KEmodel.GetComponent<Renderer> (); 
						KErend.sharedMaterial.SetColor ("_Color", new Color (0.51f, 0.51f, 0.51f, 1f));
						if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
							KErend.sharedMaterial.SetColor ("_BaseColor", new Color (0.746f, 0.746f, 0.746f, 1f));
							KErend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.542f, 0.542f, 0.542f, 1f));
							KErend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.373f, 0.373f, 0.373f, 1f));
						}
					}
				}
				break;
			case"Scene_IN":
			case"Scene_Dou":
				{
					KEmodel = ke.gameObject.transform.GetChild (1).gameObject;
					KErend = KEmodel.GetComponent<Renderer> (); 
					KErend.sharedMaterial.SetColor ("_Color", new Color (0.51f, 0.51f, 0.51f, 1f));
					if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
						KErend.sharedMaterial.SetColor ("_BaseColor", new Color (0.746f, 0.746f, 0.746f, 1f));
						KErend.sharedMaterial.SetColor ("_1st_ShadeColor", new Color (0.542f, 0.542f, 0.542f, 1f));
						KErend.sharedMaterial.SetColor ("_2nd_ShadeColor", new Color (0.373f, 0.373f, 0.373f, 1f));
					}
				}
				break;
		}
	}

	public void kaeruKataPC ()
	{
		// In Yoake ke keeps the prefab's pose and has no parent.
		if (sceneName == "Yoake") {
		} else if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
			// Clearing the parent detaches ke from any bone it was hung on earlier, before the
			// world-space moves below.
			ke.transform.parent = null; 
			GameObject pc = GameObject.Find ("PC");
			GameObject kata = pc.transform.Find ("woman/koshi/hara/mune/kata_R").gameObject;
			ke.transform.position = kata.transform.position; 
			ke.transform.eulerAngles = kata.transform.eulerAngles;
			// The order matters: these world-space rotations pivot on ke's own position and do not
			// commute, and the translation runs along world axes rather than the bone's, so
			// reordering the three calls gives a different pose.
			ke.transform.Rotate (-90, 0, 180, Space.World); 
			ke.transform.Translate (0.2f, 0.06f, 0.125f, Space.World); 
			ke.transform.Rotate (13, -40, -6, Space.World);
			// Assigning parent keeps the current world pose, so ke then follows the shoulder bone
			// with the offset it has just been given.
			ke.transform.parent = kata.transform; 
		} else {
			ke.transform.parent = null; 
			GameObject pc = GameObject.Find ("PC");
			GameObject kata = pc.transform.Find ("woman/koshi/hara/mune/kata_L").gameObject;
			ke.transform.position = kata.transform.position; 
			ke.transform.eulerAngles = kata.transform.eulerAngles;
			// The left shoulder needs only a 90° turn about world X, with no offset.
			ke.transform.Rotate (90, 0, 0, Space.World); 
			ke.transform.parent = kata.transform; 
		}
	}

	/// <summary>
	/// Works like kaeruKataPC's two shoulder branches but against PCRT and without the Yoake
	/// exception; ke must already exist.
	/// </summary>
	public void kaeruKataPCRT ()
	{
		//PCRT版
		if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
			ke.transform.parent = null; 
			GameObject pc = GameObject.Find ("PCRT");
			GameObject kata = pc.transform.Find ("woman/koshi/hara/mune/kata_R").gameObject;
			ke.transform.position = kata.transform.position; 
			ke.transform.eulerAngles = kata.transform.eulerAngles;
			ke.transform.Rotate (-90, 0, 180, Space.World); 
			ke.transform.Translate (0.2f, 0.06f, 0.125f, Space.World); 
			ke.transform.Rotate (13, -40, -6, Space.World);
			ke.transform.parent = kata.transform; 
		} else {
			ke.transform.parent = null; 
			GameObject pc = GameObject.Find ("PCRT");
			GameObject kata = pc.transform.Find ("woman/koshi/hara/mune/kata_L").gameObject;
			ke.transform.position = kata.transform.position; 
			ke.transform.eulerAngles = kata.transform.eulerAngles;
			ke.transform.Rotate (90, 0, 0, Space.World); 
			ke.transform.parent = kata.transform; 
		}
	}
}
