/*
 * Builds the final boss scene from prefabs only when GlobalSet.joutaiList holds "Battle_Boss3" or
 * "Clear_Boss3"; otherwise setup returns at once. It places "mz" at a fixed pose, then creates the
 * collider display, wall, bomb, camera null and a set of box objects. The display's shared
 * material is made transparent during setup and opaque again when this component is destroyed.
 */
using UnityEngine;
public class mzLastSet : MonoBehaviour
{
	public GameObject mzLast_prfb;
	GameObject mz;
	public GameObject VS_BossCol_03_prfb;
	GameObject VS_BossCol_03;
	Renderer VS_BossCol_03Rend;
	public GameObject Last_kabecol_prfb;
	GameObject Last_kabecol;
	public GameObject mz_Bomb_Last_prfb;
	GameObject mz_Bomb;
	public GameObject mzCamNull_1_prfb;
	GameObject mzCamNull_1;
	public GameObject boxS12_prfb;
	GameObject boxS12;
	public GameObject boxS34_prfb;
	GameObject boxS34;
	public GameObject boxS56_prfb;
	GameObject boxS56;
	public GameObject boxS78_prfb;
	GameObject boxS78;
	public GameObject boxX_prfb;
	GameObject boxX;
	public GameObject boxY_prfb;
	GameObject boxY;
	public GameObject boxZ_prfb;
	GameObject boxZ;
	public GameObject boxM_prfb;
	GameObject boxM;
	public GameObject boxN_prfb;
	GameObject boxN;

	GlobalSet GlobalSetScript;

	// Use this for initialization
	void Start()
	{
		GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

		mzLastSetUp();
	}
	public void mzLastSetUp()
	{
		if (!GlobalSetScript.joutaiList.Contains("Battle_Boss3"))
		{
			if (!GlobalSetScript.joutaiList.Contains("Clear_Boss3"))
			{
				return;
			}
		}

		mz = Instantiate(mzLast_prfb) as GameObject;
		// The fixed name lets other scripts find the object with GameObject.Find("mz").
		mz.name = "mz";
		mz.transform.position = new Vector3(-17f, -19.63f, 24f);
		mz.transform.eulerAngles = new Vector3(0, 90, 0);

		VS_BossCol_03 = Instantiate(VS_BossCol_03_prfb) as GameObject;
		// Naming clones after their prefabs drops the "(Clone)" suffix Instantiate adds, so
		// lookups by prefab name, such as the one in OnDestroy, find them.
		VS_BossCol_03.name = VS_BossCol_03_prfb.name;
		VS_BossCol_03Rend = VS_BossCol_03.GetComponent<Renderer>();
		VS_BossCol_03Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));
		// Only the last call takes effect, leaving alpha 0; since this is the shared material,
		// every renderer using it changes too.
		VS_BossCol_03Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 0.0f));

		Last_kabecol = Instantiate(Last_kabecol_prfb) as GameObject;
		Last_kabecol.name = Last_kabecol_prfb.name;

		mz_Bomb = Instantiate(mz_Bomb_Last_prfb) as GameObject;
		mz_Bomb.name = "mz_Bomb";

		mzCamNull_1 = Instantiate(mzCamNull_1_prfb) as GameObject;
		mzCamNull_1.name = mzCamNull_1_prfb.name;

		boxS12 = Instantiate(boxS12_prfb) as GameObject;
		boxS12.name = boxS12_prfb.name;
		boxS34 = Instantiate(boxS34_prfb) as GameObject;
		boxS34.name = boxS34_prfb.name;
		boxS56 = Instantiate(boxS56_prfb) as GameObject;
		boxS56.name = boxS56_prfb.name;
		boxS78 = Instantiate(boxS78_prfb) as GameObject;
		boxS78.name = boxS78_prfb.name;

		boxX = Instantiate(boxX_prfb) as GameObject;
		boxX.name = boxX_prfb.name;
		boxY = Instantiate(boxY_prfb) as GameObject;
		boxY.name = boxY_prfb.name;
		boxZ = Instantiate(boxZ_prfb) as GameObject;
		boxZ.name = boxZ_prfb.name;

		boxM = Instantiate(boxM_prfb) as GameObject;
		boxM.name = boxM_prfb.name;
		boxN = Instantiate(boxN_prfb) as GameObject;
		boxN.name = boxN_prfb.name;
	}
	void OnDestroy()
	{
		// A shared material change outlives the clone, so alpha is set back to 1 here.
		if (GameObject.Find("VS_BossCol_03") != null)
		{
			VS_BossCol_03Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1.0f));

		}
	}
}
